/*
 * Loads a project's network settings from an encrypted XML file and hands them to other modules
 * through numbered commands. initModule decrypts the project's .nml file to a temporary file and
 * reads the header version, the server attributes and the client node list with XPath. It stores
 * these in the fields and then deletes the temporary file. moduleCommand returns those fields by
 * code. For codes 5 and 6 it either checks a user against the node list or runs a short-lived
 * ConcurrentUserCheckRun to verify a user or announce a departure. Until initModule succeeds, the
 * fields keep their defaults.
 */
using System;
using System.IO;
using System.Xml.XPath;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Reflection;
using System.Collections;
using NSSharedRun;
using NSCommon;

namespace NSNetworkRun
{
    public class NetworkMain : IModuleSharedRun
    {
        /// <summary>
        /// Holds the module's message strings; ConcurrentUserCheckRun also reads it for its
        /// no-project alert.
        /// </summary>
        public static ResourceManager resourceManager
                = new ResourceManager("NSNetworkRun.ResourceMain", Assembly.GetExecutingAssembly());
        /// <summary>
        /// The file format version this code reads. Files with a higher version attribute are
        /// rejected, and lower ones load with a notification.
        /// </summary>
        private static int m_version = 2;
        private string m_strIPAddress = "";
        private string m_strDownIPAddress = "";
        /// <summary>
        /// ConcurrentUserCheckRun adds this to FEP_PORT_BASE to get the server port. A value of -1
        /// makes its initClient return false without contacting anything, and version-1 files
        /// always set it.
        /// </summary>
        private int m_nFepPortOffset = 0;
        private int m_nDownPortOffset = 0;
        private bool m_UseLogin = false;
        private bool m_UseConcurrentUser = false;
        private bool m_UseNodes = false;
        /// <summary>
        /// NodeInfo entries keyed by node name, filled by initModule and searched by ID in
        /// isValidNode.
        /// </summary>
        private SortedList m_NodeList = new SortedList();

        private string getIPAddress() { return m_strIPAddress; }
        private int getFepPortOffset() { return m_nFepPortOffset; }
        private string getDownIPAddress() { return m_strDownIPAddress; }
        private int getDownPortOffset() { return m_nDownPortOffset; }   
        private bool getUseLogin() { return m_UseLogin; } 

        /// <summary>
        /// When the node list is in use, returns true only if some node's ID equals strID exactly;
        /// the address and port are then ignored and no network check runs. Otherwise, with
        /// concurrent checking on, the result is the UDP verification. With neither setting on,
        /// every caller is accepted.
        /// </summary>
        private bool isValidNode(string strID, string strAddr, int nPort)
        {
            ModuleProject moduleProject = ModuleProject.getInstance();
            if (m_UseNodes)
            {
                foreach (Object obj in m_NodeList.Values)
                {
                    NodeInfo node = (NodeInfo)obj;
                    if (node.getID == strID)
                    {
                        return true;
                    }
                }
                return false;
            }
            else
            {
                if (m_UseConcurrentUser)
                {
                    // A new checker is created per call and terminated straight after, so each
                    // check gets its own socket.
                    NSNetworkRun.ConcurrentUserCheckRun concurrentUserCheck = new NSNetworkRun.ConcurrentUserCheckRun();
                    bool retVal = concurrentUserCheck.VerifyConcurrentUser(strID, strAddr, nPort);
                    concurrentUserCheck.terminate();
                    concurrentUserCheck = null;

                    if (!retVal) { return false; }
                }
            }

            return true;
        } 

        /// <summary>
        /// DLLVersion을 구한다.
        /// 0 : 자체 버젼, 1-98 : 상위 버젼 상속
        /// 99 : 동일 버젼 상속T
        /// </summary>
        /// <returns>DLL 버젼</returns>
        public int getVersion()
        {
            return m_version;
        }

        /// <summary>
        /// 모듈의 초기화를 수행한다.
        /// </summary>
        /// <returns>초기화 성공 : true, 실패 : false</returns>
        public bool initModule()
        {
            // The key is registered only once, so a repeated initModule call does not add a second
            // Network entry.
            if (!FileSecurity.fileKeys.Contains("Network"))
            {
                FileSecurity.fileKeys.Add("Network", "NMLFILES");
            }

            ModuleServer moduleServer = ModuleServer.getInstance();
            ModuleProject moduleProject = ModuleProject.getInstance();
            string pathName = (string)(moduleProject.moduleCommand(0, null));
            string projectName = (string)(moduleProject.moduleCommand(1, null));

            // pathName is joined without a separator, so it must end with one: for path C:\Proj\
            // and project Plant the file is C:\Proj\Plant\DATA\Plant.nml.
            string filename = String.Format("{0}{1}\\DATA\\{1}.nml", pathName, projectName);
            // A millisecond timestamp gives the decrypted copy a name that differs from call to
            // call.
            string tempfilename = String.Format("{0}{1}\\DATA\\{2}.tmp", pathName, projectName, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            object[] param = null;

            try
            {
                // Only this failure resets the settings; later failures leave any fields already
                // assigned from the current file.
                if (!File.Exists(filename))
                {
                    m_strIPAddress = "";
                    m_nFepPortOffset = 0;
                    m_strDownIPAddress = "";
                    m_nDownPortOffset = 0;
                    m_UseLogin = false;
                    m_UseConcurrentUser = false;

                    param = new object[2];
                    param[0] = resourceManager.GetString("MSG_NO_EXIST_FILE");
                    param[1] = MSGTYPE.Alert;
                    moduleServer.moduleCommand(0, param);
                    return false;
                }

                // The file is decrypted to the temporary path with the key registered above, and
                // XPath then reads that plain copy.
                FileSecurity.decryptFile(filename, tempfilename, (string)FileSecurity.fileKeys["Network"]);
                XPathDocument doc = new XPathDocument(tempfilename);
                XPathNavigator nav = doc.CreateNavigator();

                XPathNodeIterator headerIter = nav.Select("/NETHEADER");
                // Exactly one root NETHEADER element is required.
                if (headerIter.Count != 1)
                {
                    param = new object[2];
                    param[0] = resourceManager.GetString("MSG_INVALID_FILE_FORMAT");
                    param[1] = MSGTYPE.Alert;
                    moduleServer.moduleCommand(0, param);
                    return false;
                }

                headerIter.MoveNext();
                string strVersion = headerIter.Current.GetAttribute("version", "");
                int nVersion = -1;
                // A missing or non-numeric version attribute is treated as version 1.
                if ((strVersion == null) || (!int.TryParse(strVersion, out nVersion)))
                {
                    nVersion = 1;
                }

                if (nVersion > m_version)
                {
                    param = new object[2];
                    param[0] = resourceManager.GetString("MSG_READ_HIGH_VERSION");
                    param[1] = MSGTYPE.Alert;
                    moduleServer.moduleCommand(0, param);
                    return false;
                }
                else if (nVersion < m_version)
                {
                    param = new object[2];
                    param[0] = resourceManager.GetString("MSG_READ_LOWER_VERSION");
                    param[1] = MSGTYPE.Notification;
                    moduleServer.moduleCommand(0, param);
                }

                XPathNodeIterator record = nav.Select("/NETHEADER/SERVER");
                record.MoveNext();
                XPathNavigator navChild = record.Current;
                string strIP = navChild.GetAttribute("ip", "");
                string strFepPortOffset = navChild.GetAttribute("fepport", "");
                string strDownIP = navChild.GetAttribute("downip", "");
                string strDownPortOffset = navChild.GetAttribute("downport", "");
                string strUseLogin = navChild.GetAttribute("uselogin", "");
                string strConntUser = navChild.GetAttribute("concurrent", "");
                string strErrorMsg = "";

                if (nVersion == 1)
                {
                    m_nFepPortOffset = -1;
                    m_strIPAddress = "";
                    m_strDownIPAddress = IPAddress.Any.ToString();
                }
                else
                {
                    int nVal;
                    if (!int.TryParse(strFepPortOffset, out nVal))
                    {
                        strErrorMsg = resourceManager.GetString("MSG_INVALID_FEP_PORT");

                        param = new object[2];
                        param[0] = strErrorMsg;
                        param[1] = MSGTYPE.Alert;
                        moduleServer.moduleCommand(0, param);
                        return false;
                    }
                    m_nFepPortOffset = nVal;

                    IPAddress ipaddress = null;
                    // The server IP is validated only when the offset is not -1; with -1 the ip
                    // attribute is stored as read.
                    if (m_nFepPortOffset != -1 && !System.Net.IPAddress.TryParse(strIP, out ipaddress))
                    {
                        strErrorMsg = string.Format(resourceManager.GetString("INVALID_IP_ADDRESS"), strIP);

                        param = new object[2];
                        param[0] = strErrorMsg;
                        param[1] = MSGTYPE.Alert;
                        moduleServer.moduleCommand(0, param);
                        return false;
                    }
                    m_strIPAddress = strIP;

                    ipaddress = null;
                    if (!System.Net.IPAddress.TryParse(strDownIP, out ipaddress))
                    {
                        strErrorMsg = string.Format(resourceManager.GetString("INVALID_IP_ADDRESS"), strDownIP);

                        param = new object[2];
                        param[0] = strErrorMsg;
                        param[1] = MSGTYPE.Alert;
                        moduleServer.moduleCommand(0, param);
                        return false;
                    }
                    m_strDownIPAddress = strDownIP;
                }

                // The down port offset is required for every version.
                int nValue;
                if (!int.TryParse(strDownPortOffset, out nValue))
                {
                    strErrorMsg = resourceManager.GetString("MSG_INVALID_DOWN_PORT");

                    param = new object[2];
                    param[0] = strErrorMsg;
                    param[1] = MSGTYPE.Alert;
                    moduleServer.moduleCommand(0, param);
                    return false;
                }
                m_nDownPortOffset = nValue;

                // Boolean.Parse accepts only true or false in any letter case. Other text throws
                // FormatException, which the SystemException handler reports as a reading error;
                // the same holds for the concurrent and used flags below.
                if (strUseLogin != null && strUseLogin.Length > 0)
                {
                    m_UseLogin = Boolean.Parse(strUseLogin);
                }
                else
                {
                    m_UseLogin = false;
                }
 
                if (strConntUser != null && strConntUser.Length > 0)
                {
                    m_UseConcurrentUser = Boolean.Parse(strConntUser);
                }
                else
                {
                    m_UseConcurrentUser = false;
                }

                // The used attribute of CLIENT decides whether isValidNode checks the node list
                // instead of asking the server.
                record = nav.Select("/NETHEADER/CLIENT");
                record.MoveNext();
                navChild = record.Current;
                string strUsed = navChild.GetAttribute("used", "");
                if (strUsed != null && strUsed.Length > 0)
                {
                    m_UseNodes = Boolean.Parse(strUsed);
                }
                else
                {
                    m_UseNodes = false;
                }

                m_NodeList.Clear();
                record = nav.Select("/NETHEADER/CLIENT/NODE");
                while (record.MoveNext())
                {
                    navChild = record.Current;
                    string strName = navChild.GetAttribute("name", "");
                    string strDevice = navChild.GetAttribute("device", "");
                    string strID = navChild.GetAttribute("id", "");

                    // Nodes missing a name, device or ID are skipped, and for a repeated name the
                    // first node read is kept.
                    if (strName != null && strName.Length > 0 &&
                        strDevice != null && strDevice.Length > 0 &&
                        strID != null && strID.Length > 0 &&
                        !(m_NodeList.ContainsKey(strName)))
                    {
                        NodeInfo nodeInfo = new NodeInfo(strName, strDevice, strID);
                        // The list is cleared before the nodes are read, so calling initModule
                        // again keeps only the entries from the current load.
                        m_NodeList.Add(nodeInfo.getName, nodeInfo);
                    }
                }

                // The decrypted copy is removed before the final check; on every other exit the
                // finally block removes it.
                if (File.Exists(tempfilename))
                {
                    File.Delete(tempfilename);
                }

                // With no server offset, loading succeeds only if the host's shared object has
                // m_comObject set. Otherwise the program-name message is shown and false is returned.
                if (m_nFepPortOffset == -1)
                {
                    if (SharedRun.getWelrozaObject().m_comObject == null)
                    {
                        strErrorMsg = String.Format(resourceManager.GetString("MSG_NOT_EXECUTE_CIMONX"), NSCommon.Common.getProgramName());
                        param = new object[2];
                        param[0] = strErrorMsg;
                        param[1] = MSGTYPE.Alert;
                        moduleServer.moduleCommand(0, param);
                        return false;
                    }
                }
            }
            catch (System.SystemException)
            {
                // XML, file and parsing errors all derive from SystemException, so every one of
                // them is reported here as the same reading error.
                String strMsg = String.Format("{0}({1})", resourceManager.GetString("MSG_READING_ERROR"), EXCEPTION_CODE.InitNetwork);
                param = new object[2];
                param[0] = strMsg;
                param[1] = MSGTYPE.Alert;
                moduleServer.moduleCommand(0, param);
                return false;
            }
            finally
            {
                // Deletion errors are swallowed so they cannot replace the method's result.
                try
                {
                    if (File.Exists(tempfilename))
                    {
                        File.Delete(tempfilename);
                    }
                }
                catch (System.SystemException) { }
            }

            return true;
        }

        /// <summary>
        /// 모듈의 메모리를 해제한다.
        /// </summary>
        public void releaseModule() { }

        /// <summary>
        /// 모듈의 기능을 수행한다.
        /// </summary>
        /// <param name="code">기능 코드</param>
        /// <param name="param">파라미터</param>
        /// <returns>각 기능에 따른 결과</returns>
        public object moduleCommand(int code, object[] param)
        {
            // Codes 0 to 4 return stored settings. Codes 5 and 6 expect param to hold a string ID,
            // a string address and an int port, in that order.
            switch (code)
            {
                case 0:
                    return getIPAddress();
                case 1:
                    return getFepPortOffset();
                case 2:
                    return getDownIPAddress();
                case 3:
                    return getDownPortOffset();
                case 4:
                    return getUseLogin();
                case 5:
                    return isValidNode((string)param[0], (string)param[1], (int)param[2]);
                // Announces the departure only when concurrent checking is on, and returns true
                // whether or not a frame was sent.
                case 6:  
                    if (m_UseConcurrentUser)
                    {
                        NSNetworkRun.ConcurrentUserCheckRun concurrentUserCheck = new NSNetworkRun.ConcurrentUserCheckRun();
                        concurrentUserCheck.ByeClient((string)param[0], (string)param[1], (int)param[2]);
                        concurrentUserCheck.terminate();
                        concurrentUserCheck = null;
                    }
                    return true;
                // Unknown codes return null.
                default:
                    return null;
            }
        }
    }
}
