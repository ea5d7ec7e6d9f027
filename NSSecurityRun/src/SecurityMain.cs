/*
 * Loads the login list from the project's encrypted security file and checks user logins against
 * it, optionally confirming them with a server. initModule registers the decryption key under
 * "Security" and then calls readFile, which decrypts the file to a temporary copy, validates its
 * header and version, and rebuilds the shared login list. moduleCommand routes the Login code to
 * login, which hashes the password, looks it up in that list and, when the entry or an empty list
 * calls for it, authenticates through ClientLoginRun over UDP or through the shared module object.
 * The list is static, so every instance reads and refills the same data.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Xml.XPath;
using NSCommon;
using NSSharedRun;

namespace NSSecurityRun
{
    public class SecurityMain : IModuleSharedRun
    {
        /// <summary>
        /// Shared with ClientLoginRun, which reads its warning text from here.
        /// </summary>
        static public System.Resources.ResourceManager	resourceManager = new System.Resources.ResourceManager("NSSecurityRun.ResourceMain", System.Reflection.Assembly.GetExecutingAssembly());

        /// <summary>
        /// Highest security file version this reader accepts; newer files are refused and older
        /// ones are read with a notification.
        /// </summary>
        static private int m_version = 2;
        /// <summary>
        /// Keyed by login ID; login only finds IDs stored in uppercase, because it uppercases the
        /// ID before the lookup.
        /// </summary>
        static private SortedList m_LoginList = new SortedList();
        
        //
        // IModuleSharedRun  멤버
        private bool readFile()
        {
            ModuleServer moduleServer = ModuleServer.getInstance();
            ModuleProject moduleProject = ModuleProject.getInstance();
            string projDir = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string projName = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
            // E.g. root "C:\P\" and project "Plant" give "C:\P\Plant\DATA\Plant.sml"; no separator
            // is inserted after the root, so the root must end with one.
            string smlFilePath = string.Format(@"{0}{1}\DATA\{1}.sml", projDir, projName);

            // The millisecond timestamp keeps the decrypted copy's name distinct between calls;
            // the finally block deletes it.
            string tempOutputPath = string.Format(@"{0}{1}\DATA\{2}.tmp", projDir, projName, 
                                                                           System.DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            bool bRtn = false;
            try
            {
                object[] cmdParams = null;

                // Check file exist
                if(!File.Exists(smlFilePath))
                {
                    cmdParams = new object[] { resourceManager.GetString("MSG_NO_EXIST_FILE"), 
                                               (int)MSGTYPE.Warming };
                    moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, cmdParams);
                    // A missing file counts as success: the list is neither cleared nor refilled,
                    // so entries from an earlier read remain.
                    bRtn = true;
                    return bRtn;
                }
                // The key is looked up under "Security", which initModule registers before calling
                // readFile.
                FileSecurity.decryptFile(smlFilePath, tempOutputPath, (string)FileSecurity.fileKeys["Security"]);

                XPathDocument xpathDoc = new XPathDocument(tempOutputPath);
                XPathNavigator xpathNav = xpathDoc.CreateNavigator();
                XPathNodeIterator headerIter = xpathNav.Select("/SECHEADER");
                // The document must have exactly one SECHEADER root; anything else is rejected as
                // a bad format.
                if (headerIter.Count != 1)
                {
                    cmdParams = new object[] { resourceManager.GetString("MSG_INVALID_FILE_FORMAT"),
                                               (int)MSGTYPE.Warming };
                    moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, cmdParams);
                    bRtn = false;
                    return bRtn;
                }
                headerIter.MoveNext();
                string verStr = headerIter.Current.GetAttribute("version", "");
                int keyVer = -1;
                // GetAttribute gives an empty string for a missing attribute, so a missing or
                // non-numeric version is treated as version 2, the current one.
                if (verStr == null || !int.TryParse(verStr, out keyVer))
                {
                    keyVer = 2;
                }
                if (keyVer > m_version)
                {
                    cmdParams = new object[] { resourceManager.GetString("MSG_READ_HIGH_VERSION"),
                                               (int)MSGTYPE.Warming };
                    moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, cmdParams);
                    bRtn = false;
                    return bRtn;
                }
                else if(keyVer < m_version)
                {
                    cmdParams = new object[] { resourceManager.GetString("MSG_READ_LOWER_VERSION"),
                                               (int)MSGTYPE.Notification };
                    moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, cmdParams);                    
                }

                XPathNodeIterator xpathNodeIterator = xpathNav.Select("/SECHEADER/LOGIN");

                // The list is cleared only after the header checks pass, so a rejected file leaves
                // the previous entries in place.
                m_LoginList.Clear();

                while (xpathNodeIterator.MoveNext())
                {
                    XPathNavigator xpathNavigator = xpathNodeIterator.Current;
                    string loginID = xpathNavigator.GetAttribute("login_id", "");
                    string loginPwd = xpathNavigator.GetAttribute("login_pwd", "");
                    string loginLvStr = xpathNavigator.GetAttribute("login_level", "");
                    string loginCimonx = xpathNavigator.GetAttribute("login_cimonx", "");
                    string userIDStr = xpathNavigator.GetAttribute("user_id", "");
                    string userStartPage = xpathNavigator.GetAttribute("startpage", "");

                    // Entries lacking either an ID or a password are skipped without a message.
                    if (loginID != null && loginID.Length > 0 && loginPwd != null && loginPwd.Length > 0)
                    {
                        LoginInfo loginInfo = new LoginInfo();
                        loginInfo.LoginID = loginID;
                        loginInfo.LoginPwd = loginPwd;
                        loginInfo.UserStartPage = userStartPage;

                        int loginLv = 100;
                        // A missing or non-numeric level defaults to 100.
                        if (!int.TryParse(loginLvStr, out loginLv)) loginLv = 100;
                        loginInfo.Level = loginLv;

                        // Only the exact value "1" turns on server confirmation for this entry.
                        bool autoLoginToWelrozaX = (loginCimonx != null && loginCimonx == "1") ? true : false;
                        loginInfo.AutoLoginToWelrozaX = autoLoginToWelrozaX;

                        int userID = -1;
                        // TryParse writes 0 on failure, so a missing or non-numeric user_id is
                        // stored as 0, not -1.
                        int.TryParse(userIDStr, out userID);
                        loginInfo.UserNumberID = userID;
                        // A repeated login ID makes Add throw; the catch below then reports a
                        // reading error and returns false with the list only partly filled.
                        m_LoginList.Add(loginInfo.LoginID, loginInfo);
                    }
                }

                bRtn = true;
            }
            catch (SystemException)
            {
                // Parse, file and duplicate-key errors are all reported as one reading error
                // tagged with the InitSecurity code.
                string errMsg = string.Format("{0}({1})", resourceManager.GetString("MSG_READING_ERROR"), EXCEPTION_CODE.InitSecurity);
                object[] cmdParams = new object[] { errMsg, (int)MSGTYPE.Warming };
                moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, cmdParams);
                bRtn = false;
            }
            finally
            {
                // The temporary decrypted copy is removed on every exit path, including the early
                // returns; a failed delete is ignored.
                try
                {
                    if (File.Exists(tempOutputPath))
                    {
                        File.Delete(tempOutputPath);
                    }
                }
                catch (SystemException)
                {
                }
            }
            
            return bRtn;
        }


        // login
        private int login(string strID, string strEncodedPwd, LoginInfo rtnLoginInfo)
        {
            // Returns the user level, or -1 when the login is refused, and fills rtnLoginInfo only
            // when the password matches a stored entry.
            int userLV = -1;

            bool autoLoginToWelrozaX = false;
            bool bFirstLogin = false;
            System.Text.Encoding encoding = Common.getEUCKREncoding();
            byte[] token = encoding.GetBytes(strEncodedPwd);
            int tokenLength = token.Length;
            // The typed password is hashed and compared as text with the stored value, so stored
            // passwords must be in this hashed form to match.
            byte[] tempPwd = Communication.hasingCode(token, tokenLength, encoding.GetBytes("PH_KEY"), 6);
            strID = strID.ToUpper();
            string pwdStr = encoding.GetString(tempPwd);

            // With no entries at all, the login is decided by the server alone: level 1 on
            // success, -1 otherwise.
            if (m_LoginList.Count == 0)
            {
                bFirstLogin = true;
                autoLoginToWelrozaX = true;
            }
            else if(m_LoginList.ContainsKey(strID))
            {
                LoginInfo loginInfo = (LoginInfo)m_LoginList[strID];
                autoLoginToWelrozaX = loginInfo.AutoLoginToWelrozaX;

                if (loginInfo.LoginPwd == pwdStr)
                {
                    userLV = loginInfo.Level;
                    rtnLoginInfo.LoginID = loginInfo.LoginID;
                    rtnLoginInfo.LoginPwd = loginInfo.LoginPwd;
                    rtnLoginInfo.Level = loginInfo.Level;
                    rtnLoginInfo.UserStartPage = loginInfo.UserStartPage;
                    rtnLoginInfo.UserNumberID = loginInfo.UserNumberID;
                    rtnLoginInfo.AutoLoginToWelrozaX = autoLoginToWelrozaX;
                }
                else
                {
                    // A wrong password refuses the login and skips server confirmation.
                    autoLoginToWelrozaX = false;
                    userLV = -1;
                }
            }

            // An ID missing from a non-empty list leaves both values at their defaults, so it is
            // refused without contacting a server; for a matched entry the server result only
            // decides whether a failure is logged, while the level from the file stands.
            if (autoLoginToWelrozaX == true)
            {
                bool bAuthLogin = false;
                ModuleNetwork moduleNetwork = ModuleNetwork.getInstance();

                int fepPortOffset = (int)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);
                bool bTryOpen = (bool)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetUseLogin, null);

                // The UDP path needs a configured port offset and the use-login setting; otherwise
                // the shared module object is used.
                if (fepPortOffset != -1 &&  bTryOpen != false)
                {
                    ClientLoginRun clientLoginRun = new ClientLoginRun();
                    // This path sends the password as received, while the other path sends the
                    // hashed text.
                    bAuthLogin = clientLoginRun.login(strID, strEncodedPwd);
                    if (bFirstLogin == true)
                        userLV = (bAuthLogin == true) ? 1 : -1;
                    // terminate releases the socket that ClientLoginRun.login leaves open.
                    clientLoginRun.terminate();
                    clientLoginRun = null;
                }
                else
                {
                    ModuleWelrozaX welrozaObject = SharedRun.getWelrozaObject();
                    // With no underlying object neither path runs, and the attempt counts as a
                    // failed confirmation.
                    if(welrozaObject.m_comObject != null)
                    {
                        bAuthLogin = welrozaObject.UserLogIn(strID, pwdStr);
                        if (bFirstLogin == true)
                            userLV = (bAuthLogin == true) ? 1 : -1;
                    }
                    
                }

                if (bAuthLogin == false)
                {
                    ModuleServer moduleServer = ModuleServer.getInstance();
                    // The message format takes the program name and the user ID as its two
                    // arguments.
                    string errMsg = string.Format(resourceManager.GetString("MSG_FAILD_LOGIN"), Common.getProgramName(), strID);

                    object[] cmdParams = new object[] { errMsg, (int)MSGTYPE.Alert };
                    moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, cmdParams);
                }
            }

            return userLV;
        }

        // 버전
        public int getVersion()
        {
            return m_version;
        }

        // 초기화
        public bool initModule()
        {
            // The key is added only once, so calling initModule again just rereads the file.
            if (!FileSecurity.fileKeys.Contains("Security"))
            {
                FileSecurity.fileKeys.Add("Security", "SMLFILES");
            }
            return readFile();
        }

        // 해제
        public void releaseModule()
        {
        }

        // 명령문 실행
        public object moduleCommand(int code, object[] param)
        {
            switch (code)
            {
                case (int)PARAM_CODE_SECURITY.Login:
                    {
                        // param must hold the ID, the password and a LoginInfo to fill, in that
                        // order; the level comes back boxed as an int.
                        int retLoginLV = login((string)param[0], (string)param[1], (LoginInfo)param[2]);
                        return retLoginLV;
                    }

                default: break;
            }
            // Any other code yields null.
            return null;
        }
    }
}
