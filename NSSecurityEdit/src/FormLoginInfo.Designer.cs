namespace NSSecurityEdit
{
    partial class FormLoginInfo
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoginInfo));
            this.lblLoginID = new System.Windows.Forms.Label();
            this.txtLoginID = new System.Windows.Forms.TextBox();
            this.lblPwd1 = new System.Windows.Forms.Label();
            this.txtPwd1 = new System.Windows.Forms.TextBox();
            this.lblLevel = new System.Windows.Forms.Label();
            this.nudLevel = new System.Windows.Forms.NumericUpDown();
            this.lblPwd2 = new System.Windows.Forms.Label();
            this.txtPwd2 = new System.Windows.Forms.TextBox();
            this.chkLoginWelrozaX = new System.Windows.Forms.CheckBox();
            this.btnUser = new System.Windows.Forms.Button();
            this.gbEssential = new System.Windows.Forms.GroupBox();
            this.lblLevelDesc = new System.Windows.Forms.Label();
            this.gbOptional = new System.Windows.Forms.GroupBox();
            this.cbUserStartPage = new System.Windows.Forms.ComboBox();
            this.lblUserStartPage = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel)).BeginInit();
            this.gbEssential.SuspendLayout();
            this.gbOptional.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLoginID
            // 
            resources.ApplyResources(this.lblLoginID, "lblLoginID");
            this.lblLoginID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLoginID.Name = "lblLoginID";
            // 
            // txtLoginID
            // 
            this.txtLoginID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtLoginID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txtLoginID, "txtLoginID");
            this.txtLoginID.Name = "txtLoginID";
            // 
            // lblPwd1
            // 
            resources.ApplyResources(this.lblPwd1, "lblPwd1");
            this.lblPwd1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPwd1.Name = "lblPwd1";
            // 
            // txtPwd1
            // 
            this.txtPwd1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtPwd1, "txtPwd1");
            this.txtPwd1.Name = "txtPwd1";
            // 
            // lblLevel
            // 
            resources.ApplyResources(this.lblLevel, "lblLevel");
            this.lblLevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLevel.Name = "lblLevel";
            // 
            // nudLevel
            // 
            this.nudLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.nudLevel, "nudLevel");
            this.nudLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLevel.Name = "nudLevel";
            this.nudLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblPwd2
            // 
            resources.ApplyResources(this.lblPwd2, "lblPwd2");
            this.lblPwd2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPwd2.Name = "lblPwd2";
            // 
            // txtPwd2
            // 
            this.txtPwd2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtPwd2, "txtPwd2");
            this.txtPwd2.Name = "txtPwd2";
            // 
            // chkLoginWelrozaX
            // 
            resources.ApplyResources(this.chkLoginWelrozaX, "chkLoginWelrozaX");
            this.chkLoginWelrozaX.Name = "chkLoginWelrozaX";
            this.chkLoginWelrozaX.UseVisualStyleBackColor = true;
            // 
            // btnUser
            // 
            this.btnUser.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.btnUser, "btnUser");
            this.btnUser.Name = "btnUser";
            this.btnUser.UseVisualStyleBackColor = false;
            this.btnUser.Click += new System.EventHandler(this.btnUser_Click);
            // 
            // gbEssential
            // 
            this.gbEssential.Controls.Add(this.txtPwd1);
            this.gbEssential.Controls.Add(this.lblLoginID);
            this.gbEssential.Controls.Add(this.lblPwd1);
            this.gbEssential.Controls.Add(this.nudLevel);
            this.gbEssential.Controls.Add(this.lblLevelDesc);
            this.gbEssential.Controls.Add(this.lblLevel);
            this.gbEssential.Controls.Add(this.lblPwd2);
            this.gbEssential.Controls.Add(this.txtPwd2);
            this.gbEssential.Controls.Add(this.txtLoginID);
            this.gbEssential.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbEssential, "gbEssential");
            this.gbEssential.Name = "gbEssential";
            this.gbEssential.TabStop = false;
            // 
            // lblLevelDesc
            // 
            resources.ApplyResources(this.lblLevelDesc, "lblLevelDesc");
            this.lblLevelDesc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLevelDesc.Name = "lblLevelDesc";
            // 
            // gbOptional
            // 
            this.gbOptional.Controls.Add(this.cbUserStartPage);
            this.gbOptional.Controls.Add(this.chkLoginWelrozaX);
            this.gbOptional.Controls.Add(this.lblUserStartPage);
            this.gbOptional.Controls.Add(this.btnUser);
            this.gbOptional.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.gbOptional, "gbOptional");
            this.gbOptional.Name = "gbOptional";
            this.gbOptional.TabStop = false;
            // 
            // cbUserStartPage
            // 
            this.cbUserStartPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUserStartPage.FormattingEnabled = true;
            resources.ApplyResources(this.cbUserStartPage, "cbUserStartPage");
            this.cbUserStartPage.Name = "cbUserStartPage";
            this.cbUserStartPage.DropDown += new System.EventHandler(this.InsertItem);
            // 
            // lblUserStartPage
            // 
            this.lblUserStartPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            resources.ApplyResources(this.lblUserStartPage, "lblUserStartPage");
            this.lblUserStartPage.Name = "lblUserStartPage";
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormLoginInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.gbOptional);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbEssential);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLoginInfo";
            this.Load += new System.EventHandler(this.FormLoginInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.nudLevel)).EndInit();
            this.gbEssential.ResumeLayout(false);
            this.gbEssential.PerformLayout();
            this.gbOptional.ResumeLayout(false);
            this.gbOptional.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblLoginID;
        private System.Windows.Forms.TextBox txtLoginID;
        private System.Windows.Forms.Label lblPwd1;
        private System.Windows.Forms.TextBox txtPwd1;
        private System.Windows.Forms.Label lblLevel;
        private System.Windows.Forms.NumericUpDown nudLevel;
        private System.Windows.Forms.Label lblPwd2;
        private System.Windows.Forms.TextBox txtPwd2;
        private System.Windows.Forms.CheckBox chkLoginWelrozaX;
        private System.Windows.Forms.Button btnUser;
        private System.Windows.Forms.GroupBox gbEssential;
        private System.Windows.Forms.GroupBox gbOptional;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblLevelDesc;
        private System.Windows.Forms.Label lblUserStartPage;
        private System.Windows.Forms.ComboBox cbUserStartPage;
    }
}
