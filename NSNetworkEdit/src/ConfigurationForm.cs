/*
 * A modal dialog that edits network settings held by the ModuleNetwork singleton. On Load it reads
 * the current values, picks OLE or FEP mode, and copies the node list into nodeList. The node
 * buttons and double-click edit only that local list, and readNodes redraws the ListView from it
 * after each change. btnOK checks the IP texts and the node list before setting DialogResult.OK.
 * The caller then reads the result through the getters and getNodes; nothing here writes back to
 * the module.
 */
namespace NSNetworkEdit
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing.Imaging;
    using System.Net;
    using System.Resources;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.XPath;
    using NSCommon;
    using NSSharedEdit;

    public partial class ConfigurationForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sentinel FEP port offset meaning OLE mode; getFepPortOffset returns the same -1 literal,
        /// so both must stay equal.
        /// </summary>
        private const int OLE_MODE = -1;
        /// <summary>
        /// Minimum program versions shown in the tooltips that Load puts on the login and
        /// concurrent-user check boxes, through the MSG_NEED_VERSION format string.
        /// </summary>
        private const string VERSION_CIMONX_USE_LOGIN = "2.13";
        private const string VERSION_CIMONX_USE_MOREUSER = "3.01";
        
        /// <summary>
        /// Filled only from a search result; when location is "NODE", Load opens the edit dialog
        /// for the node named by searchedRef.
        /// </summary>
        private string location;
        private object searchedRef;

        /// <summary>
        /// Matches EditConfig so it can be queued with BeginInvoke from Load or run with Invoke
        /// from the double-click handler.
        /// </summary>
        private delegate void EditConfigDelegate(string strIP, string name);

        /// <summary>
        /// Working list of NodeInfo keyed by node name, so readNodes shows rows in key order; Add
        /// throws on a name that is already present, which is why the add and rename paths check
        /// ContainsKey first.
        /// </summary>
        private SortedList nodeList = new SortedList();

        // 생성자
        public ConfigurationForm()
        {
            InitializeComponent();
            location = null;
            searchedRef = null;
        }

        /// <summary>
        /// A null argument leaves location and searchedRef null; a non-null one must be a
        /// SEARCH_AND_REPLACE_RESULT or the cast throws InvalidCastException.
        /// </summary>
        public ConfigurationForm(Object searchedItem) : this()
        {
            if(searchedItem != null)
            {
                SEARCH_AND_REPLACE_RESULT result = (SEARCH_AND_REPLACE_RESULT)searchedItem;
                location = result.Location;
                searchedRef = result.Ref;
            }
        }

        /// <summary>
        /// In OLE mode this returns an empty string whatever the text box still holds.
        /// </summary>
        public string getIPAddress()
        {
            if (rbFEP.Checked)
                return txtIPAddress.Text;
            else
                return "";
        }



        public string getDownIPAddress()
        {
            return txtDownIPAddress.Text;
        }

        // Fep Port : -1 if use OLE mode
        public int getFepPortOffset()
        {
            // The designer sets nudFepPort.Maximum to 99, so FEP mode yields 0 to 99 and OLE mode
            // yields OLE_MODE's value.
            if (rbFEP.Checked)
                return (int)nudFepPort.Value;
            else
                return -1;
        }

        public bool getUseLogin()
        {
            if (chkUseLogin.Checked)
                return true;
            else
                return false;
        }

        public bool getUseConcurrent()
        {
            if (chkUseConcurrentUserAtWelrozaX.Checked)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Limited to 0..99 by the designer's Maximum on nudDownPort.
        /// </summary>
        public int getDownPortOffset()
        {
            return (int)nudDownPort.Value;
        }

        public bool getUseNode
        {
            get
            {
                return chkUseNode.Checked;
            }
        }

        /// <summary>
        /// Returns the form's own list rather than a copy, so it reflects every add, rename and
        /// remove made while the dialog was open.
        /// </summary>
        public SortedList getNodes
        {
            get
            {
                return nodeList;
            }
        }

        private void ConfigurationForm_Load(object sender, System.EventArgs e)
        {   
            ModuleProject projectModule = ModuleProject.getInstance();
            string projectName = (string)projectModule.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
            string projectLocation = (string)projectModule.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);

            // Setting DialogResult closes the modal dialog once it is shown, but the steps below
            // still run, so the network module is still queried.
            if (String.IsNullOrEmpty(projectName) || String.IsNullOrEmpty(projectLocation))
            {
                MessageBox.Show(NetworkMain.resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
                this.DialogResult = DialogResult.Cancel;
            }

            ModuleNetwork networkModule = ModuleNetwork.getInstance();
            // initModule runs before any Get command so the values read below come from an
            // initialised module.
            networkModule.initModule();
            txtDownIPAddress.Text = (string)networkModule.moduleCommand((int)((int)PARAM_CODE_NETWORK.GetDownIPAddress), null);
            txtIPAddress.Text = (string)networkModule.moduleCommand((int)((int)PARAM_CODE_NETWORK.GetIPAddress), null);
            int fepPort = (int)networkModule.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);
            bool useDialog = (bool)networkModule.moduleCommand((int)((int)PARAM_CODE_NETWORK.GetUseNode), null);
            bool useLogin = (bool)networkModule.moduleCommand((int)((int)PARAM_CODE_NETWORK.GetUseLogin), null);
            bool useConcurrent = (bool)networkModule.moduleCommand((int)((int)PARAM_CODE_NETWORK.GetConcurrentClient), null);

            // Example: an offset of -1 selects OLE and zeroes the FEP fields, while 3 selects FEP
            // and shows 3; setting a radio button's Checked also raises its CheckedChanged
            // handler.
            if (fepPort == OLE_MODE)
            {
                rbOLE.Checked = true;
                lblFepPort.Enabled = false;
                lblFepPortRange.Enabled = false;
                lblIPAddress.Enabled = false;
                txtIPAddress.Enabled = false;
                nudFepPort.Enabled = false;
                chkUseLogin.Enabled = false;
                nudFepPort.Value = 0;
                chkUseLogin.Checked = false;
                chkUseConcurrentUserAtWelrozaX.Checked = false;
            }
            else
            {
                rbFEP.Checked = true;
                lblFepPort.Enabled = true;
                lblFepPortRange.Enabled = true;
                lblIPAddress.Enabled = true;
                txtIPAddress.Enabled = true;
                nudFepPort.Enabled = true;
                chkUseLogin.Enabled = true;
                // NumericUpDown throws ArgumentOutOfRangeException for values outside 0..99, so
                // the module must hold an offset in that range in FEP mode; the same holds for
                // nudDownPort below.
                nudFepPort.Value = fepPort;
                chkUseLogin.Checked = useLogin;
                chkUseConcurrentUserAtWelrozaX.Checked = useConcurrent;
            }

            nudDownPort.Value = (int)networkModule.moduleCommand((int)PARAM_CODE_NETWORK.GetDownPortOffset, null);

            String versionString;
            ToolTip versionTip;

            versionString = String.Format(NetworkMain.resourceManager.GetString("MSG_NEED_VERSION"), Common.getProgramName(), VERSION_CIMONX_USE_LOGIN);
            // Each check box gets its own ToolTip with a 5-second display and a 100 ms delay.
            versionTip = new ToolTip();
            versionTip.AutoPopDelay = 5000;
            versionTip.InitialDelay = 100;
            versionTip.ReshowDelay = 100;
            versionTip.ShowAlways = true;
            versionTip.SetToolTip(chkUseLogin, versionString);

            versionString = String.Format(NetworkMain.resourceManager.GetString("MSG_NEED_VERSION"), Common.getProgramName(), VERSION_CIMONX_USE_MOREUSER);
            versionTip = new ToolTip();
            versionTip.AutoPopDelay = 5000;
            versionTip.InitialDelay = 100;
            versionTip.ReshowDelay = 100;
            versionTip.ShowAlways = true;
            versionTip.SetToolTip(chkUseConcurrentUserAtWelrozaX, versionString);

            if(useDialog)
                chkUseNode.Checked = true;
            else
                chkUseNode.Checked = false;
            
            // Each node is cloned and keyed by getName; a module list with two nodes of the same
            // name would make Add throw here.
            SortedList tempStations = (SortedList)networkModule.moduleCommand((int)PARAM_CODE_NETWORK.GetNodeList, null);
            lstNode.Items.Clear();
            foreach (NodeInfo node in tempStations.Values)
            {
                NodeInfo intNode = (NodeInfo)node.Clone();
                nodeList.Add(intNode.getName, intNode);
            }
            readNodes();

            // BeginInvoke posts EditConfig to run after Load returns, so the node dialog opens
            // over the visible form; here it receives the down IP text.
            if(searchedRef != null && location != null && location == "NODE")
            {
                EditConfigDelegate editConfig = EditConfig;
                object [] param = new object[2];
                param[0] = txtDownIPAddress.Text;
                param[1] = (string)searchedRef;
                this.BeginInvoke(editConfig, param);
            }  
        }


        /// <summary>
        /// Rows carry a blank first column for colBlank, then the name and ID sub-items, with the
        /// NodeInfo in Tag; the name cell is what the edit and remove handlers read back through
        /// NODE.NAME.
        /// </summary>
        public void readNodes()
        {
            lstNode.Items.Clear();
            foreach (NodeInfo node in nodeList.Values)
            {
                ListViewItem item = new ListViewItem();
                item.Tag = node;
                item.SubItems.Add(node.getName);
                item.SubItems.Add(node.getID);

                lstNode.Items.Add(item);
                lstNode.Refresh();
            }
        }

        private void lstNode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// FormNode gets no name and no list here. The node is added only when an ID came back and
        /// the name is new, and a duplicate name is dropped without a message.
        /// </summary>
        private void btnNewNode_Click(object sender, System.EventArgs e)
        {
            FormNode frmStation = new FormNode(null, null, txtDownIPAddress.Text);
            if (DialogResult.OK == frmStation.ShowDialog())
            {
                string changeName = frmStation.getChangeName;
                string device = frmStation.getDevice;
                string id = frmStation.getID;
                if (id != null && nodeList.ContainsKey(changeName) == false)
                {
                    NodeInfo newNode = new NodeInfo(changeName, device, id);
                    nodeList.Add(changeName, newNode);
                    readNodes();
                }
            }
        }

        /// <summary>
        /// Only renames are applied: device and ID are taken from the existing entry, and nothing
        /// changes when the name is unchanged or the original name is missing. If the new name is
        /// already taken, a message is shown and the list is left as it was. The new key is added
        /// before the old one is removed, then the view is rebuilt.
        /// </summary>
        private void EditConfig(string strIP, string name)
        {
            FormNode frmStation = new FormNode(name, nodeList, strIP);

            if (DialogResult.OK == frmStation.ShowDialog())
            {
                string originName = frmStation.getOriginName;
                string changeName = frmStation.getChangeName;
                if (changeName != originName)
                {
                    if (nodeList.ContainsKey(originName))
                    {
                        NodeInfo node = (NodeInfo)nodeList[originName];
                        string device = node.getDevice;
                        string id = node.getID;
                        NodeInfo newNode = new NodeInfo(changeName, device, id);
                        if (nodeList.ContainsKey(changeName))
                        {
                            MessageBox.Show(NetworkMain.resourceManager.GetString("MSG_EXISTED_NODE_NAME"));
                            return;
                        }
                        nodeList.Add(changeName, newNode);
                        nodeList.Remove(originName);
                        readNodes();
                    }
                }
            }
        }

        /// <summary>
        /// The node name comes from the selected row's name cell, and EditConfig receives the FEP
        /// IP text box as its address.
        /// </summary>
        private void lstNode_DoubleClick(object sender, System.EventArgs e)
        {
            string name;
            if (lstNode.SelectedItems.Count > 0)
            {
                name = lstNode.SelectedItems[0].SubItems[(int)NODE.NAME].Text;
                if (name == null)
                    return;

                EditConfigDelegate editConfig = EditConfig;
                object[] param = new object[2];
                param[0] = txtIPAddress.Text;
                param[1] = name;
                // Invoke runs EditConfig to completion before this handler exits (Mono blocks
                // forever in EndInvoke on the control's own thread).
                this.Invoke(editConfig, param);
            }
        }

        /// <summary>
        /// Reuses the double-click path on the current selection; the null sender and args are not
        /// read there.
        /// </summary>
        private void btnEditNode_Click(object sender, System.EventArgs e)
        {
            lstNode_DoubleClick(null, null);
        }

        /// <summary>
        /// Removes by the name shown in the selected row, then rebuilds the view; with no selection
        /// nothing happens.
        /// </summary>
        private void btnRemoveNode_Click(object sender, System.EventArgs e)
        {
            if (lstNode.SelectedItems.Count > 0)
            {
                string key = lstNode.SelectedItems[0].SubItems[(int)NODE.NAME].Text;
                if (key == null)
                    return;

                if (nodeList.ContainsKey(key))
                {
                    nodeList.Remove(key);
                    readNodes();
                }
            }
        }

        /// <summary>
        /// The down IP is always checked, the FEP IP only in FEP mode, and the node list only when
        /// node use is ticked. Any failure shows a message and returns with DialogResult unset, so
        /// the dialog stays open for correction.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string strDownIP = txtDownIPAddress.Text;
            IPAddress result = null;

            if (IPAddress.TryParse(strDownIP, out result) == false)
            {
                MessageBox.Show(NetworkMain.resourceManager.GetString("MSG_INVALID_DOWN_IP"));
                return;
            }

            if (rbFEP.Checked)
            {
                string strIP = txtIPAddress.Text;
                result = null;

                if (IPAddress.TryParse(strIP, out result) == false)
                {
                    MessageBox.Show(NetworkMain.resourceManager.GetString("MSG_INVALID_IP"));
                    return;
                }
            }

            if (chkUseNode.Checked && lstNode.Items.Count <= 0)
            {
                string message = NetworkMain.resourceManager.GetString("MSG_NO_NODES");
                MessageBox.Show(message);
                return;
            }
            
            this.DialogResult = DialogResult.OK;
        }
       
        /// <summary>
        /// When the message's WParam equals the Escape key code, the form sets Cancel and then
        /// still passes the key to the base handler. Exceptions raised while checking are
        /// swallowed.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (msg.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch (Exception)
            {
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Disables every FEP-only control and clears the port and both check boxes, so the getters
        /// report OLE values afterwards.
        /// </summary>
        private void rbOLE_CheckedChanged(object sender, System.EventArgs e)
        {
            lblFepPort.Enabled = false;
            lblFepPortRange.Enabled = false;
            lblIPAddress.Enabled = false;
            txtIPAddress.Enabled = false;
            nudFepPort.Enabled = false;
            chkUseLogin.Enabled = false;
            chkUseConcurrentUserAtWelrozaX.Enabled = false;
            nudFepPort.Value = 0;
            chkUseLogin.Checked = false;
            chkUseConcurrentUserAtWelrozaX.Checked = false;
            
        }

        /// <summary>
        /// Re-enables the FEP controls but restores no values, so the port stays at 0 and both
        /// check boxes stay unticked until the user changes them.
        /// </summary>
        private void rbFEP_CheckedChanged(object sender, System.EventArgs e)
        {
            lblFepPort.Enabled = true;
            lblFepPortRange.Enabled = true;
            lblIPAddress.Enabled = true;
            txtIPAddress.Enabled = true;
            nudFepPort.Enabled = true;
            chkUseLogin.Enabled = true;
            chkUseConcurrentUserAtWelrozaX.Enabled = true;
            
        }       
    }
}
