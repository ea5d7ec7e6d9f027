namespace NSMsgSenderEdit
{
	partial class SMSConfigurationForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMSConfigurationForm));
            this.lblCRM = new System.Windows.Forms.Label();
            this.cbCRM = new System.Windows.Forms.ComboBox();
            this.lblCOMPort = new System.Windows.Forms.Label();
            this.cbCOMPort = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabSMS = new System.Windows.Forms.TabControl();
            this.pgCDMA = new System.Windows.Forms.TabPage();
            this.chkUseDevice = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rb2Bits = new System.Windows.Forms.RadioButton();
            this.rb1Bits = new System.Windows.Forms.RadioButton();
            this.gbDataBits = new System.Windows.Forms.GroupBox();
            this.rb8Bits = new System.Windows.Forms.RadioButton();
            this.rb7Bits = new System.Windows.Forms.RadioButton();
            this.gbParity = new System.Windows.Forms.GroupBox();
            this.rbParityOdd = new System.Windows.Forms.RadioButton();
            this.rbParityEven = new System.Windows.Forms.RadioButton();
            this.rbParityNone = new System.Windows.Forms.RadioButton();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.pageWeb = new System.Windows.Forms.TabPage();
            this.chkUseWeb = new System.Windows.Forms.CheckBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtID = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUserID = new System.Windows.Forms.Label();
            this.lblSenerTelNo = new System.Windows.Forms.Label();
            this.txtSenderTelNo = new System.Windows.Forms.TextBox();
            this.tabSMS.SuspendLayout();
            this.pgCDMA.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbDataBits.SuspendLayout();
            this.gbParity.SuspendLayout();
            this.pageWeb.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCRM
            // 
            resources.ApplyResources(this.lblCRM, "lblCRM");
            this.lblCRM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCRM.Name = "lblCRM";
            // 
            // cbCRM
            // 
            this.cbCRM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCRM.FormattingEnabled = true;
            resources.ApplyResources(this.cbCRM, "cbCRM");
            this.cbCRM.Name = "cbCRM";
            // 
            // lblCOMPort
            // 
            resources.ApplyResources(this.lblCOMPort, "lblCOMPort");
            this.lblCOMPort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCOMPort.Name = "lblCOMPort";
            // 
            // cbCOMPort
            // 
            this.cbCOMPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCOMPort.FormattingEnabled = true;
            resources.ApplyResources(this.cbCOMPort, "cbCOMPort");
            this.cbCOMPort.Name = "cbCOMPort";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabSMS
            // 
            resources.ApplyResources(this.tabSMS, "tabSMS");
            this.tabSMS.Controls.Add(this.pgCDMA);
            this.tabSMS.Controls.Add(this.pageWeb);
            this.tabSMS.Name = "tabSMS";
            this.tabSMS.SelectedIndex = 0;
            // 
            // pgCDMA
            // 
            this.pgCDMA.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pgCDMA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pgCDMA.Controls.Add(this.chkUseDevice);
            this.pgCDMA.Controls.Add(this.groupBox1);
            this.pgCDMA.Controls.Add(this.gbDataBits);
            this.pgCDMA.Controls.Add(this.gbParity);
            this.pgCDMA.Controls.Add(this.cbCOMPort);
            this.pgCDMA.Controls.Add(this.lblCOMPort);
            this.pgCDMA.Controls.Add(this.lblBaudRate);
            this.pgCDMA.Controls.Add(this.lblCRM);
            this.pgCDMA.Controls.Add(this.cbBaudRate);
            this.pgCDMA.Controls.Add(this.cbCRM);
            resources.ApplyResources(this.pgCDMA, "pgCDMA");
            this.pgCDMA.Name = "pgCDMA";
            // 
            // chkUseDevice
            // 
            resources.ApplyResources(this.chkUseDevice, "chkUseDevice");
            this.chkUseDevice.Name = "chkUseDevice";
            this.chkUseDevice.UseVisualStyleBackColor = true;
            this.chkUseDevice.CheckedChanged += new System.EventHandler(this.chkUseDevice_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rb2Bits);
            this.groupBox1.Controls.Add(this.rb1Bits);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rb2Bits
            // 
            resources.ApplyResources(this.rb2Bits, "rb2Bits");
            this.rb2Bits.Name = "rb2Bits";
            this.rb2Bits.UseVisualStyleBackColor = true;
            // 
            // rb1Bits
            // 
            resources.ApplyResources(this.rb1Bits, "rb1Bits");
            this.rb1Bits.Checked = true;
            this.rb1Bits.Name = "rb1Bits";
            this.rb1Bits.TabStop = true;
            this.rb1Bits.UseVisualStyleBackColor = true;
            // 
            // gbDataBits
            // 
            this.gbDataBits.Controls.Add(this.rb8Bits);
            this.gbDataBits.Controls.Add(this.rb7Bits);
            this.gbDataBits.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbDataBits, "gbDataBits");
            this.gbDataBits.Name = "gbDataBits";
            this.gbDataBits.TabStop = false;
            // 
            // rb8Bits
            // 
            resources.ApplyResources(this.rb8Bits, "rb8Bits");
            this.rb8Bits.Checked = true;
            this.rb8Bits.Name = "rb8Bits";
            this.rb8Bits.TabStop = true;
            this.rb8Bits.UseVisualStyleBackColor = true;
            // 
            // rb7Bits
            // 
            resources.ApplyResources(this.rb7Bits, "rb7Bits");
            this.rb7Bits.Name = "rb7Bits";
            this.rb7Bits.UseVisualStyleBackColor = true;
            // 
            // gbParity
            // 
            this.gbParity.Controls.Add(this.rbParityOdd);
            this.gbParity.Controls.Add(this.rbParityEven);
            this.gbParity.Controls.Add(this.rbParityNone);
            this.gbParity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbParity, "gbParity");
            this.gbParity.Name = "gbParity";
            this.gbParity.TabStop = false;
            // 
            // rbParityOdd
            // 
            resources.ApplyResources(this.rbParityOdd, "rbParityOdd");
            this.rbParityOdd.Name = "rbParityOdd";
            this.rbParityOdd.UseVisualStyleBackColor = true;
            // 
            // rbParityEven
            // 
            resources.ApplyResources(this.rbParityEven, "rbParityEven");
            this.rbParityEven.Name = "rbParityEven";
            this.rbParityEven.UseVisualStyleBackColor = true;
            // 
            // rbParityNone
            // 
            resources.ApplyResources(this.rbParityNone, "rbParityNone");
            this.rbParityNone.Checked = true;
            this.rbParityNone.Name = "rbParityNone";
            this.rbParityNone.TabStop = true;
            this.rbParityNone.UseVisualStyleBackColor = true;
            // 
            // lblBaudRate
            // 
            resources.ApplyResources(this.lblBaudRate, "lblBaudRate");
            this.lblBaudRate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblBaudRate.Name = "lblBaudRate";
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Items.AddRange(new object[] {
            resources.GetString("cbBaudRate.Items"),
            resources.GetString("cbBaudRate.Items1"),
            resources.GetString("cbBaudRate.Items2"),
            resources.GetString("cbBaudRate.Items3"),
            resources.GetString("cbBaudRate.Items4"),
            resources.GetString("cbBaudRate.Items5"),
            resources.GetString("cbBaudRate.Items6"),
            resources.GetString("cbBaudRate.Items7"),
            resources.GetString("cbBaudRate.Items8"),
            resources.GetString("cbBaudRate.Items9"),
            resources.GetString("cbBaudRate.Items10")});
            resources.ApplyResources(this.cbBaudRate, "cbBaudRate");
            this.cbBaudRate.Name = "cbBaudRate";
            // 
            // pageWeb
            // 
            this.pageWeb.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pageWeb.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pageWeb.Controls.Add(this.chkUseWeb);
            this.pageWeb.Controls.Add(this.txtPassword);
            this.pageWeb.Controls.Add(this.txtID);
            this.pageWeb.Controls.Add(this.lblPassword);
            this.pageWeb.Controls.Add(this.lblUserID);
            resources.ApplyResources(this.pageWeb, "pageWeb");
            this.pageWeb.Name = "pageWeb";
            // 
            // chkUseWeb
            // 
            resources.ApplyResources(this.chkUseWeb, "chkUseWeb");
            this.chkUseWeb.Name = "chkUseWeb";
            this.chkUseWeb.UseVisualStyleBackColor = true;
            this.chkUseWeb.CheckedChanged += new System.EventHandler(this.chkUseWeb_CheckedChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // txtID
            // 
            this.txtID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtID, "txtID");
            this.txtID.Name = "txtID";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPassword.Name = "lblPassword";
            // 
            // lblUserID
            // 
            resources.ApplyResources(this.lblUserID, "lblUserID");
            this.lblUserID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblUserID.Name = "lblUserID";
            // 
            // lblSenerTelNo
            // 
            resources.ApplyResources(this.lblSenerTelNo, "lblSenerTelNo");
            this.lblSenerTelNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblSenerTelNo.Name = "lblSenerTelNo";
            // 
            // txtSenderTelNo
            // 
            this.txtSenderTelNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtSenderTelNo, "txtSenderTelNo");
            this.txtSenderTelNo.Name = "txtSenderTelNo";
            this.txtSenderTelNo.TextChanged += new System.EventHandler(this.txtSenderTelNo_TextChanged);
            // 
            // SMSConfigurationForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblSenerTelNo);
            this.Controls.Add(this.txtSenderTelNo);
            this.Controls.Add(this.tabSMS);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SMSConfigurationForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.DeviceConfigurationForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceConfigurationForm_FormClosing);
            this.tabSMS.ResumeLayout(false);
            this.pgCDMA.ResumeLayout(false);
            this.pgCDMA.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbDataBits.ResumeLayout(false);
            this.gbDataBits.PerformLayout();
            this.gbParity.ResumeLayout(false);
            this.gbParity.PerformLayout();
            this.pageWeb.ResumeLayout(false);
            this.pageWeb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		private bool isSaved = false;
		private string location = null;

		private System.Windows.Forms.Label lblCRM;
		private System.Windows.Forms.ComboBox cbCRM;
		private System.Windows.Forms.Label lblCOMPort;
		private System.Windows.Forms.ComboBox cbCOMPort;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl tabSMS;
		private System.Windows.Forms.TabPage pgCDMA;
		private System.Windows.Forms.Label lblBaudRate;
		private System.Windows.Forms.ComboBox cbBaudRate;
		private System.Windows.Forms.GroupBox gbParity;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rb2Bits;
		private System.Windows.Forms.RadioButton rb1Bits;
		private System.Windows.Forms.GroupBox gbDataBits;
		private System.Windows.Forms.RadioButton rb8Bits;
		private System.Windows.Forms.RadioButton rb7Bits;
		private System.Windows.Forms.RadioButton rbParityOdd;
		private System.Windows.Forms.RadioButton rbParityEven;
		private System.Windows.Forms.RadioButton rbParityNone;
		private System.Windows.Forms.TabPage pageWeb;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.TextBox txtID;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblUserID;
		private System.Windows.Forms.Label lblSenerTelNo;
		private System.Windows.Forms.TextBox txtSenderTelNo;
		private System.Windows.Forms.CheckBox chkUseWeb;
		private System.Windows.Forms.CheckBox chkUseDevice;
	}
}
