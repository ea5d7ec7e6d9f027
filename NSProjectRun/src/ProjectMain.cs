/*
 * Locates and loads the current project's header at startup, then serves the cached project
 * details to other modules through command codes. initModule finds the init file beside the
 * executable and reads a project directory and name from it, either as keyed profile values or,
 * when the directory key is empty, as the file's first two lines. It builds the project file path
 * from them and passes it to readProjectInfoFromXML. That method checks the root element and
 * version, caches the start page and mode, and writes each message to the ModuleServer log. The
 * root path and project name are stored only after that read succeeds, so until initModule has
 * succeeded the getters return empty strings.
 */
using System;
using System.Text;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using NSSharedRun;
using NSCommon;

namespace NSProjectRun
{
    public class ProjectMain : IModuleSharedRun
    {
        /// <summary>
        /// Shared by every instance; each log message below is looked up here by key.
        /// </summary>
        public static ResourceManager resourceManager =
                new ResourceManager("NSProjectRun.ResourceMain", Assembly.GetExecutingAssembly());

        // живет весь цикл исполнения
        private static int m_version = 1; 
        /// <summary>
        /// Reset to empty when the init file is missing; otherwise written only after a project
        /// file loads.
        /// </summary>
        private string m_strRootProjectPath = ""; 
        private string m_strProjectName = ""; // проектное имя
        /// <summary>
        /// Filled by readProjectInfoFromXML from the header's startpage attribute, which may be an
        /// empty string.
        /// </summary>
        private string m_strStartPage = ""; //общие параметры проекта
        /// <summary>
        /// Stays at its previous value when the header's mode attribute is missing or not an
        /// integer.
        /// </summary>
        private int m_mode = 0;                 //общие параметры проекта

        #region получение информации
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

        private int getMonitorMode() 
        { 
            return m_mode; 
        }
        #endregion

        #region установка информации
        /// <summary>
        /// Returns null so moduleCommand can hand it back directly as the command result.
        /// </summary>
        private Object setRootProjectPath(string path) 
        {
            m_strRootProjectPath = path;
            return null;
        }

        private Object setProjectName(string name) 
        { 
            m_strProjectName = name;
            return null;
        }

        private void setMonitorMode(int val) 
        { 
            m_mode = val; 
        }
        #endregion

        #region из формата XML
        // загрузка данных об открытом проекте - формат XML
        private bool readProjectInfoFromXML(string fileName)
        {
            ModuleServer ms = ModuleServer.getInstance();

            try
            {
                string strWorkPath = Path.GetDirectoryName(fileName);
                XmlReaderSettings settings = new XmlReaderSettings();
                // An inline DTD is processed, and with no resolver no external resource it names
                // is fetched.
                settings.DtdProcessing = DtdProcessing.Parse;
                settings.XmlResolver = null;
                XPathDocument document;
                using (XmlReader reader = XmlReader.Create(fileName, settings))
                {
                    document = new XPathDocument(reader);
                }
                XPathNavigator navigator = document.CreateNavigator();

                // A document has one root element, so the count is 1 for a PRJHEADER root and 0
                // for any other root.
                XPathNodeIterator itr = navigator.Select("/PRJHEADER");
                Object[] pParam = null;

                if (itr.Count != 1)
                {
                    // A PGHEADER root is reported with its own alert instead of the generic format
                    // error, but both end the load.
                    XPathNodeIterator headerIter = navigator.Select("/PGHEADER");
                    if (headerIter.Count != 1)
                    {
                        pParam = new Object[2];
                        pParam[0] = resourceManager.GetString("MSG_INVALID_FILE_FORMAT");
                        pParam[1] = (int)MSGTYPE.Alert;
                        ms.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, pParam);
                        return false;
                    }
                    else
                    {
                        pParam = new Object[2];
                        pParam[0] = resourceManager.GetString("MSG_CANNOT_READ_PAGE");
                        pParam[1] = (int)MSGTYPE.Alert;
                        ms.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, pParam);
                        return false;
                    }
                }

                // Moves onto the single header element so that Current and its attributes can be
                // read.
                itr.MoveNext();

                string strVersion = itr.Current.GetAttribute("version", "");
                // A missing attribute gives an empty string, which fails TryParse and reaches the
                // else branch. For example, with binary version 2, file version 3 aborts, 1 logs a
                // notice and continues, and 2 logs nothing.
                int nVersion = -1;
                if (strVersion!=null && Int32.TryParse(strVersion, out nVersion))
                {
                    // A newer version than this binary stops the load with an alert in the log. An
                    // older version only writes a notice to the log.
                    if (nVersion > Common.getBinaryVersion())
                    {
                        pParam = new Object[2];
                        pParam[0] = resourceManager.GetString("MSG_READ_HIGH_VERSION");
                        pParam[1] = (int)MSGTYPE.Alert;
                        ms.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, pParam);
                        return false;
                    }
                    else if (nVersion < Common.getBinaryVersion())
                    {
                        pParam = new Object[2];
                        pParam[0] = resourceManager.GetString("MSG_READ_LOWER_VERSION");
                        pParam[1] = (int)MSGTYPE.Notification;
                        ms.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, pParam);
                    }
                }
                else
                {
                    pParam = new Object[2];
                    pParam[0] = resourceManager.GetString("MSG_READ_LOWER_VERSION");
                    pParam[1] = (int)MSGTYPE.Notification;
                    ms.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, pParam);
                }

                string strName = itr.Current.GetAttribute("name", "");
                string strStartPage = itr.Current.GetAttribute("startpage", "");
                m_strStartPage = strStartPage;
                string strState = itr.Current.GetAttribute("mode", "");

                // For example, mode="2" sets m_mode to 2, while a missing attribute or "abc"
                // leaves m_mode unchanged.
                int nState = 0;
                if (Int32.TryParse(strState, out nState))
                {
                    m_mode = nState;
                }

                // The header's name attribute fills the {0} placeholder in the load message.
                string strLog = String.Format(resourceManager.GetString("MSG_PROJECT_LOAD"), strName);
                pParam = new Object[2];
                pParam[0] = strLog;
                pParam[1] = (int)MSGTYPE.Notification;
                ms.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, pParam);

                return true;
            }
            catch (SystemException)
            {
                // XML parse errors, a missing file and IO failures all derive from SystemException
                // and end here as one alert tagged with the ReadPrjFile code.
                string strError = String.Format("{0}({1})", resourceManager.GetString("MSG_READ_ERROR_PROJECT"), EXCEPTION_CODE.ReadPrjFile);
                Object[] pParam = new Object[2];
                pParam[0] = strError;
                pParam[1] = (int)MSGTYPE.Alert;
                ms.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, pParam);
                return false;
            }

        }
        #endregion

        //модуль инициализации плагинов

        #region IModuleSharedRun member
        public int getVersion()
        {
            // Reports the static module version, 1, which is separate from the binary version
            // checked against project files.
            return m_version;
        }

        // инициализация-кэширование информации для дальнейшей работы с проектом
        public bool initModule()
        {
            string startupPath = Application.StartupPath;
            // The path is joined with a backslash, so it assumes Windows paths.
            string strPathIni = String.Format("{0}\\{1}", startupPath, Common.getInitFileName());

            ModuleServer ms = ModuleServer.getInstance();

            if (File.Exists(strPathIni))
            {
                StringBuilder sbPath = new StringBuilder(255);
                // The return value is the number of characters copied into the 255-character
                // buffer. A missing or empty key gives 0, which sends control to the plain-text
                // fallback below.
                Int32 nResult = Common.GetPrivateProfileString(Common.StartSection, Common.DirectoryKey, "", sbPath, 255, strPathIni);

                if (nResult == 0)
                {
                    StreamReader stream = null;

                    try
                    {
                        stream = new StreamReader(strPathIni);
                        // In the fallback, line one holds the directory and line two holds the
                        // project name.
                        string directory = stream.ReadLine();
                        // ReadLine returns null on an empty file, so ToUpper throws here; the
                        // catch below turns that into an alert in the log and a false result.
                        string project = stream.ReadLine().ToUpper();    //имя проекта - прописными

                        if (directory != null && directory.Length > 0 &&
                            project != null && project.Length > 0)
                        {
                            // выгружаемый проект - формат XML
                            string strPrjFile = String.Format("{0}{1}\\{1}.pml", directory, project);
                            if (readProjectInfoFromXML(strPrjFile) == true)
                            {
                                setRootProjectPath(directory);
                                setProjectName(project);
                                return true;
                            }
                        }
                        // An empty line returns false without a log message, while a failed XML
                        // read has already logged its own alert.
                        return false;
                    }
                    catch (Exception e)
                    {
                        string strError = String.Format("{0}({1})", e.Message, EXCEPTION_CODE.InitProject);
                        Object[] pParam = new Object[2];
                        pParam[0] = strError;
                        pParam[1] = (int)MSGTYPE.Alert;
                        ms.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, pParam);
                        return false;
                    }
                    finally
                    {
                        // Runs on every exit from the try, including the early returns, so the
                        // init file is never left open.
                        if (stream != null)
                        {
                            stream.Close();
                            stream.Dispose();
                        }
                    }
                }
                else
                {
                    string strDirectory = sbPath.ToString();
                    
                    sbPath = new StringBuilder(255);
                    // A fresh buffer keeps the directory text from mixing with the project value.
                    Int32 nLength = Common.GetPrivateProfileString(Common.StartSection, Common.ProjectKey, "", sbPath, 255, strPathIni);

                    // Unlike the fallback branch, this project name is used exactly as written and
                    // is not uppercased.
                    if (nLength > 0 && strDirectory!=null && strDirectory.Length>0)
                    {
                        string strProject = sbPath.ToString();
                        // выгружаемый проект - формат XML
                        string strPrjFile = String.Format("{0}{1}\\{1}.pml", strDirectory, strProject);
                        if (readProjectInfoFromXML(strPrjFile) == true)
                        {
                            setRootProjectPath(strDirectory);
                            setProjectName(strProject);
                            return true;
                        }
                    }
                    // An empty project key returns false without a log entry.
                    return false;
                }
            }
            else
            {
                // Clears any earlier root path so callers see that no project is configured.
                setRootProjectPath("");
                Object[] pParam = new Object[2];
                pParam[0] = resourceManager.GetString("MSG_CANNOT_FIND_PROJECT");
                pParam[1] = (int)MSGTYPE.Alert;
                ms.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, pParam);
                return false;
            }
        }

        /// <summary>
        /// Holds no resources, so there is nothing to release.
        /// </summary>
        public void releaseModule()
        {

        }

        // команда интерфейсам обращаться к этой библиотеке
        public Object moduleCommand(int code, Object[] param)
        {
            // Unrecognized codes fall through and return null. The setter cases cast param[0] to
            // string, so they need a non-null array with at least one element.
            switch (code)
            {
                case (int)PARAM_CODE_PROJECT.GetRootProjectPath:
                    return getRootProjectPath();
                case (int)PARAM_CODE_PROJECT.GetProjectName:
                    return getProjectName();
                case (int)PARAM_CODE_PROJECT.GetStartPage:
                    return getStartPage();
                case (int)PARAM_CODE_PROJECT.SetRootProjectPath:
                    return setRootProjectPath((string)param[0]);
                case (int)PARAM_CODE_PROJECT.SetProjectName:
                    return setProjectName((string)param[0]);
            }
            return null;
        }
        #endregion
    }
}
