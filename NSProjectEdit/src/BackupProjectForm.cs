/*
 * Asks, before an older project is opened, whether to back it up first. The folder button fills
 * the read-only path box, and Backup-and-open closes the dialog with Yes only when that box is not
 * blank; otherwise it shows a message and stays open. Open closes with No and Cancel with Cancel.
 * readFile reads DestPath after a Yes and copies the project folder there.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace NSProjectEdit
{
    /// <summary>
    /// 기존 버전의 Project를 Open 하기 전에 Backup 하겠는지 물음.
    /// </summary>
    public partial class BackupProjectForm : Form
    {
        String strProjectName = null;

        /// <summary>
        /// Only reachable through the public constructor, so strProjectName is always set before
        /// the folder button can use it.
        /// </summary>
        private BackupProjectForm()
        {
            InitializeComponent();
        }

        public BackupProjectForm(String strProjectName) : this()
        {
            this.strProjectName = strProjectName;
        }

        public String DestPath
        {
            get { return txtPath.Text; }
        }


        private void btnFolder_Click(object sender, EventArgs e)
        {
            SelectProjectFolder frm = new SelectProjectFolder();
            if (DialogResult.OK == frm.ShowDialog())
            {
                String path = frm.SelectedPath + "\\";
                DateTime dt = DateTime.Now;
                // For selected folder "D:\Bak" and project "SHOP" this gives
                // "D:\Bak\MOBILE_BACKUP\<14-digit local timestamp>\SHOP", so each backup gets its
                // own folder.
                path = String.Format("{0}MOBILE_BACKUP\\{1}\\{2}", path, dt.ToString("yyyyMMddHHmmss"), strProjectName);

                txtPath.Text = path;
            }
        }


        private void btnBackupAndOpen_Click(object sender, EventArgs e)
        {
            String dest = txtPath.Text.Trim();
            if (dest.Length > 0)
            {
                this.DialogResult = DialogResult.Yes;
            }
            else
            {
                MessageBox.Show(ProjectMain.resourceManager.GetString("MSG_NO_INPUT_BACKUP_PATH")); 
            }
        }

    }
}
