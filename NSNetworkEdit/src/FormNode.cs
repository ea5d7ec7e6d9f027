using System;
using System.Collections;
using System.Windows.Forms;
using NSCommon;

namespace NSNetworkEdit
{
    /// <summary>
    /// Columns of ConfigurationForm.lstNode: 0 is blank, then name and ID.
    /// </summary>
    public enum NODE
    {
        NAME = 1,
    }

    /// <summary>
    /// One allowed client node: name, device and ID (the ID the server compares). New mode is
    /// (null, null, ip); edit mode (name, nodeList, ip) shows the node and lets only its name
    /// change, since ConfigurationForm.EditConfig keeps device and ID from the old entry. The
    /// server address the callers pass is not needed here.
    /// </summary>
    public class FormNode : System.Windows.Forms.Form
    {
        private string originName;

        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.TextBox txtDevice;
        private System.Windows.Forms.Label lblID;
        private System.Windows.Forms.TextBox txtID;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public FormNode(string name, SortedList nodeList, string ip)
        {
            InitializeComponent();
            originName = name;
            if (name != null)
            {
                txtName.Text = name;
                if (nodeList != null && nodeList.ContainsKey(name))
                {
                    NodeInfo node = (NodeInfo)nodeList[name];
                    txtDevice.Text = node.getDevice;
                    txtID.Text = node.getID;
                }
                txtDevice.ReadOnly = true;
                txtID.ReadOnly = true;
            }
            updateOK(null, null);
        }

        public string getOriginName { get { return originName; } }
        public string getChangeName { get { return txtName.Text.Trim(); } }
        public string getDevice { get { return txtDevice.Text.Trim(); } }

        /// <summary>
        /// null when no ID was given.
        /// </summary>
        public string getID
        {
            get
            {
                string id = txtID.Text.Trim();
                return id.Length > 0 ? id : null;
            }
        }

        // The server skips a node with an empty name, device or ID, so OK needs all three.
        private void updateOK(object sender, EventArgs e)
        {
            btnOK.Enabled = getChangeName.Length > 0 && getDevice.Length > 0 && getID != null;
        }

        private void InitializeComponent()
        {
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.txtDevice = new System.Windows.Forms.TextBox();
            this.lblID = new System.Windows.Forms.Label();
            this.txtID = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.lblName.Location = new System.Drawing.Point(12, 15);
            this.lblName.Size = new System.Drawing.Size(70, 20);
            this.lblName.Text = "Name";
            this.txtName.Location = new System.Drawing.Point(85, 12);
            this.txtName.Size = new System.Drawing.Size(220, 20);
            this.txtName.TabIndex = 0;
            this.txtName.TextChanged += new System.EventHandler(this.updateOK);
            this.lblDevice.Location = new System.Drawing.Point(12, 45);
            this.lblDevice.Size = new System.Drawing.Size(70, 20);
            this.lblDevice.Text = "Device";
            this.txtDevice.Location = new System.Drawing.Point(85, 42);
            this.txtDevice.Size = new System.Drawing.Size(220, 20);
            this.txtDevice.TabIndex = 1;
            this.txtDevice.TextChanged += new System.EventHandler(this.updateOK);
            this.lblID.Location = new System.Drawing.Point(12, 75);
            this.lblID.Size = new System.Drawing.Size(70, 20);
            this.lblID.Text = "ID";
            this.txtID.Location = new System.Drawing.Point(85, 72);
            this.txtID.Size = new System.Drawing.Size(220, 20);
            this.txtID.TabIndex = 2;
            this.txtID.TextChanged += new System.EventHandler(this.updateOK);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(149, 108);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(230, 108);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(317, 143);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblDevice);
            this.Controls.Add(this.txtDevice);
            this.Controls.Add(this.lblID);
            this.Controls.Add(this.txtID);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Node";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
