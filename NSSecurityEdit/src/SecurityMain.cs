/*
 * Keeps a project's user logins in a static sorted list and moves them between that list and an
 * encrypted XML file in the project's DATA folder. Loading a project and running
 * search-and-replace both go through readFile. It decrypts the file to a timestamped temp file,
 * parses the LOGIN elements into LoginInfo entries keyed by login ID, and deletes the temp file.
 * Saving goes through modifySecurityFile, which writes the list as XML to a temp file and encrypts
 * it over the .sml file. initModule must run first so that the "Security" key both paths read from
 * FileSecurity.fileKeys exists.
 */
using System;
using System.Collections;
using System.Xml.XPath;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;
using System.Resources;

using NSSharedEdit;
using NSCommon;

namespace NSSecurityEdit
{
    /// <summary>
    /// All state is static, so every instance of this module shares one login list and one saved
    /// flag.
    /// </summary>
    public class SecurityMain : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
    {
        public static ResourceManager resourceManager = new ResourceManager("NSSecurityEdit.ResourceMain", Assembly.GetExecutingAssembly());
        private static int m_version = 2;
        /// <summary>
        /// Keyed by login ID, so entries stay sorted by ID and are written in that order. readFile
        /// clears and refills it, while showSecurityCfgForm swaps in a new instance.
        /// </summary>
        private static SortedList m_LoginList = new SortedList();
        private static bool isSaved = false;

        private const string FILE_NAME_SECURITY = "*Configuration*";
        private const string PARENT_ID = "ID";
        private const string PARENT_STARTPAGE = "StartPage";

        /// <summary>
        /// Returns the current instance. After the configuration dialog is accepted the field
        /// points to a new list, so a reference taken earlier no longer reflects the logins that
        /// get saved.
        /// </summary>
        public static SortedList LoginList
        {
            get { return m_LoginList; }
        }

        public static bool Saved
        {
            get { return isSaved; }
            set { isSaved = value; }
        }

        // 인증파일을 읽는다
        private object readFile(object searchPara)
        {
            ArrayList result = new ArrayList();

            // 솔루션 ,프로젝트정보 획득
            ModuleProject manager = ModuleProject.getInstance();
            string strSolution = (string)manager.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string strProject = (string)manager.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            // The root path is joined without a separator, so it must end with one: root "Sol\"
            // and project "P" give "Sol\P\DATA\P.sml".
            string fileName = string.Format(@"{0}{1}\DATA\{1}.sml", strSolution, strProject); //인증 파일경로
            // The millisecond timestamp gives a 17-digit name, so separate reads and writes rarely
            // reuse a temp file.
            string fileNameTmp = string.Format(@"{0}{1}\DATA\{2}.tmp", strSolution, strProject, DateTime.Now.ToString("yyyyMMddHHmmssfff"));  //임시파일경로

            try
            {
                // Cleared first so that a failed or partial read never leaves logins from a
                // previously loaded project.
                m_LoginList.Clear();

                if (!File.Exists(fileName))
                {
                    // The list was just cleared, so a new project gets a file holding only an
                    // empty SECHEADER with its version attribute.
                    modifySecurityFile();
                }

                FileSecurity.decryptFile(fileName, fileNameTmp, (string)FileSecurity.fileKeys["Security"]);
                // Xml Parsing
                XPathDocument xpd = new XPathDocument(fileNameTmp);
                XPathNavigator nav = xpd.CreateNavigator();
                XPathNodeIterator xpi = nav.Select("/SECHEADER");

                // Exactly one SECHEADER root is required; otherwise the list stays empty. The
                // message appears only for a project load, since search-and-replace passes a
                // non-null parameter.
                if (xpi.Count != 1)
                {
                    if (searchPara == null)
                        MessageBox.Show(resourceManager.GetString("MSG_INVALID_FILE_FORMAT"));
                }
                else
                {
                    xpi.MoveNext();

                    string version = xpi.Current.GetAttribute("version", "");
                    int val = -1;

                    if (version == null || !int.TryParse(version, out val))
                    {
                        val = 2;
                    }

                    bool matched = false;
                    XPathNodeIterator xpiChild = nav.Select("/SECHEADER/LOGIN");

                    while (xpiChild.MoveNext())
                    {
                        XPathNavigator child = xpiChild.Current;
                        string strID = child.GetAttribute("login_id", "");
                        string strPwd = child.GetAttribute("login_pwd", "");
                        string strLevel = child.GetAttribute("login_level", "");
                        string strWelrozaX = child.GetAttribute("login_cimonx", "");
                        string strUserID = child.GetAttribute("user_id", "");
                        string strStartPage = child.GetAttribute("startpage", "");

                        // Entries lacking an ID or a password are skipped. GetAttribute returns an
                        // empty string for a missing attribute, so an older file without startpage
                        // still loads, with an empty start page.
                        if ((strID != null) && (strID.Length > 0) && 
                            (strPwd != null) && (strPwd.Length > 0)) //complicatedpassword 미만의 버전파일에서는 strStartPage null
                        {
                            // search & replace 옵션인가?
                            if (searchPara != null)
                            {
                                SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;
                                // A non-null return marks a hit on the login ID. A result row is
                                // recorded with the new value as Ref, and the returned string
                                // becomes the ID stored in the list and used as its key.
                                string restored = SharedEdit.SearchAndReplace(strID, info);

                                // 결과리스트인가 여부 체크
                                if (restored != null)
                                {
                                    // 치환인가?
                                    if (info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
                                        matched = true;

                                    SEARCH_AND_REPLACE_RESULT sarr;
                                    sarr.Module = (int)MODULES.Security;
                                    sarr.FileName = FILE_NAME_SECURITY;
                                    sarr.Ref = restored;
                                    sarr.Location = PARENT_ID;
                                    sarr.SearchedStr = strID;
                                    result.Add(sarr);

                                    strID = restored;
                                }
                                // The start page is checked the same way. Its result row uses the
                                // possibly already replaced ID as Ref, so both rows for one login
                                // point at the same key.
                                restored = SharedEdit.SearchAndReplace(strStartPage, info);
                                if (restored != null)
                                {
                                    if (info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
                                        matched = true;

                                    SEARCH_AND_REPLACE_RESULT sarr;
                                    sarr.Module = (int)MODULES.Security;
                                    sarr.FileName = FILE_NAME_SECURITY;
                                    sarr.Ref = strID;
                                    sarr.Location = PARENT_STARTPAGE;
                                    sarr.SearchedStr = strStartPage;
                                    result.Add(sarr);

                                    strStartPage = restored;
                                }
                            }

                            LoginInfo login = new LoginInfo();
                            login.LoginID = strID;
                            login.LoginPwd = strPwd;
                            login.UserStartPage = strStartPage;
                            int level = 100;
                            // TryParse sets level to 0 on failure, so the reset is needed: "abc"
                            // or an empty attribute ends as 100, not 0.
                            if (!int.TryParse(strLevel, out level)) level = 100;
                            login.Level = level;
                            // Only the exact value "1" turns the flag on; "0", empty or any other
                            // text leaves it off, matching the "1"/"0" that modifySecurityFile
                            // writes.
                            bool autoLogin = (strWelrozaX != null && strWelrozaX == "1") ? true : false;
                            login.AutoLoginToWelrozaX = autoLogin;
                            int userID = -1;
                            // The result is ignored, and a failed parse sets userID to 0, so a
                            // missing user_id yields 0 rather than -1.
                            int.TryParse(strUserID, out userID);
                            login.UserNumberID = userID;

                            // A duplicate login_id makes SortedList.Add throw ArgumentException,
                            // which the SystemException handler catches, leaving only the logins
                            // read before it.
                            m_LoginList.Add(login.LoginID, login);                                        
                        }
                    }

                    // After a Replace the list already holds the replaced values, so rewriting the
                    // file persists them. The result rows are returned for both search and
                    // replace.
                    if (matched)
                        modifySecurityFile();
                }
            }
            catch (SystemException)
            {
                if (searchPara == null)
                    MessageBox.Show(resourceManager.GetString("MSG_READING_ERROR") + "(" + EXCEPTION_CODE.InitSecurity + ")");

            }
            finally
            {
                if (File.Exists(fileNameTmp))
                {
                    File.Delete(fileNameTmp);
                }
            }

            return result;
        }

        // 관리자를 위한 메뉴
        // Project Configuration => Security 를 선택시 사용자 관리 메뉴가 출연하도록
        private object confSecurity(object searchedItem)
        {

            // The file is rewritten only when the dialog was accepted. The confirmation appears
            // only if modifySecurityFile found a project name.
            if (showSecurityCfgForm(searchedItem) == true)
            {
                if (modifySecurityFile() == true)
                {
                    MessageBox.Show(resourceManager.GetString("MSG_MODIFY_SECURITY"));
                }
            }

            return null;
        }

        // 사용자 계정관리 Form
        private bool showSecurityCfgForm(object searchedItem)
        {
            SecurityConfigurationForm sForm = new SecurityConfigurationForm(searchedItem);
            if (sForm.ShowDialog() == DialogResult.OK)
            {
                // The dialog's list replaces the static field outright instead of being merged, so
                // logins removed in the dialog are absent from the next write.
                m_LoginList = sForm.GetLoginList();
                return true;
            }

            return false;
        }

        // 인증파일을 갱신,삽입한다
        private bool modifySecurityFile()
        {
            // 솔루션 ,프로젝트정보 획득
            ModuleProject manager = ModuleProject.getInstance();
            string strSolution = (string)manager.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string strProject = (string)manager.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            // Without a project name nothing is written and false is returned, which confSecurity
            // treats as no save.
            if (strProject != null && strProject.Length > 0)
            {
                Encoding encoding = Common.getEUCKREncoding();

                string securityFolderName = string.Format(@"{0}{1}\DATA\", strSolution, strProject); //인증 폴더경로
                string fileSecurityName = string.Format(@"{0}{1}.sml", securityFolderName, strProject); //인증 파일경로
                string fileNameTmp = string.Format(@"{0}{1}\DATA\{2}.tmp", strSolution, strProject, DateTime.Now.ToString("yyyyMMddHHmmssfff"));  //임시파일경로

                // Creating the DATA folder lets a brand-new project get its first file.
                if (!Directory.Exists(securityFolderName))
                {
                    Directory.CreateDirectory(securityFolderName);
                }

                // The plain XML goes to the temp file in the EUC-KR encoding from Common. The .sml
                // file is only touched by encryptFile after the writer is closed.
                XmlTextWriter xtw = new XmlTextWriter(fileNameTmp, encoding);
                xtw.Formatting = Formatting.Indented;

                xtw.WriteStartDocument();
                xtw.WriteStartElement("SECHEADER");  //-------------------------------------------------<SECHEADER>
                // The version written is always m_version (2); readFile falls back to 2 when this
                // attribute is missing or not a number.
                xtw.WriteAttributeString("version", getVersion().ToString());

                // With an empty list the file still gets a SECHEADER root, which readFile accepts
                // as a valid file with no logins.
                if (m_LoginList.Count > 0)
                {
                    foreach (object obj in m_LoginList.Values)
                    {
                        LoginInfo login = (LoginInfo)obj;
                        string strId = login.LoginID;
                        string strPwd = login.LoginPwd;
                        string strStartPage = login.UserStartPage;
                        int level = login.Level;
                        bool autoLogin = login.AutoLoginToWelrozaX;
                        int userID = login.UserNumberID;

                        xtw.WriteStartElement("LOGIN");  //-------------------------------------------<LOGIN>
                        xtw.WriteAttributeString("login_id", strId);
                        xtw.WriteAttributeString("login_pwd", strPwd);
                        xtw.WriteAttributeString("login_level", level.ToString());
                        // The flag is written as "1" or "0" under login_cimonx, the attribute
                        // readFile reads back for AutoLoginToWelrozaX.
                        xtw.WriteAttributeString("login_cimonx", autoLogin ? "1" : "0");
                        xtw.WriteAttributeString("user_id", userID.ToString());
                        xtw.WriteAttributeString("startpage", strStartPage);
                        xtw.WriteEndElement();           // </LOGIN> -------------------------------------
                    }
                }

                xtw.WriteEndElement(); // </SECHEADER> ---------------------------------------------
                xtw.WriteEndDocument();
                xtw.Close();

                FileSecurity.encryptFile(fileNameTmp, fileSecurityName, (string)FileSecurity.fileKeys["Security"]);

                // The plain-text temp copy is deleted once its encrypted form has been written.
                if (File.Exists(fileNameTmp))
                {
                    File.Delete(fileNameTmp);
                }

                return true;
            }

            return false;
        }

        // 상기 모듈이 지원하는 버전을 반환한다 (버전정보는 Root의 ATTRIBUTE가 정의)
        public int getVersion()
        {
            return m_version;
        }

        // 모듈 초기화 작업
        public void initModule()
        {
            // The guard keeps repeated initialisation from adding the key twice. Every encrypt and
            // decrypt call in this class looks it up under "Security".
            if (FileSecurity.fileKeys.Contains("Security") == false)
            {
                FileSecurity.fileKeys.Add("Security", "SMLFILES");
            }
        }

        // 모듈 마무리 작업
        public void releaseModule()
        {
        }

        // 언어 자원 갱신
        public void updateUI(object lang)
        {
        }

        // 프로젝트로부터 명령 받기
        public object moduleCommand(int code, object[] param)
        {
            // 프로젝트 유효성 체크
            ModuleProject manager = ModuleProject.getInstance();
            string strSolution = (string)manager.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string strProject = (string)manager.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            // Every command is refused with a message while no project is open, before the command
            // code is examined.
            if (strSolution == null || strSolution == "" || strProject == null || strProject == "")
            {
                MessageBox.Show(resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
                return null;
            }

            switch (code)
            {
                case (int)PARAM_CODE_SECURITY.ConfSecurity:
                    // param must hold at least one element; its first item is passed on to the
                    // dialog as the searched item.
                    return confSecurity(param[0]);
            }

            return null;
        }

        //-----------------------------------------------------------------
        //	Project Event
        //-----------------------------------------------------------------
        //	프로젝트가 로딩되었다.  
        public void notiProjectLoaded()
        {
            // Passing null marks a normal load, so format and read errors are reported with
            // message boxes.
            readFile(null);
        }

        //	프로젝트 파일이 저장되었다.
        public void notiSaved()
        {
            // Every project save rewrites the security file from the current list, whether or not
            // it changed.
            modifySecurityFile();
        }

        //-----------------------------------------------------------------
        //	Search And Replace Event
        //-----------------------------------------------------------------
        // 입력된 모듈별 STRING을 검색/치환한다.
        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            // Search and replace reuses the loader. The list is reloaded from disk, matching IDs
            // and start pages are reported, and on Replace the file is rewritten; errors stay
            // silent.
            return readFile(info);
        }

    }
}
