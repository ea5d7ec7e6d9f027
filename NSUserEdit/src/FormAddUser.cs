/*
 * Edits one user record. The constructor fills the group list from openGroupList and then either
 * loads the given user or picks the first free ID. The caller reads the getters after OK. OK stays
 * enabled only while the trimmed name is non-empty.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using NSCommon;

namespace NSUserEdit
{
    /// <summary>
    /// User data, new (null) or to edit a user. A new user gets the next free ID and a group; an
    /// edited one keeps ID and group, since FormUserConfiguration.EditConfig takes only name,
    /// telephone number and description.
    /// </summary>
    public class FormAddUser : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set once in the constructor and shown in a read-only box, so the ID shown always equals
        /// getID.
        /// </summary>
        private int userID;

        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblTelNo;
        private System.Windows.Forms.TextBox txtTelNo;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cbGroup;
        private System.Windows.Forms.Label lblDesc;
        private System.Windows.Forms.TextBox txtDesc;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormAddUser(UserInfo info)
        {
            InitializeComponent();
            foreach (string groupName in openGroupList().Keys)
                cbGroup.Items.Add(groupName);
            if (info != null)
            {
                userID = info.getID();
                txtName.Text = info.getName();
                txtTelNo.Text = info.getTelNo();
                txtDesc.Text = info.getDesc();
                cbGroup.Text = info.getGroup();
                cbGroup.Enabled = false;
            }
            else
            {
                // int.Parse throws if getNextID gives no decimal number. Example: if getNextID
                // gives "5" and IDs 5 and 6 are in use, the loop ends at 7.
                userID = int.Parse(UserMain.getNextID());
                while (UserMain.isUsingLoginID(userID))
                    userID++;
                // The combo is a DropDownList, so the group shown here has to be one of the names
                // added above.
                cbGroup.Text = UserMain.getRootText;
            }
            txtID.Text = userID.ToString();
            // Called directly so that a new user starts with OK disabled until a name is typed.
            txtName_TextChanged(null, null);
        }

        /// <summary>
        /// The groups of the open FormUserConfiguration, whose working list also holds the groups
        /// added or renamed there; UserMain.m_GroupList otherwise.
        /// </summary>
        internal static SortedList openGroupList()
        {
            // The first open FormUserConfiguration found supplies the list, and the order of forms
            // decides which one that is.
            foreach (Form f in Application.OpenForms)
                if (f is FormUserConfiguration)
                    return ((FormUserConfiguration)f).GetGroupList();
            return UserMain.m_GroupList;
        }

        public int getID() { return userID; }
        /// <summary>
        /// Trimmed, so a name made only of blanks keeps OK disabled.
        /// </summary>
        public string getUserName() { return txtName.Text.Trim(); }
        /// <summary>Digits only: blanks and punctuation such as '-' are stripped.</summary>
        public string getTelNo() { return UserMain.chkValue(txtTelNo.Text); }
        /// <summary>
        /// For an edited user this is the original group, because the combo is disabled.
        /// </summary>
        public string getGroup() { return cbGroup.Text; }
        public string getDesc() { return txtDesc.Text; }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = getUserName().Length > 0;
        }

        private void InitializeComponent()
        {
            this.lblID = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblTelNo = new System.Windows.Forms.Label();
            this.txtTelNo = new System.Windows.Forms.TextBox();
            this.lblGroup = new System.Windows.Forms.Label();
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblID.Location = new System.Drawing.Point(12, 15);
            this.lblID.Size = new System.Drawing.Size(70, 20);
            this.lblID.Text = "ID";
            this.txtID.Location = new System.Drawing.Point(85, 12);
            this.txtID.Size = new System.Drawing.Size(80, 20);
            this.txtID.ReadOnly = true;
            this.txtID.TabStop = false;
            this.lblName.Location = new System.Drawing.Point(12, 45);
            this.lblName.Size = new System.Drawing.Size(70, 20);
            this.lblName.Text = "Name";
            this.txtName.Location = new System.Drawing.Point(85, 42);
            this.txtName.Size = new System.Drawing.Size(200, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            this.lblTelNo.Location = new System.Drawing.Point(12, 75);
            this.lblTelNo.Size = new System.Drawing.Size(70, 20);
            this.lblTelNo.Text = "Tel. No.";
            this.txtTelNo.Location = new System.Drawing.Point(85, 72);
            this.txtTelNo.Size = new System.Drawing.Size(200, 20);
            this.txtTelNo.TabIndex = 1;
            this.lblGroup.Location = new System.Drawing.Point(12, 105);
            this.lblGroup.Size = new System.Drawing.Size(70, 20);
            this.lblGroup.Text = "Group";
            this.cbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup.Location = new System.Drawing.Point(85, 102);
            this.cbGroup.Size = new System.Drawing.Size(200, 21);
            this.cbGroup.TabIndex = 2;
            this.lblDesc.Location = new System.Drawing.Point(12, 135);
            this.lblDesc.Size = new System.Drawing.Size(70, 20);
            this.lblDesc.Text = "Description";
            this.txtDesc.Location = new System.Drawing.Point(85, 132);
            this.txtDesc.Multiline = true;
            this.txtDesc.Size = new System.Drawing.Size(200, 60);
            this.txtDesc.TabIndex = 3;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(129, 204);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(210, 204);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(297, 239);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblTelNo);
            this.Controls.Add(this.txtTelNo);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.cbGroup);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
