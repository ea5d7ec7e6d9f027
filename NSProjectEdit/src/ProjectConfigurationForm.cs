/*
 * Provides two modal dialogs used by the project editor. SelectProjectFolder builds a tree with
 * one root node, one child per logical drive, and lazily listed folders beneath those. It mirrors
 * the selected node's path into a read-only text box and returns that path through SelectedPath
 * with separators made uniform. ProjectConfigurationForm reads the open project's path, name,
 * start page and control level from the NSSharedEdit.ModuleProject singleton on Load, and lists
 * .PGL files as start-page choices. It also previews, replaces or deletes a logo image in the
 * project folder, and its getters expose the edited values. Both dialogs also cancel on ESC
 * through ProcessCmdKey.
 */
#region Using directives

using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;


#endregion

namespace NSProjectEdit
{
    /// <summary>
    /// Folder picker dialog. btnCancel carries DialogResult.Cancel, but btnOK has none, so only
    /// btnOK_Click can return OK, and only after its check passes.
    /// </summary>
    public class SelectProjectFolder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each node's text is one path segment. The tree's FullPath joins segments with its
        /// PathSeparator (a backslash by default), and every path in this class is derived from
        /// that.
        /// </summary>
        private System.Windows.Forms.TreeView treeFolder;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Written only by treeFolder_AfterSelect. btnOK_Click validates this text and SelectedPath
        /// normalises it.
        /// </summary>
        private System.Windows.Forms.TextBox txtPath;
        /// <summary>
        /// Images are keyed computer, disk and folder at positions 0 to 2. Nodes pick them through
        /// the ProjectMain index constants, which refer to these positions.
        /// </summary>
        private System.Windows.Forms.ImageList imgList;
        private System.ComponentModel.IContainer components = null;

        public SelectProjectFolder()
        {
            InitializeComponent();
        }
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NSProjectEdit.SelectProjectFolder));
            this.treeFolder = new System.Windows.Forms.TreeView();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // treeFolder
            // 
            this.treeFolder.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.treeFolder, "treeFolder");
            this.treeFolder.ImageList = this.imgList;
            this.treeFolder.Name = "treeFolder";
            this.treeFolder.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeFolder_BeforeExpand);
            this.treeFolder.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeFolder_AfterSelect);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            this.imgList.Images.SetKeyName(0, "computer.bmp");
            this.imgList.Images.SetKeyName(1, "disk.bmp");
            this.imgList.Images.SetKeyName(2, "folder.bmp");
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
            // txtPath
            // 
            this.txtPath.BackColor = System.Drawing.Color.LightSteelBlue;
            this.txtPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.Name = "txtPath";
            this.txtPath.ReadOnly = true;
            // 
            // SelectProjectFolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtPath);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.treeFolder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectProjectFolder";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SelectProjectFolder_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        /// <summary>
        /// Built from txtPath alone. It is empty when no node was ever selected, and it is
        /// meaningful only after the dialog returned OK.
        /// </summary>
        public string SelectedPath
        {
            get
            {
                // Drive nodes carry their own trailing separator, so a FullPath doubles it, e.g.
                // "My Computer\C:\\Windows" becomes "C:\\Windows" in txtPath, and this returns
                // "C:\Windows" (under Mono "/\tmp\x" returns "/tmp/x").
                string sep = Path.DirectorySeparatorChar.ToString();
                return this.txtPath.Text.Replace("\\", sep).Replace(sep + sep, sep);
            }
        }

        /// <summary>
        /// Fills folder nodes lazily: children are listed only on first expand.
        /// </summary>
        private void treeFolder_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode noder = e.Node;
            // A lone "@%" child is the placeholder added below so that an unlisted node still
            // shows an expand button. Once replaced, the node is never listed again.
            if (noder.Nodes.Count == 1 && noder.Nodes[0].Text.Equals("@%"))
            {
                noder.Nodes.Clear();
                // Strips the root node's label and its separator, leaving a drive-based path
                // whose doubled separator after the drive is made single, as in SelectedPath.
                string sep = Path.DirectorySeparatorChar.ToString();
                // For a drive node, "My Computer\C:\" becomes "C:\", which GetDirectories accepts
                // as the drive root.
                string wnPath = noder.FullPath.Substring(noder.FullPath.IndexOf("\\") + 1).Replace("\\", sep).Replace(sep + sep, sep);

                // If the listing fails (drive not ready, access denied), the placeholder is
                // already gone, so the node stays empty.
                try
                {
                    // Lists only the immediate subfolders, as full paths. Deeper levels wait for
                    // their own expand.
                    string[] folderList = System.IO.Directory.GetDirectories(wnPath);
                    foreach (string folder in folderList)
                    {
                        // Keeps only the last segment as the label, e.g. "C:\Windows\System32"
                        // gives "System32", so FullPath can rebuild the path later.
                        TreeNode nodeFolder = noder.Nodes.Add(folder.Substring(folder.LastIndexOf(Path.DirectorySeparatorChar) + 1));
                        nodeFolder.ImageIndex = ProjectMain.INDEX_FOLDER;
                        nodeFolder.SelectedImageIndex = ProjectMain.INDEX_FOLDER;
                        // Each new folder gets its own placeholder for the next level.
                        nodeFolder.Nodes.Add("@%");
                    }
                }
                catch (Exception)
                { }
            }
        }
        /// <summary>
        /// Builds a single root with one child per logical drive. Drives are listed only when
        /// expanded.
        /// </summary>
        private void SelectProjectFolder_Load(object sender, System.EventArgs e)
        {
            // The label comes from resources. BeforeExpand and AfterSelect strip this label from
            // paths, and btnOK_Click compares against it.
            TreeNode nodeRoot = treeFolder.Nodes.Add(ProjectMain.resourceManager.GetString("MY_COMPUTER"));
            // Drive strings such as "C:\" keep their trailing separator, which is the source of
            // the doubled separator handled elsewhere.
            string[] driveList = Directory.GetLogicalDrives();
            foreach (string drive in driveList)
            {
                TreeNode noder = nodeRoot.Nodes.Add(drive);
                noder.ImageIndex = ProjectMain.INDEX_DISK;
                noder.SelectedImageIndex = ProjectMain.INDEX_DISK;
                // The placeholder gives each drive an expand button without reading the drive, so
                // no drive is touched until the user expands it.
                noder.Nodes.Add("@%");
            }
        }

        /// <summary>
        /// Runs for btnOK only. The dialog stays open unless this handler sets DialogResult.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string myComputer = ProjectMain.resourceManager.GetString("MY_COMPUTER");
            // Selecting the root yields its own label, since its FullPath has no backslash
            // (IndexOf gives -1, so Substring starts at 0). It is rejected here along with an
            // empty path.
            if (txtPath.Text.Length > 0 && txtPath.Text != myComputer)
            {
                // Setting DialogResult on a modal form closes it, and the caller then reads
                // SelectedPath.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // The dialog stays open so the user can pick a folder.
                MessageBox.Show(ProjectMain.resourceManager.GetString("MSG_SELECT_FOLDER"));
            }
        }

        /// <summary>
        /// Any node can be selected, drives included, so a drive root such as "C:\" is a valid
        /// result.
        /// </summary>
        private void treeFolder_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            TreeNode noder = e.Node;
            string path = noder.FullPath;
            // Same root-stripping as in BeforeExpand. The result may contain a doubled backslash
            // that SelectedPath collapses.
            this.txtPath.Text = path.Substring(path.IndexOf("\\") + 1);
        }


        /// <summary>
        /// Handles only ESC itself. Every other key goes straight to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // WParam 27 is the ESC virtual-key code. Setting DialogResult closes the modal
                // dialog.
                int nKey = msg.WParam.ToInt32();
                switch (nKey)
                {
                    case 27:	// ESC key
                        this.DialogResult = DialogResult.Cancel;
                        break;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
            // Reached after ESC sets Cancel, so the key is still passed on to the base handler.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
    /// <summary>
    /// Project Configuration
    /// </summary>
    public class ProjectConfigurationForm : System.Windows.Forms.Form
    {
        #region Member Variables

        /// <summary>
        /// Together with the extension this names the stored logo, e.g. "MAIN_PROJECT_LOGO.JPG" in
        /// the project folder. Load previews that file and btnLogoImageRemove_Click deletes it.
        /// </summary>
        private const string m_strMainLogoName = "MAIN_PROJECT_LOGO";
        private const string m_strMainLogoExt = ".JPG";

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private System.Windows.Forms.Label lblRoot;
        /// <summary>
        /// Editable and not validated. getRootPath returns whatever text it holds.
        /// </summary>
        private System.Windows.Forms.TextBox txtRoot;
        private System.Windows.Forms.Label lblStartPage;
        /// <summary>
        /// DropDownList style, so only listed items can be chosen. InsertItem rebuilds the items
        /// from the project folder.
        /// </summary>
        private System.Windows.Forms.ComboBox cbStartPage;
        private System.Windows.Forms.GroupBox gbProjectSetting;
        private System.Windows.Forms.GroupBox gbLogoImage;
        private System.Windows.Forms.Button btnLogoImageCreate;
        private System.Windows.Forms.Button btnLogoImageRemove;
        private System.Windows.Forms.PictureBox picLogoImage;
        private System.Windows.Forms.TextBox txtLogoImageSize;
        private System.Windows.Forms.Label lblControlLevel;
        /// <summary>
        /// The designer sets the minimum and the initial value to 1. Load only assigns it when the
        /// stored level is non-zero.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudControlLevel;
        private System.Windows.Forms.Label lblControlLevelDESC;
        /// <summary>
        /// While checked, getControlLevel returns 0 whatever the spinner shows.
        /// </summary>
        private System.Windows.Forms.CheckBox chkNoControl;
        private System.Windows.Forms.GroupBox gbControlSetting;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor Destructor
        public ProjectConfigurationForm()
        {
            InitializeComponent();
        }

        #endregion
        /// <summary>
        /// Load overwrites txtRoot when a project is open. A value set here before the dialog is
        /// shown survives only when no project is open, because Load returns early in that case.
        /// </summary>
        public void setRootPath(string path)
        {
            txtRoot.Text = path;
        }

        public string getRootPath()
        {
            return txtRoot.Text;
        }

        /// <summary>
        /// Returns "" when nothing is selected, e.g. when the folder holds no .PGL files or the
        /// saved start page is not in the list.
        /// </summary>
        public string getStartPage()
        {
            object objSelect = cbStartPage.SelectedItem;

            if (objSelect != null)
                return objSelect.ToString();
            return "";
        }

        /// <summary>
        /// 0 means no access level. nudControlLevel has a minimum of 1, so 0 never comes from the
        /// spinner.
        /// </summary>
        public int getControlLevel()
        {
            if (chkNoControl.Checked)
                return 0;
            else
                return (int)nudControlLevel.Value;
        }

        private void ProjectConfigurationForm_Load(object sender, EventArgs e)
        {
            // The same singleton is queried again in InsertItem and the logo handlers, so each
            // reads the project as it is at that moment.
            NSSharedEdit.ModuleProject projectMng = NSSharedEdit.ModuleProject.getInstance();

            string projectPath = (string)projectMng.moduleCommand(0, null);
            string projectName = (string)projectMng.moduleCommand(1, null);
            string startPage = (string)projectMng.moduleCommand(2, null);

            // Without an open project the dialog closes at once as Cancel.
            if (projectPath == null || projectPath == "" ||
                projectName == null || projectName == "")
            {
                MessageBox.Show(ProjectMain.resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
                this.DialogResult = DialogResult.Cancel;
                return;
            }

            // Path and name are joined with no separator, so projectPath must already end with
            // one.
            txtRoot.Text = String.Format("{0}{1}", projectPath, projectName);
            // Unboxing to int throws if the result is null or not a boxed int. This happens only
            // after the project check above has passed.
            int controlLevel = (int)projectMng.moduleCommand(3, null);

            // Items must be loaded before Text is set. With DropDownList style, Text can only
            // select an existing item.
            InsertItem( this, null );
            cbStartPage.Text = startPage;

            // Setting Checked raises CheckedChanged only when the value actually changes, so
            // Enabled is also set directly in both branches.
            if (controlLevel != 0)
            {
                chkNoControl.Checked = false;
                nudControlLevel.Enabled = true;
                // Value throws if controlLevel is outside the spinner's range.
                nudControlLevel.Value = controlLevel;
            }
            else
            {
                chkNoControl.Checked = true;
                nudControlLevel.Enabled = false;
            }

            // E.g. path "D:\Projects\" and name "Demo" give
            // "D:\Projects\Demo\MAIN_PROJECT_LOGO.JPG".
            string srcFilePath = String.Format("{0}{1}\\{2}{3}", projectPath, projectName, m_strMainLogoName, m_strMainLogoExt);
            if (File.Exists(srcFilePath))
            {
                try
                {
                    // Reading the bytes first keeps the file unlocked, so it can still be deleted
                    // or overwritten later.
                    byte[] bufferImageFile = File.ReadAllBytes(srcFilePath);
                    MemoryStream outStream = new MemoryStream(bufferImageFile);
                    Image image = Image.FromStream(outStream);
                    // The thumbnail is a separate bitmap, so the source image and stream can be
                    // disposed right after.
                    picLogoImage.Image = image.GetThumbnailImage(picLogoImage.Width, picLogoImage.Height, null, IntPtr.Zero);
                    image.Dispose();
                    outStream.Dispose();
                }
                catch (Exception)
                {
                    MessageBox.Show(ProjectMain.resourceManager.GetString("MSG_INVALID_IMG_FILE_FORMAT"));

                    if (File.Exists(srcFilePath))
                    {
                        // A logo file that cannot be decoded is removed, so the error does not
                        // repeat on every load.
                        File.Delete(srcFilePath);
                    }
                }
            }
        }

        /// <summary>
        /// Also the DropDown handler, so the list is rebuilt each time it opens and picks up page
        /// files added since.
        /// </summary>
        private void InsertItem(object sender, System.EventArgs e)
        {
            // Called from Load with the form as sender and from the DropDown event. It ignores
            // both arguments.
            NSSharedEdit.ModuleProject projectMng = NSSharedEdit.ModuleProject.getInstance();

            string projectPath = (string)projectMng.moduleCommand(0, null);
            string projectName = (string)projectMng.moduleCommand(1, null);

            // The trailing "\." names the project folder itself.
            string strPath = String.Format("{0}{1}\\.", projectPath, projectName);

            // Clearing also drops the current selection, so every time the list opens nothing is
            // selected until the user picks again. With no project open the list ends up empty.
            cbStartPage.Items.Clear();

            // When the path or name is empty, the list stays empty and no message is shown.
            if (projectPath.Length > 0 && projectName.Length > 0)
            {
                if (Directory.Exists(strPath))
                {
                    // Top-level files only, with no recursion into subfolders.
                    string[] startFileIterator = Directory.GetFiles(strPath);

                    foreach (string startFileName in startFileIterator)
                    {
                        string ext = Path.GetExtension(startFileName);
                        // Only .PGL files count as pages. Names are shown upper-cased and without
                        // extension.
                        if (ext.ToUpper() == ".PGL")
                        {
                            string strName = Path.GetFileNameWithoutExtension(startFileName);
                            // E.g. "main.pgl" is listed as "MAIN". Load's cbStartPage.Text
                            // assignment then matches against these upper-cased names.
                            cbStartPage.Items.Add(strName.ToUpper());
                        }
                    }
                }
                else
                {
                    // Shown when the project folder named by path and name is missing. The list
                    // stays empty.
                    MessageBox.Show(ProjectMain.resourceManager.GetString("MSG_NO_EXISTED_DIR"));
                }
            }
        }

        private void btnDel_Click(object sender, System.EventArgs e)
        {
            txtRoot.Text = "";
        }

        /// <summary>
        /// Flow: pick a file, copy it into the project folder under the logo name with its own
        /// extension, and pass the copy to NSCommon.FileConvert.Any2Jpg. The preview is then built
        /// from the path that call returns.
        /// </summary>
        private void btnLogoImageCreate_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.DefaultExt = ".jpg;.jpeg;.bmp;.gif;.png";

            // The trailing "|" joins this entry to the per-type entries appended next. Filter
            // strings alternate description and pattern.
            const string imageFilter = "All Images(*.jpg;*.jpeg;*.bmp;*.gif;*.png;)|*.jpg;*.jpeg;*.bmp;*.gif;*.png|";
            string imageExtList = imageFilter;
            imageExtList += "JPEG Files(*.jpg;*.jpeg)|*.jpg;*.jpeg|BMP Files(*.bmp)|*.bmp|GIF Files(*.gif)|*.gif|PNG Files(*.png)|*.png";

            dlg.Filter = imageExtList;

            // Cancelling the file dialog leaves the current preview and all files unchanged.
            if (DialogResult.OK == dlg.ShowDialog())
            {
                // Cleared first so the preview stays empty if the copy or conversion fails.
                picLogoImage.Image = null;

                NSSharedEdit.ModuleProject projectMng = NSSharedEdit.ModuleProject.getInstance();

                string projectPath = (string)projectMng.moduleCommand(0, null);
                string projectName = (string)projectMng.moduleCommand(1, null);

                // No trailing separator here, unlike the Load path, so the next format inserts the
                // backslash itself. E.g. "D:\Projects\Demo\MAIN_PROJECT_LOGO.png".
                string basePath = String.Format("{0}{1}", projectPath, projectName);

                string srcFile = dlg.FileName;
                FileInfo file = new FileInfo(srcFile);

                string srcExt = Path.GetExtension(srcFile);

                // The copy keeps the source extension, e.g. "MAIN_PROJECT_LOGO.png". Conversion to
                // the stored form happens next.
                string srcFileNameSave = m_strMainLogoName + srcExt;
                string srcFilePathSave = String.Format("{0}\\{1}", basePath, srcFileNameSave);

                // A failed copy is silently ignored, and conversion is still attempted on whatever
                // file already sits at srcFilePathSave.
                try
                {
                    // Overwrites any earlier copy with the same extension.
                    file.CopyTo(srcFilePathSave, true);
                }
                catch (Exception)
                {
                }

                // Only the returned path is checked. If no file exists there, the preview stays
                // empty and no message is shown.
                string outfile = NSCommon.FileConvert.Any2Jpg(srcFilePathSave);
                if (File.Exists(outfile))
                {
                    try
                    {
                        byte[] bufferImageFile = File.ReadAllBytes(outfile);
                        MemoryStream outStream = new MemoryStream(bufferImageFile);
                        Image image = Image.FromStream(outStream);
                        picLogoImage.Image = image.GetThumbnailImage(picLogoImage.Width, picLogoImage.Height, null, IntPtr.Zero);
                        image.Dispose();
                        outStream.Dispose();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(ProjectMain.resourceManager.GetString("MSG_INVALID_IMG_FILE_FORMAT"));

                        // Only the converted output is deleted here. The copy made above is not
                        // touched in this handler.
                        if (File.Exists(outfile))
                        {
                            File.Delete(outfile);
                        }
                    }
                }
            }
        }

        private void btnLogoImageRemove_Click(object sender, System.EventArgs e)
        {
            NSSharedEdit.ModuleProject projectMng = NSSharedEdit.ModuleProject.getInstance();

            string projectPath = (string)projectMng.moduleCommand(0, null);
            string projectName = (string)projectMng.moduleCommand(1, null);

            if (projectPath == null || projectPath == "" ||
                projectName == null || projectName == "")
            {
                // Without an open project the button does nothing and shows no message.
                return;
            }

            // Only the .JPG logo is removed. The preview is cleared only when that file existed.
            string targetFilePath = String.Format("{0}{1}\\{2}{3}", projectPath, projectName, m_strMainLogoName, m_strMainLogoExt);
            if (File.Exists(targetFilePath))
            {
                File.Delete(targetFilePath);
                picLogoImage.Image = null;
            }
        }

        /// <summary>
        /// Same ESC handling as in SelectProjectFolder. Cancel closes the dialog, and the getters
        /// are not consulted by anything in this class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                int nKey = msg.WParam.ToInt32();
                switch (nKey)
                {
                    case 27:	// ESC key
                        this.DialogResult = DialogResult.Cancel;
                        break;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch (Exception)
            {
                // Do nothing
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The spinner is usable only while "no control" is unchecked.
        /// </summary>
        private void chkNoControl_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!chkNoControl.Checked)
                nudControlLevel.Enabled = true;
            else
                nudControlLevel.Enabled = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NSProjectEdit.ProjectConfigurationForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblRoot = new System.Windows.Forms.Label();
            this.txtRoot = new System.Windows.Forms.TextBox();
            this.lblStartPage = new System.Windows.Forms.Label();
            this.cbStartPage = new System.Windows.Forms.ComboBox();
            this.gbProjectSetting = new System.Windows.Forms.GroupBox();
            this.nudControlLevel = new System.Windows.Forms.NumericUpDown();
            this.lblControlLevelDESC = new System.Windows.Forms.Label();
            this.lblControlLevel = new System.Windows.Forms.Label();
            this.gbLogoImage = new System.Windows.Forms.GroupBox();
            this.txtLogoImageSize = new System.Windows.Forms.TextBox();
            this.picLogoImage = new System.Windows.Forms.PictureBox();
            this.btnLogoImageRemove = new System.Windows.Forms.Button();
            this.btnLogoImageCreate = new System.Windows.Forms.Button();
            this.chkNoControl = new System.Windows.Forms.CheckBox();
            this.gbControlSetting = new System.Windows.Forms.GroupBox();
            this.gbProjectSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudControlLevel)).BeginInit();
            this.gbLogoImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoImage)).BeginInit();
            this.gbControlSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblRoot
            // 
            this.lblRoot.AccessibleDescription = null;
            this.lblRoot.AccessibleName = null;
            resources.ApplyResources(this.lblRoot, "lblRoot");
            this.lblRoot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblRoot.Font = null;
            this.lblRoot.Name = "lblRoot";
            // 
            // txtRoot
            // 
            this.txtRoot.AccessibleDescription = null;
            this.txtRoot.AccessibleName = null;
            resources.ApplyResources(this.txtRoot, "txtRoot");
            this.txtRoot.BackgroundImage = null;
            this.txtRoot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRoot.Font = null;
            this.txtRoot.Name = "txtRoot";
            // 
            // lblStartPage
            // 
            this.lblStartPage.AccessibleDescription = null;
            this.lblStartPage.AccessibleName = null;
            resources.ApplyResources(this.lblStartPage, "lblStartPage");
            this.lblStartPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblStartPage.Font = null;
            this.lblStartPage.Name = "lblStartPage";
            // 
            // cbStartPage
            // 
            this.cbStartPage.AccessibleDescription = null;
            this.cbStartPage.AccessibleName = null;
            resources.ApplyResources(this.cbStartPage, "cbStartPage");
            this.cbStartPage.BackgroundImage = null;
            this.cbStartPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStartPage.Font = null;
            this.cbStartPage.FormattingEnabled = true;
            this.cbStartPage.Name = "cbStartPage";
            this.cbStartPage.DropDown += new System.EventHandler(this.InsertItem);
            // 
            // gbProjectSetting
            // 
            this.gbProjectSetting.AccessibleDescription = null;
            this.gbProjectSetting.AccessibleName = null;
            resources.ApplyResources(this.gbProjectSetting, "gbProjectSetting");
            this.gbProjectSetting.BackgroundImage = null;
            this.gbProjectSetting.Controls.Add(this.cbStartPage);
            this.gbProjectSetting.Controls.Add(this.lblStartPage);
            this.gbProjectSetting.Controls.Add(this.txtRoot);
            this.gbProjectSetting.Controls.Add(this.lblRoot);
            this.gbProjectSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbProjectSetting.Font = null;
            this.gbProjectSetting.Name = "gbProjectSetting";
            this.gbProjectSetting.TabStop = false;
            // 
            // nudControlLevel
            // 
            this.nudControlLevel.AccessibleDescription = null;
            this.nudControlLevel.AccessibleName = null;
            resources.ApplyResources(this.nudControlLevel, "nudControlLevel");
            this.nudControlLevel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.nudControlLevel.Font = null;
            this.nudControlLevel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudControlLevel.Name = "nudControlLevel";
            this.nudControlLevel.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblControlLevelDESC
            // 
            this.lblControlLevelDESC.AccessibleDescription = null;
            this.lblControlLevelDESC.AccessibleName = null;
            resources.ApplyResources(this.lblControlLevelDESC, "lblControlLevelDESC");
            this.lblControlLevelDESC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblControlLevelDESC.Font = null;
            this.lblControlLevelDESC.Name = "lblControlLevelDESC";
            // 
            // lblControlLevel
            // 
            this.lblControlLevel.AccessibleDescription = null;
            this.lblControlLevel.AccessibleName = null;
            resources.ApplyResources(this.lblControlLevel, "lblControlLevel");
            this.lblControlLevel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblControlLevel.Font = null;
            this.lblControlLevel.Name = "lblControlLevel";
            // 
            // gbLogoImage
            // 
            this.gbLogoImage.AccessibleDescription = null;
            this.gbLogoImage.AccessibleName = null;
            resources.ApplyResources(this.gbLogoImage, "gbLogoImage");
            this.gbLogoImage.BackgroundImage = null;
            this.gbLogoImage.Controls.Add(this.txtLogoImageSize);
            this.gbLogoImage.Controls.Add(this.picLogoImage);
            this.gbLogoImage.Controls.Add(this.btnLogoImageRemove);
            this.gbLogoImage.Controls.Add(this.btnLogoImageCreate);
            this.gbLogoImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbLogoImage.Font = null;
            this.gbLogoImage.Name = "gbLogoImage";
            this.gbLogoImage.TabStop = false;
            // 
            // txtLogoImageSize
            // 
            this.txtLogoImageSize.AccessibleDescription = null;
            this.txtLogoImageSize.AccessibleName = null;
            resources.ApplyResources(this.txtLogoImageSize, "txtLogoImageSize");
            this.txtLogoImageSize.BackColor = System.Drawing.Color.White;
            this.txtLogoImageSize.BackgroundImage = null;
            this.txtLogoImageSize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLogoImageSize.Font = null;
            this.txtLogoImageSize.Name = "txtLogoImageSize";
            this.txtLogoImageSize.ReadOnly = true;
            // 
            // picLogoImage
            // 
            this.picLogoImage.AccessibleDescription = null;
            this.picLogoImage.AccessibleName = null;
            resources.ApplyResources(this.picLogoImage, "picLogoImage");
            this.picLogoImage.BackgroundImage = null;
            this.picLogoImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLogoImage.Font = null;
            this.picLogoImage.ImageLocation = null;
            this.picLogoImage.Name = "picLogoImage";
            this.picLogoImage.TabStop = false;
            // 
            // btnLogoImageRemove
            // 
            this.btnLogoImageRemove.AccessibleDescription = null;
            this.btnLogoImageRemove.AccessibleName = null;
            resources.ApplyResources(this.btnLogoImageRemove, "btnLogoImageRemove");
            this.btnLogoImageRemove.BackgroundImage = null;
            this.btnLogoImageRemove.Font = null;
            this.btnLogoImageRemove.Name = "btnLogoImageRemove";
            this.btnLogoImageRemove.UseVisualStyleBackColor = true;
            this.btnLogoImageRemove.Click += new System.EventHandler(this.btnLogoImageRemove_Click);
            // 
            // btnLogoImageCreate
            // 
            this.btnLogoImageCreate.AccessibleDescription = null;
            this.btnLogoImageCreate.AccessibleName = null;
            resources.ApplyResources(this.btnLogoImageCreate, "btnLogoImageCreate");
            this.btnLogoImageCreate.BackgroundImage = null;
            this.btnLogoImageCreate.Font = null;
            this.btnLogoImageCreate.Name = "btnLogoImageCreate";
            this.btnLogoImageCreate.UseVisualStyleBackColor = true;
            this.btnLogoImageCreate.Click += new System.EventHandler(this.btnLogoImageCreate_Click);
            // 
            // chkNoControl
            // 
            this.chkNoControl.AccessibleDescription = null;
            this.chkNoControl.AccessibleName = null;
            resources.ApplyResources(this.chkNoControl, "chkNoControl");
            this.chkNoControl.BackgroundImage = null;
            this.chkNoControl.Font = null;
            this.chkNoControl.Name = "chkNoControl";
            this.chkNoControl.UseVisualStyleBackColor = true;
            this.chkNoControl.CheckedChanged += new System.EventHandler(this.chkNoControl_CheckedChanged);
            // 
            // gbControlSetting
            // 
            this.gbControlSetting.AccessibleDescription = null;
            this.gbControlSetting.AccessibleName = null;
            resources.ApplyResources(this.gbControlSetting, "gbControlSetting");
            this.gbControlSetting.BackgroundImage = null;
            this.gbControlSetting.Controls.Add(this.chkNoControl);
            this.gbControlSetting.Controls.Add(this.lblControlLevel);
            this.gbControlSetting.Controls.Add(this.nudControlLevel);
            this.gbControlSetting.Controls.Add(this.lblControlLevelDESC);
            this.gbControlSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbControlSetting.Font = null;
            this.gbControlSetting.Name = "gbControlSetting";
            this.gbControlSetting.TabStop = false;
            // 
            // ProjectConfigurationForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = null;
            this.Controls.Add(this.gbControlSetting);
            this.Controls.Add(this.gbLogoImage);
            this.Controls.Add(this.gbProjectSetting);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ProjectConfigurationForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.ProjectConfigurationForm_Load);
            this.gbProjectSetting.ResumeLayout(false);
            this.gbProjectSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudControlLevel)).EndInit();
            this.gbLogoImage.ResumeLayout(false);
            this.gbLogoImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogoImage)).EndInit();
            this.gbControlSetting.ResumeLayout(false);
            this.gbControlSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
