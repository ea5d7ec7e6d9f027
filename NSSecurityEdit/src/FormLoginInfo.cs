/*
 * Shows a dialog for adding or editing one login entry: ID, password typed twice, level,
 * auto-login flag and start page. Passing an existing LoginInfo to the public constructor puts the
 * form in edit mode, in which Load fills the fields and locks the ID box. btnOK_Click checks the
 * input against SecurityMain.LoginList and sets DialogResult.OK only when every check passes; the
 * caller then reads the public properties. The start-page list is rebuilt from the project's .pgl
 * files at load and each time the list drops down.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using NSCommon;
using NSSharedEdit;

namespace NSSecurityEdit
{
    public partial class FormLoginInfo : Form
    {
        /// <summary>
        /// Null in add mode until btnUser_Click creates one; after Load only its UserNumberID is
        /// read, so a non-null value does not by itself mean edit mode.
        /// </summary>
        private LoginInfo tempInfo = null;      // 在修改模式時，用來暫存登入資訊變數

        #region Public Method
        private FormLoginInfo()
        {
            InitializeComponent();
        }

        /// <summary>在修改模式時，利用此建構子將原資料帶入</summary>
        public FormLoginInfo(LoginInfo loginInfo): this()
        {
            tempInfo = loginInfo;       // 將原有輸入資料暫存
        }
        #endregion

        #region Public Property
        /// <summary>
        /// 取得登入者編號。
        /// </summary>
        public string LoginID
        {
            // Trimmed and upper-cased so it matches the key form used by the duplicate check in
            // btnOK_Click.
            get { return this.txtLoginID.Text.Trim().ToUpper(); }
        }

        /// <summary>
        /// 取得登入者密碼。
        /// </summary>
        public string LoginPwd
        {
            get { return this.txtPwd1.Text.Trim(); }
        }

        /// <summary>
        /// 取得登入者權限。
        /// </summary>
        public int Level
        {
            // The designer sets Minimum to 1, so this is at least 1.
            get { return (int)this.nudLevel.Value; }
        }
        
        /// <summary>
        /// 取得是否自動登入 WelrozaX 系統。
        /// </summary>
        public bool AutoLoginToWelrozaX
        {
            get { return this.chkLoginWelrozaX.Checked; }
        }


        /// <summary>
        /// 取得使用者工號編號。
        /// </summary>
        public int UserNumberID
        {
            get
            {
                if (tempInfo != null)
                    return tempInfo.UserNumberID;
                // -1 is the same "no user number" value that btnUser_Click sends and receives.
                return -1;      // 沒有工號編號
            }
        }

        /// <summary>
        /// 取得使用者起始頁。
        /// </summary>
        public string UserStartPage
        {
            // Index 0 is the ITEM_DEFAULT_PAGE entry, stored as no start page.
            get { return this.cbUserStartPage.SelectedIndex == 0 ? "" : this.cbUserStartPage.Text; }
        }
        #endregion

        #region Private Method

        #region Window Event
        private void FormLoginInfo_Load(object sender, EventArgs e)
        {
            // The resource text is a format string whose {0} is filled with the program name.
            string autoLogin = string.Format(SecurityMain.resourceManager.GetString("LABEL_AUTO_LOGIN")
                , Common.getProgramName());
            this.chkLoginWelrozaX.Text = autoLogin;

            // The list must be filled before the saved start page is selected below, because a
            // DropDownList box can only select a name that is already among its items.
            InsertItem(this, null);         // 插入專案中的 pgl 檔
            
            if (tempInfo != null)           // 載入資料
            {
                this.txtLoginID.Text = tempInfo.LoginID;     
                // The disabled ID box also tells btnOK_Click that this is edit mode, where the
                // duplicate-ID check is skipped.
                this.txtLoginID.Enabled = false;            // 修改模式時，登入者編號不得修改
                this.txtPwd1.Text = tempInfo.LoginPwd;
                this.nudLevel.Value = tempInfo.Level;
                this.chkLoginWelrozaX.Checked = tempInfo.AutoLoginToWelrozaX;
                string pgl = tempInfo.UserStartPage;
                if (pgl != null && pgl.Length > 0)
                {
                    this.cbUserStartPage.Text = pgl;
                }
                else
                {
                    // Index 0 is the default-page item, which UserStartPage returns as "".
                    this.cbUserStartPage.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// The form closes with OK only when every check passes. (btnOK carries no DialogResult:
        /// under Mono a DialogResult button closes the dialog even if the handler resets it.)
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            SortedList loginList = SecurityMain.LoginList;
         
            // 登入者編號不可空白
            if (this.txtLoginID.Text.Trim().Length == 0)
            {
                MessageBox.Show(SecurityMain.resourceManager.GetString("MSG_INPUT_LOGIN_ID"));
                // Setting None keeps the dialog open so the user can correct the input.
                this.DialogResult = DialogResult.None;      // 為了不關閉資料輸入視窗
                return;
            }

            // 新增時，登入者編號不可重複
            if (this.txtLoginID.Enabled && loginList.ContainsKey(this.LoginID))
            {
                MessageBox.Show(SecurityMain.resourceManager.GetString("MSG_EXISTED_LOGIN_ID"));
                this.DialogResult = DialogResult.None;      // 為了不關閉資料輸入視窗
                return;
            }

            // 密碼不可空白
            if (this.txtPwd1.Text.Trim().Length == 0 || this.txtPwd1.Text.Trim() != this.txtPwd2.Text.Trim())
            {
                // Both passwords are trimmed before comparing, so "abc " and "abc" count as equal,
                // and a password made only of spaces is rejected.
                MessageBox.Show(SecurityMain.resourceManager.GetString("MSG_MISMATCH_PWD"));
                this.DialogResult = DialogResult.None;      // 為了不關閉資料輸入視窗
                return;
            }

            // Note：將暫存資料丟給 SecurityMain 處理
            this.DialogResult = DialogResult.OK;
        }

        private void btnUser_Click(object sender, EventArgs e)
        {
            int userNumberID = -1;      // -1：無工號編號系統

            // 將 OldUserNumber 丟進去
            if (tempInfo != null)
                userNumberID = tempInfo.UserNumberID;

            // The current number is passed in as the starting choice; the boxed result is -1 when
            // no user was chosen.
            int userNumberOut = (int)(ModuleUser.getInstance().moduleCommand(
                (int)PARAM_CODE_USER.SelectOneUserInList, new object[] { userNumberID }));
            // A -1 result keeps tempInfo null in add mode, or sets an existing tempInfo's number
            // to -1.
            if (userNumberOut != -1)
            {
                // In edit mode this replaces the loaded record, which is harmless because Load has
                // already run and only UserNumberID is read from tempInfo afterwards.
                tempInfo = new LoginInfo();     // 因為還沒按下 OK 鈕，不確定使用者是否要輸入 LoginInfo 
                tempInfo.UserNumberID = userNumberOut;      // 回傳值放置到暫存變數中
            }
            else
            {
                // 修改模式
                if (tempInfo != null)
                    tempInfo.UserNumberID = userNumberOut;
            }
        }

        /// <summary>
        /// Also wired to the drop-down event, so the list is cleared and rebuilt, and any selection
        /// dropped, each time it opens.
        /// </summary>
        private void InsertItem(object sender, EventArgs e)
        {
            // 插入專案中的 pgl 檔。
            ModuleProject project = ModuleProject.getInstance();
            string baseFilePath = (string)project.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string projectName = (string)project.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);  
            // No separator is added between the two parts, so root "C:\Proj\" and name "Demo" give
            // "C:\Proj\Demo\.", meaning the Demo folder itself.
            string folder = String.Format("{0}{1}\\.", baseFilePath, projectName);
            this.cbUserStartPage.Items.Clear();
            this.cbUserStartPage.Items.Add(SecurityMain.resourceManager.GetString("ITEM_DEFAULT_PAGE"));
            
            // 開啟檔案
            if (baseFilePath.Length > 0 && projectName.Length > 0)
            {
                if (Directory.Exists(folder))
                {
                    string []files = Directory.GetFiles(folder);
                    foreach (string item in files)
                    {
                        // 只取得 pgl 檔
                        string extension = Path.GetExtension(item);
                        // The extension test ignores case, and the item is shown in upper case
                        // without its extension, so "main.pgl" appears as "MAIN".
                        if (extension.ToUpper() == ".PGL")
                        {
                            string fileName = Path.GetFileNameWithoutExtension(item);
                            this.cbUserStartPage.Items.Add(fileName.ToUpper());
                        }
                    }
                }
                else
                {
                    // Because this runs on every drop-down, a missing folder shows this message
                    // each time the list opens.
                    MessageBox.Show(SecurityMain.resourceManager.GetString("MSG_NO_EXISTED_DIR"));
                }
            }
        }
        #endregion

        #endregion

    }
}
