namespace MultiMonitor
{
	partial class frmError
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			 System.ComponentModel.ComponentResourceManager resources =  new System.ComponentModel.ComponentResourceManager(
				typeof(frmError));
			this.pnError = new System.Windows.Forms.Panel();
			this.gbError = new System.Windows.Forms.GroupBox();
			this.pic2 = new System.Windows.Forms.PictureBox();
			this.pic3 = new System.Windows.Forms.PictureBox();
			this.lblPrimary4 = new System.Windows.Forms.Label();
			this.pic4 = new System.Windows.Forms.PictureBox();
			this.lblPrimary3 = new System.Windows.Forms.Label();
			this.lblPrimary2 = new System.Windows.Forms.Label();
			this.gbRight = new System.Windows.Forms.GroupBox();
			this.lblRequire = new System.Windows.Forms.Label();
			this.pic1 = new System.Windows.Forms.PictureBox();
			this.lblPrimary = new System.Windows.Forms.Label();
			this.lblMsg = new System.Windows.Forms.Label();
			this.pnError.SuspendLayout();
			this.gbError.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pic4)).BeginInit();
			this.gbRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic1)).BeginInit();
			this.SuspendLayout();

			#region pnError

			this.pnError.AccessibleDescription = null;
			this.pnError.AccessibleName = null;
			resources.ApplyResources(this.pnError, "pnError");
			this.pnError.BackgroundImage = null;
			this.pnError.Controls.Add(this.gbError);
			this.pnError.Controls.Add(this.gbRight);
			this.pnError.Controls.Add(this.lblMsg);
			this.pnError.Font = null;
			this.pnError.Name = "pnError";

			#endregion

			#region gbError

			this.gbError.AccessibleDescription = null;
			this.gbError.AccessibleName = null;
			resources.ApplyResources(this.gbError, "gbError");
			this.gbError.BackgroundImage = null;
			this.gbError.Controls.Add(this.pic2);
			this.gbError.Controls.Add(this.pic3);
			this.gbError.Controls.Add(this.lblPrimary4);
			this.gbError.Controls.Add(this.pic4);
			this.gbError.Controls.Add(this.lblPrimary3);
			this.gbError.Controls.Add(this.lblPrimary2);
			this.gbError.Font = null;
			this.gbError.ForeColor = System.Drawing.Color.OrangeRed;
			this.gbError.Name = "gbError";
			this.gbError.TabStop = false;

			#endregion

			#region pic2

			this.pic2.AccessibleDescription = null;
			this.pic2.AccessibleName = null;
			resources.ApplyResources(this.pic2, "pic2");
			this.pic2.BackgroundImage = null;
			this.pic2.Font = null;
			this.pic2.Image = global::MultiMonitor.Properties.Resources.FirstSecond;
			this.pic2.ImageLocation = null;
			this.pic2.Name = "pic2";
			this.pic2.TabStop = false;

			#endregion

			#region pic3

			this.pic3.AccessibleDescription = null;
			this.pic3.AccessibleName = null;
			resources.ApplyResources(this.pic3, "pic3");
			this.pic3.BackgroundImage = null;
			this.pic3.Font = null;
			this.pic3.Image = global::MultiMonitor.Properties.Resources.SecondFirst;
			this.pic3.ImageLocation = null;
			this.pic3.Name = "pic3";
			this.pic3.TabStop = false;

			#endregion

			#region lblPrimary4

			this.lblPrimary4.AccessibleDescription = null;
			this.lblPrimary4.AccessibleName = null;
			resources.ApplyResources(this.lblPrimary4, "lblPrimary4");
			this.lblPrimary4.Font = null;
			this.lblPrimary4.Name = "lblPrimary4";

			#endregion

			#region pic4

			this.pic4.AccessibleDescription = null;
			this.pic4.AccessibleName = null;
			resources.ApplyResources(this.pic4, "pic4");
			this.pic4.BackgroundImage = null;
			this.pic4.Font = null;
			this.pic4.Image = global::MultiMonitor.Properties.Resources.SecondFirst;
			this.pic4.ImageLocation = null;
			this.pic4.Name = "pic4";
			this.pic4.TabStop = false;

			#endregion

			#region lblPrimary3

			this.lblPrimary3.AccessibleDescription = null;
			this.lblPrimary3.AccessibleName = null;
			resources.ApplyResources(this.lblPrimary3, "lblPrimary3");
			this.lblPrimary3.Font = null;
			this.lblPrimary3.Name = "lblPrimary3";

			#endregion

			#region lblPrimary2

			this.lblPrimary2.AccessibleDescription = null;
			this.lblPrimary2.AccessibleName = null;
			resources.ApplyResources(this.lblPrimary2, "lblPrimary2");
			this.lblPrimary2.Font = null;
			this.lblPrimary2.Name = "lblPrimary2";

			#endregion

			#region gbRight

			this.gbRight.AccessibleDescription = null;
			this.gbRight.AccessibleName = null;
			resources.ApplyResources(this.gbRight, "gbRight");
			this.gbRight.BackgroundImage = null;
			this.gbRight.Controls.Add(this.lblRequire);
			this.gbRight.Controls.Add(this.pic1);
			this.gbRight.Controls.Add(this.lblPrimary);
			this.gbRight.Font = null;
			this.gbRight.ForeColor = System.Drawing.Color.RoyalBlue;
			this.gbRight.Name = "gbRight";
			this.gbRight.TabStop = false;

			#endregion

			#region lblRequire

			this.lblRequire.AccessibleDescription = null;
			this.lblRequire.AccessibleName = null;
			resources.ApplyResources(this.lblRequire, "lblRequire");
			this.lblRequire.Font = null;
			this.lblRequire.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblRequire.Name = "lblRequire";

			#endregion

			#region pic1

			this.pic1.AccessibleDescription = null;
			this.pic1.AccessibleName = null;
			resources.ApplyResources(this.pic1, "pic1");
			this.pic1.BackgroundImage = null;
			this.pic1.Font = null;
			this.pic1.Image = global::MultiMonitor.Properties.Resources.FirstSecond;
			this.pic1.ImageLocation = null;
			this.pic1.Name = "pic1";
			this.pic1.TabStop = false;

			#endregion

			#region lblPrimary

			this.lblPrimary.AccessibleDescription = null;
			this.lblPrimary.AccessibleName = null;
			resources.ApplyResources(this.lblPrimary, "lblPrimary");
			this.lblPrimary.Font = null;
			this.lblPrimary.Name = "lblPrimary";

			#endregion

			#region lblMsg

			this.lblMsg.AccessibleDescription = null;
			this.lblMsg.AccessibleName = null;
			resources.ApplyResources(this.lblMsg, "lblMsg");
			this.lblMsg.Font = null;
			this.lblMsg.ForeColor = System.Drawing.Color.Crimson;
			this.lblMsg.Name = "lblMsg";

			#endregion

			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.pnError);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmError";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.pnError.ResumeLayout(false);
			this.pnError.PerformLayout();
			this.gbError.ResumeLayout(false);
			this.gbError.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pic4)).EndInit();
			this.gbRight.ResumeLayout(false);
			this.gbRight.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pic1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel pnError;
		private System.Windows.Forms.GroupBox gbError;
		private System.Windows.Forms.PictureBox pic2;
		private System.Windows.Forms.PictureBox pic3;
		private System.Windows.Forms.Label lblPrimary4;
		private System.Windows.Forms.PictureBox pic4;
		private System.Windows.Forms.Label lblPrimary3;
		private System.Windows.Forms.Label lblPrimary2;
		private System.Windows.Forms.GroupBox gbRight;
		private System.Windows.Forms.Label lblRequire;
		private System.Windows.Forms.PictureBox pic1;
		private System.Windows.Forms.Label lblPrimary;
		private System.Windows.Forms.Label lblMsg;
	}
}
