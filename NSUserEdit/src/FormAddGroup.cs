/*
 * Asks for one group name and keeps OK enabled only while the cleaned name is non-empty and not
 * taken. The constructor fills the box from an existing group, and every edit rechecks the name
 * against FormAddUser.openGroupList.
 */
using System;
using System.Windows.Forms;
using NSCommon;

namespace NSUserEdit
{
    /// <summary>
    /// Group name, new (null) or to rename a group. FormUserConfiguration adds the name to its
    /// working list, which throws on a name already used, so OK stays off for an empty or used
    /// name.
    /// </summary>
    public class FormAddGroup : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays null for a new group, so a non-empty name can never equal it and must be absent
        /// from the list.
        /// </summary>
        private string originName = null;

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormAddGroup(GroupInfo group)
        {
            InitializeComponent();
            if (group != null)
            {
                originName = group.getGroupName();
                txtName.Text = originName;
            }
            // Called directly so that OK starts in the right state: disabled for an empty new
            // name, enabled for an unchanged existing name.
            txtName_TextChanged(null, null);
        }

        /// <summary>
        /// Whitespace and punctuation are stripped (UserMain.chkValue), so no name can equal the
        /// root entry "(DEFAULT)".
        /// </summary>
        public string getGroupName()
        {
            return UserMain.chkValue(txtName.Text);
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            string name = getGroupName();
            // For a rename of "A", retyping "A" keeps OK on even though "A" is in the list, while
            // typing an existing "B" turns it off.
            btnOK.Enabled = name.Length > 0 && (name == originName || !FormAddUser.openGroupList().ContainsKey(name));
        }

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Size = new System.Drawing.Size(70, 20);
            this.lblName.Text = "Group";
            this.txtName.Location = new System.Drawing.Point(85, 12);
            this.txtName.Size = new System.Drawing.Size(200, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(129, 48);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(210, 48);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(297, 83);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Group";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
