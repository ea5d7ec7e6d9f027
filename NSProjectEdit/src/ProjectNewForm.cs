using System;
using System.IO;
using System.Windows.Forms;

namespace NSProjectEdit
{
    /// <summary>
    /// New project: asks for the root folder and the project name (ProjectMain.showPrjNewForm).
    /// </summary>
    public class ProjectNewForm : System.Windows.Forms.Form
    {
        // Characters a Windows folder or file name cannot hold.
        private const string INVALID_CHARS = "\\/:*?\"<>|";

        private System.Windows.Forms.Label lblRoot;
        private System.Windows.Forms.TextBox txtRoot;
        private System.Windows.Forms.Button btnFolder;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public ProjectNewForm()
        {
            InitializeComponent();
        }

        public string getRootPath()
        {
            return txtRoot.Text.Trim();
        }

        public string getProjectName()
        {
            return txtName.Text.Trim();
        }

        /// <summary>
        /// 1 valid, 0 bad characters in the name, -1 no name, -2 root folder missing, -3 no folder.
        /// </summary>
        public int chkValidData()
        {
            string name = getProjectName();
            string root = getRootPath();
            if (name.Length == 0)
                return -1;
            if (name.IndexOfAny(INVALID_CHARS.ToCharArray()) >= 0)
                return 0;
            if (root.Length == 0)
                return -3;
            if (Directory.Exists(root) == false)
                return -2;
            return 1;
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            SelectProjectFolder frm = new SelectProjectFolder();
            if (DialogResult.OK == frm.ShowDialog())
            {
                txtRoot.Text = frm.SelectedPath;
            }
        }

        private void InitializeComponent()
        {
            this.lblRoot = new System.Windows.Forms.Label();
            this.txtRoot = new System.Windows.Forms.TextBox();
            this.btnFolder = new System.Windows.Forms.Button();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblRoot.Location = new System.Drawing.Point(12, 15);
            this.lblRoot.Size = new System.Drawing.Size(90, 20);
            this.lblRoot.Text = "Folder";
            this.txtRoot.Location = new System.Drawing.Point(105, 12);
            this.txtRoot.Size = new System.Drawing.Size(240, 20);
            this.txtRoot.TabIndex = 0;
            this.btnFolder.Location = new System.Drawing.Point(350, 11);
            this.btnFolder.Size = new System.Drawing.Size(30, 22);
            this.btnFolder.TabIndex = 1;
            this.btnFolder.Text = "...";
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            this.lblName.Location = new System.Drawing.Point(12, 45);
            this.lblName.Size = new System.Drawing.Size(90, 20);
            this.lblName.Text = "Project name";
            this.txtName.Location = new System.Drawing.Point(105, 42);
            this.txtName.Size = new System.Drawing.Size(240, 20);
            this.txtName.TabIndex = 2;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(224, 78);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(305, 78);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 113);
            this.Controls.Add(this.lblRoot);
            this.Controls.Add(this.txtRoot);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Project";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
