/*
 * Holds the state of one open project: its root folder, upper-case project name, start page and
 * control level. It reads and writes the project's XML header file at <root><name>\<name>.pml. The
 * host drives it through numbered moduleCommand codes for get, set, new, configure and open, and
 * through searchAndReplace, which rereads the same header to search or replace the start page. On
 * open, the header version is compared with Common.getBinaryVersion: newer files are refused, and
 * older ones pass through BackupProjectForm and are then rewritten at the current version by
 * modifyProjectFile, which also saves configuration changes and replacements.
 */
using System;
using System.Text;
using System.Windows.Forms;

using System.IO;
using System.Resources;
using System.Reflection;
using NSSharedEdit;
using NSCommon;

using System.Xml;
using System.Xml.XPath;
using System.Collections;

namespace NSProjectEdit
{
    public class ProjectMain : IModuleSharedEdit, ISearchAndReplacable
    {
        /// <summary>
        /// Shared message lookup, also used by BackupProjectForm.
        /// </summary>
        public static ResourceManager resourceManager = new ResourceManager("NSProjectEdit.ResourceMain", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Module version reported by getVersion; the file format version written into headers
        /// comes from Common.getBinaryVersion instead.
        /// </summary>
        private static int m_version = 1;
        /// <summary>
        /// Concatenated directly with the project name when building paths, so it must end with a
        /// separator, e.g. "C:\P\" + "SHOP" gives "C:\P\SHOP".
        /// </summary>
        private string m_strRootProjectPath = "";
        private string m_strProjectName = "";
        private string m_strStartPage = "";
        private int m_nControlLevel = 1;
        private bool isSaved = true;

        public static int INDEX_COMPUTER = 0;
        public static int INDEX_DISK = 1;
        public static int INDEX_FOLDER = 2;

        private string getRootProjectPath()
        {
            return m_strRootProjectPath;
        }

        private string getProjectName()
        {
            return m_strProjectName;
        }

        private string getStartPage()
        {
            return m_strStartPage;
        }

        private int getControlLevel()
        {
            return m_nControlLevel;
        }

        /// <summary>
        /// A non-empty path is made absolute with Path.GetFullPath before it is stored. Returns
        /// null so moduleCommand can pass the result straight back.
        /// </summary>
        private object setRootProjectPath(string path)
        {
            if (path != null && path.Length > 0)
            {
                m_strRootProjectPath = Path.GetFullPath(path);
            }
            else
            {
                m_strProjectName = "";
            }

            return null;
        }

        private object setProjectName(string name)
        {
            m_strProjectName = name;
            return null;
        }

        /// <summary>
        /// The start page is always stored in upper case; a null name stays null.
        /// </summary>
        private object setStartPage(string name)
        {
            m_strStartPage = name;
            if(m_strStartPage != null) m_strStartPage = m_strStartPage.ToUpper();

            return null;
        }

        private void setControlLevel(int val)
        {
            m_nControlLevel = val ;
        }

        /// <summary>
        /// The module's state is updated only after both the dialog and the file creation succeed,
        /// so a cancelled or failed attempt leaves the current project untouched. The values travel
        /// by ref because createProjectFile may add a trailing backslash to the root, and that
        /// adjusted root is what gets stored.
        /// </summary>
        private bool newProject()
        {
            string strRootProjectPath = "";
            string strProjectName = "";

            if (showPrjNewForm(ref strRootProjectPath, ref strProjectName))
            {
                if (createProjectFile(ref strRootProjectPath, ref strProjectName))
                {
                    setRootProjectPath(strRootProjectPath);
                    setProjectName(strProjectName);

                    MessageBox.Show(resourceManager.GetString("MSG_COMPLETE_PROJECT"));
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// showPrjCfgForm stores the dialog's values in the fields, and modifyProjectFile then
        /// writes those fields to disk, so the order of the two calls matters. Always returns null.
        /// </summary>
        private object confProject()
        {
            if (showPrjCfgForm())
            {
                if (modifyProjectFile())
                {
                    MessageBox.Show(resourceManager.GetString("MSG_MODIFY_PROJECT"));
                }
            }

            return null;
        }


        /// <summary>
        /// Recursive copy of a folder tree: the files in each folder are copied first, then each
        /// subfolder, creating destination folders as needed. File.Copy does not overwrite, so an
        /// existing target file throws IOException. Because IOException is a SystemException, a
        /// failure during the copy ends in readFile's catch and is reported as a read error.
        /// </summary>
        private void backupProject(string sourcePath, string destPath)
        {
            if (Directory.Exists(destPath) == false) Directory.CreateDirectory(destPath);

            string[] files = Directory.GetFiles(sourcePath);
            string[] dirs = Directory.GetDirectories(sourcePath);

            foreach (string file in files)
            {
                string fname = Path.GetFileName(file);
                string dest = Path.Combine(destPath, fname);
                File.Copy(file, dest);
            }

            foreach (string dir in dirs)
            {
                string fname = Path.GetFileName(dir);
                string dest = Path.Combine(destPath, fname);
                backupProject(dir, dest);
            }
        }


        /// <summary>
        /// strPath는 전체 경로를 포함한 prj 파일 명
        /// </summary>
        private object readFile(string strRootDir, string strProjectName, object searchPara)
        {
            // Returns 0 on failure or refusal, 1 when a current-version header was read, and 2
            // when an older project was accepted and rewritten. When searchPara is given, message
            // boxes are suppressed and the ArrayList of results is returned instead, except on a
            // missing file or the return-2 path.
            string strPath;
            ArrayList lstResult = new ArrayList();
            int nRet = 1;

            // Root "C:\P\" and name "SHOP" give "C:\P\SHOP\SHOP.pml".
            strPath = string.Format("{0}{1}\\{1}.pml", strRootDir, strProjectName);

            if (File.Exists(strPath) == true)
            {
                bool bBackupAndOpenProject = false;

                try
                {
                    string sRootDir = Path.GetDirectoryName(strPath);

                    // 1. XML File의 Syntax 및 Project인지 확인한다.
                    XPathDocument doc;
                    // DTDs are refused and no resolver is set, so reading the header never
                    // processes a DTD or fetches external resources.
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(strPath, settings))
                    {
                        doc = new XPathDocument(reader);
                    }
                    XPathNavigator nav = doc.CreateNavigator();

                    // The root element must be exactly one PRJHEADER. A file rooted in PGHEADER
                    // gets its own message; anything else is reported as an invalid format.
                    XPathNodeIterator node = nav.Select("/PRJHEADER");
                    if (node.Count != 1)
                    {
                        XPathNodeIterator page = nav.Select("/PGHEADER");
                        if (page.Count == 1)
                        {
                            if (searchPara == null) MessageBox.Show(resourceManager.GetString("MSG_CANNOT_READ_PAGE"));
                        }
                        else
                        {
                            if(searchPara == null) MessageBox.Show(resourceManager.GetString("MSG_INVALID_FILE_FORMAT"));
                        }
                        nRet = 0;
                    }

                    if (nRet != 1)
                    {
                        if (searchPara == null) return nRet;
                        return lstResult;
                    }

                    // 2. Version Number가 Project의 Version Number가 일치하는지 확인한다.
                    node.MoveNext();
                    // GetAttribute returns an empty string when the attribute is missing, so
                    // TryParse fails and the revision branch below handles the file.
                    string strBObjVer = node.Current.GetAttribute("version", "");
                    int nBObjVer = -1;
                    if (strBObjVer != null && Int32.TryParse(strBObjVer, out nBObjVer))
                    {
                        int nVer = Common.getBinaryVersion();
                        // Example: with a binary version of 5, a header version of 6 is refused, 4
                        // triggers the backup prompt, and 5 opens directly.
                        if (nBObjVer > nVer)
                        {
                            if (searchPara == null)
                            {
                                string msg = String.Format("{0}({1}", resourceManager.GetString("MSG_READ_HIGH_VERSION"), NSSharedEdit.EXCEPTION_CODE.ReadPrjFile);
                                MessageBox.Show(msg);
                            }
                            nRet = 0;
                        }
                        else if( nBObjVer < nVer){

                            // Yes copies <root><name> to the chosen folder and then opens; No
                            // opens without a copy; Cancel or closing the dialog aborts with 0.
                            BackupProjectForm frm = new BackupProjectForm(strProjectName);
                            DialogResult res = frm.ShowDialog();
                            if (res == DialogResult.Yes)
                            {
                                backupProject(strRootDir + strProjectName, frm.DestPath);
                                bBackupAndOpenProject = true;
                            }
                            else if (res == DialogResult.No)
                            {
                                bBackupAndOpenProject = true;
                            }
                            else nRet = 0;
                        }
                    }
                    else
                    {
                        // A header with no numeric version but a numeric revision gets the same
                        // backup prompt as an older file. If neither is numeric, the
                        // SystemException thrown here is caught below and shown as a read error.
                        string strRevision = node.Current.GetAttribute("revision", "");
                        if (strRevision != null && Int32.TryParse(strRevision, out nBObjVer))
                        {
                            BackupProjectForm frm = new BackupProjectForm(strProjectName);
                            DialogResult res = frm.ShowDialog();
                            if (res == DialogResult.Yes)
                            {
                                backupProject(strRootDir + strProjectName, frm.DestPath);
                                bBackupAndOpenProject = true;
                            }
                            else if (res == DialogResult.No)
                            {
                                bBackupAndOpenProject = true;
                            }
                            else nRet = 0;
                        }
                        else throw new SystemException();
                    }

                    if (nRet != 1)
                    {
                        if (searchPara == null) return nRet;
                        return lstResult;
                    }

                    // 3. Version Number가 동일하면 다음 과정을 거쳐 값을 적용한다.
                    bool bBackup = false;
                    // The fields are set directly, not through setRootProjectPath, so the root is
                    // stored exactly as passed and is not made absolute.
                    m_strRootProjectPath = strRootDir;
                    m_strProjectName = strProjectName;

                    string strProjName = node.Current.GetAttribute("name", "");
                    string strStartPage = node.Current.GetAttribute("startpage", "");
                    // Only the startpage attribute is searched. A non-null return from
                    // SharedEdit.SearchAndReplace adds one result under the file name
                    // "*Configuration*" at location "START", and the returned text becomes the
                    // start page.
                    if (searchPara != null)
                    {
                        SEARCH_AND_REPLACE_INFO _info = (SEARCH_AND_REPLACE_INFO)searchPara;

                        string replaced = null;
                        string searchString = _info.FindString;
                        string replaceString = _info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace ? _info.ChangeString : null;
                        bool matchCase = _info.MatchCase;

                        replaced = SharedEdit.SearchAndReplace(strStartPage, _info);
                        if (replaced != null)
                        {
                            // A replace, unlike a find, marks the header for rewriting below so
                            // the change reaches disk.
                            if (_info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace) bBackup = true;

                            SEARCH_AND_REPLACE_RESULT res;

                            res.Module = (int)MODULES.Project;
                            res.FileName = "*Configuration*";
                            res.Ref = replaced;
                            res.Location = "START";
                            res.SearchedStr = strStartPage;

                            lstResult.Add(res);

                            strStartPage = replaced;
                        }
                    }


                    // setStartPage upper-cases the value, so a replaced start page is saved in
                    // upper case.
                    setStartPage(strStartPage);


                    string strControl = node.Current.GetAttribute("control", "");
                    int nControl = 1;
                    // An unparseable or missing control attribute leaves m_nControlLevel at its
                    // previous value rather than the local default of 1.
                    if (Int32.TryParse(strControl, out nControl))
                    {
                        m_nControlLevel = nControl;
                    }


                    // Rewriting stamps the current binary version into the header, so the next
                    // open of this project skips the backup prompt.
                    if (bBackupAndOpenProject)
                    {
                        modifyProjectFile();
                        return 2;
                    }
                    else if (bBackup)
                    {
                        modifyProjectFile();
                        return lstResult;
                    }


                    if (searchPara == null) return 1;
                    else return lstResult;
                }
                catch (SystemException)
                {
                    // Covers XML parse errors, file and copy errors and the explicit throw above;
                    // only direct opens show a message.
                    if (searchPara == null)
                    {
                        string msg = String.Format("{0}({1}", resourceManager.GetString("MSG_READ_ERROR_PROJECT"), NSSharedEdit.EXCEPTION_CODE.ReadPrjFile);
                        MessageBox.Show(msg);
                        return 0;
                    }
                    return lstResult;
                }
            }
            else return 0;

        }

        /// <summary>
        /// chkValidData codes: 1 means valid, 0 means bad text, -1 means no project name, -2 means
        /// the root folder is missing (offer to create it), and any other value means no folder was
        /// given. Escape or cancel returns false with no message.
        /// </summary>
        private bool showPrjNewForm(ref string strRootProjectPath, ref string strProjectName)
        {
            ProjectNewForm frmProjectNew = new ProjectNewForm();

            if (frmProjectNew.ShowDialog() == DialogResult.OK)
            {
                int nRet = frmProjectNew.chkValidData();
                if (nRet == 1)
                {
                    strRootProjectPath = frmProjectNew.getRootPath();
                    // Project names are always stored in upper case.
                    strProjectName = frmProjectNew.getProjectName().ToUpper(); //대문자로만 사용하도록 ....
                  
                    return true;
                }
                else if (nRet == 0)
                {
                    MessageBox.Show(resourceManager.GetString("MSG_ERROR_INPUT_TEXT"));
                    return false;
                }
                else if (nRet == -1)
                {
                    MessageBox.Show(resourceManager.GetString("MSG_NO_INPUT_PRJ"));
                    return false;
                }
                else if (nRet == -2)
                {
                    // On Yes the missing root folder is created here, so createProjectFile can
                    // build the project folder inside it.
                    string msg = resourceManager.GetString("MSG_NO_EXISTED_DIR") + resourceManager.GetString("MSG_WILL_CREATE");
                    if (DialogResult.Yes == MessageBox.Show(msg,"",MessageBoxButtons.YesNo))
                    {
                        strRootProjectPath = frmProjectNew.getRootPath();
                        strProjectName = frmProjectNew.getProjectName().ToUpper(); //대문자로만 사용하도록 ....
                        Directory.CreateDirectory(strRootProjectPath);
                        return true;
                    }
                    else return false;
                }
                else
                {
                    MessageBox.Show(resourceManager.GetString("MSG_NO_INPUT_DIR"));
                    return false;
                }
            }
            else
            {
                //Just Escape
                return false;
            }
        }


        /// <summary>
        /// Creates &lt;root&gt;\&lt;name&gt;\&lt;name&gt;.pml with a default header. Returns false
        /// when the name is empty, or when the project folder already exists and the user declines
        /// to overwrite it.
        /// </summary>
        private bool createProjectFile(ref string strRootProjectPath, ref string strProjectName)
        {
            if (strProjectName != null && strProjectName.Length > 0)
            {
                Encoding euckrEncoding = Common.getEUCKREncoding();

                // The appended backslash is written back through ref, so newProject stores a root
                // that already ends with a separator.
                if (strRootProjectPath.EndsWith("\\") == false)
                {
                    strRootProjectPath = strRootProjectPath + "\\";
                }

                String strPath = strRootProjectPath + strProjectName + "\\";
                String strPrjFileName = strPath + strProjectName + ".pml";

                bool bStartCreatePrj = false;

                //1. Project Directory 생성 혹은 덮어쓰기 확인.
                if (Directory.Exists(strPath))
                {
                    // With No, nothing is written and the existing project is left as it is.
                    if (DialogResult.Yes == MessageBox.Show(resourceManager.GetString("MSG_EXIST_PROJECT"), "", MessageBoxButtons.YesNo))
                    {
                        //기본 프로젝트로 덮어 씌우기 허용. ....
                        bStartCreatePrj = true;
                    }

                }
                else
                {
                    //생성하고 기본 프로젝트 파일 생성....
                    Directory.CreateDirectory(strPath);
                    bStartCreatePrj = true;
                }

                if (bStartCreatePrj)
                {
                    //2. Project Directory 내 파일 생성 .... BinaryVersion012345
                    int nVer = Common.getBinaryVersion();
                    // Written in the EUC-KR encoding from Common; an existing .pml at this path is
                    // replaced.
                    XmlTextWriter projectFile = new XmlTextWriter(strPrjFileName, euckrEncoding);
                    projectFile.Formatting = Formatting.Indented;
                    projectFile.WriteStartDocument();

                    //프로젝트 파일 구조 .........
                    //PRJHEADER Tag.
                    projectFile.WriteStartElement("PRJHEADER");
                    // A new project starts with the current binary version, an empty start page,
                    // control level 1 and mode 0.
                    projectFile.WriteAttributeString("name", strProjectName);
                    projectFile.WriteAttributeString("version", nVer.ToString());
                    projectFile.WriteAttributeString("startpage", "");
                    projectFile.WriteAttributeString("control", "1");
                    projectFile.WriteAttributeString("mode", "0");
                    projectFile.WriteEndElement();

                    projectFile.WriteEndDocument();

                    projectFile.Close();

                    return true;
                }

            }

            return false;
        }

        private bool showPrjCfgForm()
        {
            ProjectConfigurationForm f = new ProjectConfigurationForm();

            if (f.ShowDialog() == DialogResult.OK)
            {
                //Just OK Button
                String strStartPage = f.getStartPage();
                // An empty start page is rejected before any field changes, so a failed dialog
                // leaves the stored settings untouched.
                if (strStartPage.Length <= 0)
                {
                    MessageBox.Show(resourceManager.GetString("MSG_NO_INPUT_START_PAGE"));
                    return false;
                }
                else
                {
                    setControlLevel(f.getControlLevel());
                    
                    setStartPage(strStartPage);
                   
                    return true;
                }
            }
            else
            {
                //Just Escape
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the whole header from the current fields, always stamping the current binary
        /// version, and recreates the project folder if it is missing. Returns false, writing
        /// nothing, when no project name is set.
        /// </summary>
        private bool modifyProjectFile()
        {
            string strRootProjectPath = getRootProjectPath();
            string strProjectName = getProjectName();
            string strStartPage = getStartPage();
            int nControl = getControlLevel();

            if (strProjectName != null && strProjectName.Length > 0)
            {
                Encoding euckrEncoding = Common.getEUCKREncoding();

                String strPath = strRootProjectPath + strProjectName + "\\";
                String strPrjFileName = strPath + strProjectName + ".pml";

                if (Directory.Exists(strPath) == false)
                {
                    Directory.CreateDirectory(strPath);
                }

                //2. Project Directory 내 파일 생성 .... BinaryVersion012345
                int nVer = Common.getBinaryVersion();
                XmlTextWriter projectFile = new XmlTextWriter(strPrjFileName, euckrEncoding);
                projectFile.Formatting = Formatting.Indented;
                projectFile.WriteStartDocument();

                //프로젝트 파일 구조 .........
                //PRJHEADER Tag.
                projectFile.WriteStartElement("PRJHEADER");
                projectFile.WriteAttributeString("name", strProjectName);
                projectFile.WriteAttributeString("version", nVer.ToString());
                projectFile.WriteAttributeString("startpage", strStartPage);
                projectFile.WriteAttributeString("control", nControl.ToString());
                projectFile.WriteEndElement();

                projectFile.WriteEndDocument();
                projectFile.Close();

                return true;

            }

            return false;
        }


        //INTERFACE 상속. ==============================================================================

        public int getVersion()
        {
            // Module version for the host, not the project file format version.
            return m_version;
        }

        public void initModule()
        {

        }


        /// <summary>
        /// Deletes the .TMP and .DML files in &lt;root&gt;&lt;name&gt;\DATA\. Any failure, such as
        /// a missing DATA folder, is swallowed, so releasing the module never throws.
        /// </summary>
        public void releaseModule()
        {
            try
            {
                string strRootProjectPath = getRootProjectPath();
                string strProjectName = getProjectName();

                if (strProjectName != null && strProjectName.Length > 0)
                {
                    string strPath = String.Format("{0}{1}\\DATA\\", strRootProjectPath, strProjectName);
                    DirectoryInfo di = new DirectoryInfo(strPath);
                    FileInfo[] arrFile = di.GetFiles();

                    for (int i = 0; i < arrFile.Length; i++)
                    {
                        string strFileName = arrFile[i].Name;
                        string strExt = arrFile[i].Extension;

                        // Upper-casing the extension makes the match case-insensitive, e.g. ".tmp"
                        // and ".Dml" are both deleted.
                        if (strExt.ToUpper().Equals(".TMP") || strExt.ToUpper().Equals(".DML"))
                            File.Delete(strPath + strFileName);
                    }
                }
            }
            catch (Exception)
            {
            }

        }


        //Not Used....
        public void updateUI(object lang)
        {

        }


        /// <summary>
        /// Codes 0–3 read the root, name, start page and control level; 4–6 set the root, name and
        /// start page from param[0]; 7 creates a new project, 8 configures the current one, and 9
        /// opens param[0] + param[1]. Any other code returns null. Codes 4–6 and 9 index and cast
        /// param without checks, so a short or mistyped array throws.
        /// </summary>
        public object moduleCommand(int code, object[] param)
        {
            switch (code)
            {
                case 0:
                    return getRootProjectPath();
                case 1:
                    return getProjectName();
                case 2:
                    return getStartPage();
                case 3:
                    return getControlLevel();
                case 4:
                    return setRootProjectPath((string)(param[0]));
                case 5:
                    return setProjectName((string)(param[0]));
                case 6:
                    return setStartPage((string)(param[0]));
                case 7:
                    return newProject();
                case 8:
                    return confProject();
                case 9:
                    return readFile((string)param[0], (string)param[1], null);
                default:
                    return null;
            }
        }

        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            // Reruns the open logic on the current project with the search info, which suppresses
            // messages; a find or replace yields an ArrayList of SEARCH_AND_REPLACE_RESULT, and a
            // replace also rewrites the header.
            return readFile(m_strRootProjectPath, m_strProjectName, info);
        }


    }


}
