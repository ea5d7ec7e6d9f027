/*
 * Keeps a project's network settings (server IP and FEP port offset, download IP and port offset,
 * login and concurrent-client flags, and a list of named client nodes) in instance fields, and
 * stores them in an encrypted XML file per project. readFile fills the fields from that file when
 * a project loads, and also runs search-and-replace over the IP and node-name values. The dialog
 * and notiSaved write the fields back through a timestamped plain temp file, which FileSecurity
 * encrypts into the final .nml file. Other modules read and change the fields through the integer
 * codes handled by moduleCommand.
 */
#define TRACE

using System;
using System.Globalization;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
using System.Text;
using System.Windows.Forms;

using System.Xml;
using System.Xml.XPath;

using NSSharedEdit;

// for constants
using NSCommon;

namespace NSNetworkEdit
{
    /// <summary>
    /// Plugs into the shared editor by way of three interfaces. All settings live in instance
    /// fields, so every command, load, save and search works on the same copy of the configuration.
    /// </summary>
    public class NetworkMain : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
    {
        /// <summary>
        /// Written as the "version" attribute of each saved file. readFile treats a file whose
        /// version is 1, missing or not a number as the old layout.
        /// </summary>
        private static int m_version = 2;

        /// <summary>
        /// Supplies the localized message texts shown in MessageBox calls, looked up by keys such
        /// as MSG_MODIFY_NETWORK.
        /// </summary>
        public static ResourceManager resourceManager =
            new ResourceManager("NSNetworkEdit.ResourceMain", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Starts as the creating thread's culture and is replaced by whatever updateUI passes in.
        /// Nothing else in this class reads it.
        /// </summary>
        public static CultureInfo moduleLang = Thread.CurrentThread.CurrentCulture;

        public NetworkMain()
        {
        }

        /// <summary>
        /// Must run before any encrypt or decrypt below, because those calls look up their key in
        /// FileSecurity.fileKeys under "Network".
        /// </summary>
        public void initModule()
        {
            // The Contains check means a second initModule call adds nothing, so the entry is
            // registered at most once.
            if (!FileSecurity.fileKeys.Contains("Network"))
            {
                FileSecurity.fileKeys.Add("Network", "NMLFILES");
            }
        }

        public void releaseModule()
        {
        }

        /// <summary>
        /// The argument is cast straight to CultureInfo, so any other type throws
        /// InvalidCastException.
        /// </summary>
        public void updateUI(object lang)
        {
            moduleLang = (CultureInfo) lang;
        }

        /// <summary>
        /// Maps a PARAM_CODE_NETWORK value to a getter or setter. Setters take their value from
        /// param[0] and return null, and an unknown code also returns null. A param[0] of the wrong
        /// type makes the cast throw, for example a string passed for SetFepPortOffset.
        /// </summary>
        public object moduleCommand(int code, object[] param)
        {
            switch (code)
            {
                case (int) PARAM_CODE_NETWORK.GetIPAddress:
                    return getIPAddress();

                case (int) PARAM_CODE_NETWORK.GetFepPortOffset:
                    return getFepPortOffset();

                case (int) PARAM_CODE_NETWORK.GetDownIPAddress:
                    return getDownIPAddress();

                case (int) PARAM_CODE_NETWORK.GetDownPortOffset:
                    return getDownPortOffset();

                case (int) PARAM_CODE_NETWORK.GetUseLogin:
                    return getUseLogin();

                case (int) PARAM_CODE_NETWORK.GetConcurrentClient:
                    return getUseConcurrent();

                case (int) PARAM_CODE_NETWORK.GetUseNode:
                    return getUseNode();

                case (int)PARAM_CODE_NETWORK.GetNodeList:
                    return getNodeList();

                case (int) PARAM_CODE_NETWORK.SetIPAddress:
                    return setIPAddress((string) param[0]);

                case (int) PARAM_CODE_NETWORK.SetFepPortOffset:
                    return setFepPortOffset((int) param[0]);

                case (int) PARAM_CODE_NETWORK.SetDownIPAddress:
                    return setDownIPAddress((string) param[0]);

                case (int) PARAM_CODE_NETWORK.SetDownPortOffset:
                    return setDownPortOffset((int) param[0]);

                // param[0] is passed on to the dialog as the item to show. Passing null opens it
                // without one.
                case (int) PARAM_CODE_NETWORK.ConfNetwork:
                    return confNetwork(param[0]);

                case (int) PARAM_CODE_NETWORK.ExecServer:
                    return execServer();
            }

            return null;
        }

        /// <summary>
        /// Passing null puts readFile in load mode, where errors appear as message boxes and no
        /// search results are collected.
        /// </summary>
        public void notiProjectLoaded()
        {
            readFile(null);
        }

        /// <summary>
        /// The project's root path and name come from ModuleProject, and the current field values
        /// are written out even if nothing changed.
        /// </summary>
        public void notiSaved()
        {
            ModuleProject moduleProject = ModuleProject.getInstance();

            String rootProjectPath = (String) moduleProject.moduleCommand((int) PARAM_CODE_PROJECT.GetRootProjectPath, null);
            String projectName = (String) moduleProject.moduleCommand((int) PARAM_CODE_PROJECT.GetProjectName, null);
            createNetworkFile(ref rootProjectPath, ref projectName);
        }

        /// <summary>
        /// Uses the same read path as loading, but with search information, so error messages are
        /// suppressed and the matches come back as an ArrayList of SEARCH_AND_REPLACE_RESULT.
        /// </summary>
        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            return readFile(info);
        }

        public int getVersion()
        {
            return m_version;
        }

        #region Return Connected NML Values By Commands

        private string getIPAddress()
        {
            return m_strIPAddress;
        }

        private int getFepPortOffset()
        {
            return m_nFepPortOffset;
        }

        private string getDownIPAddress()
        {
            return m_strDownIPAddress;
        }

        private int getDownPortOffset()
        {
            return m_nDownPortOffset;
        }

        private bool getUseLogin()
        {
            return m_UseLogin;
        }

        private bool getUseConcurrent()
        {
            return m_UseConcurrentClient;
        }

        private object setIPAddress(String addr)
        {
            m_strIPAddress = addr;

            return null;
        }

        private object setFepPortOffset(int offset)
        {
            m_nFepPortOffset = offset;

            return null;
        }

        private object setDownIPAddress(String addr)
        {
            m_strDownIPAddress = addr;

            return null;
        }

        private object setDownPortOffset(int offset)
        {
            m_nDownPortOffset = offset;

            return null;
        }

        private object setUseLogin(bool isUsing)
        {
            m_UseLogin = isUsing;

            return null;
        }

        #endregion
        
        // Protocol Node information

        private object getUseNode()
        {
            return m_UseNodes;
        }

        private object getNodeList()
        {
            return m_NodeList;
        }

        /// <summary>
        /// An empty string means no valid address. readFile also stores "" when the file's value
        /// does not parse as an IP address.
        /// </summary>
        private string m_strIPAddress = "";
        /// <summary>
        /// -1 marks an unset FEP port offset. It is the default, the value after a failed parse,
        /// and the value forced for version-1 files.
        /// </summary>
        private int m_nFepPortOffset = -1;
        /// <summary>
        /// Unlike the FEP offset, a missing or unparsable download offset falls back to 0, not -1.
        /// </summary>
        private int m_nDownPortOffset = 0;
        private string m_strDownIPAddress = "";
        private bool m_UseLogin = false, m_UseConcurrentClient = false;
        private bool m_UseNodes = false;
        /// <summary>
        /// Keyed by node name, so nodes are saved in sorted name order and a name can appear only
        /// once. showNetCfgForm replaces this object with the one from the dialog instead of
        /// copying its entries.
        /// </summary>
        private SortedList m_NodeList = new SortedList();

        /// <summary>
        /// The &amp;&amp; means the file is written only when the dialog ended with OK. The
        /// confirmation message appears only when modifyNetworkFile also returns true, which needs
        /// a non-empty project name.
        /// </summary>
        private object confNetwork(object searchedItem)
        {
            if (showNetCfgForm(searchedItem) && modifyNetworkFile())
            {
                MessageBox.Show(resourceManager.GetString("MSG_MODIFY_NETWORK"));
            }
            return null;
        }

        /// <summary>
        /// Starts a separate executable and does not wait for it. Whatever happens, it returns
        /// null.
        /// </summary>
        private object execServer()
        {
            try
            {
                // MobileServer execute
                string mypath = Application.StartupPath;
                // The server is looked for next to the running executable; a missing file ends in
                // the catch below, and null is returned either way. (Path.Combine: under Mono a
                // backslash would leave the server's own folder out of its assembly search.)
                string filename = System.IO.Path.Combine(mypath, "MobileServer.exe");
                System.Diagnostics.Process.Start(filename);
            }
            catch (Exception)
            {
                string ExceptionCode = "(" + EXCEPTION_CODE.execServer + ")";
                string.Format(ExceptionCode);
            }
            return null;
        }

        /// <summary>
        /// The ref parameters are only read. Returns false and writes nothing when the project name
        /// is null or empty. Otherwise it writes the current fields and returns true.
        /// </summary>
        private bool createNetworkFile(ref string strRootProjectPath, ref string strProjectName)
        {
            if (strProjectName != null && strProjectName.Length > 0)
            {
                Encoding enc = Common.getEUCKREncoding();

                // The root path is joined to the name as plain text, so it must already end in a
                // separator. For example, root "C:\Proj\" and name "Demo" give
                // "C:\Proj\Demo\DATA\Demo.nml".
                string fullDir = string.Format("{0}{1}\\DATA\\", strRootProjectPath, strProjectName);
                string fileName = string.Format("{0}{1}.nml", fullDir, strProjectName);
                // The 17-digit timestamp, down to milliseconds, gives each write its own temp
                // name, so it does not collide with a temp file that readFile is still using.
                string tempName = string.Format("{0}{1}\\DATA\\{2}.tmp", strRootProjectPath, strProjectName, DateTime.Now.ToString("yyyyMMddHHmmssfff"));

                if (!Directory.Exists(fullDir))
                {
                    Directory.CreateDirectory(fullDir);
                }

                // Writes plain XML into the temp file first. Only the encrypted copy is kept under
                // the .nml name.
                XmlTextWriter writer = new XmlTextWriter(tempName, enc);
                writer.Formatting = Formatting.Indented;

                String moduleIP = getIPAddress();
                int modulePort = getFepPortOffset();
                String moduleUploadIP = getDownIPAddress();

                int moduleUploadPort = getDownPortOffset();
                bool moduleLogin = getUseLogin();
                bool moduleConc = getUseConcurrent();

                writer.WriteStartDocument();
                writer.WriteStartElement("NETHEADER");

                writer.WriteAttributeString("version", getVersion().ToString());
                writer.WriteStartElement("SERVER");

                writer.WriteAttributeString("ip", moduleIP);
                writer.WriteAttributeString("fepport", modulePort.ToString());
                writer.WriteAttributeString("downip", moduleUploadIP);

                writer.WriteAttributeString("downport", moduleUploadPort.ToString());
                writer.WriteAttributeString("uselogin", moduleLogin.ToString());
                writer.WriteAttributeString("concurrent", moduleConc.ToString());

                writer.WriteEndElement();
                // With an empty node list, no CLIENT element is written at all, not even its
                // "used" flag.
                if (m_NodeList.Count > 0)	// Node configuration
                {
                    writer.WriteStartElement("CLIENT");
                    writer.WriteAttributeString("used", m_UseNodes.ToString());
                    // Only the values are written. Each node's name also serves as its key in the
                    // list.
                    foreach (object element in m_NodeList.Values)
                    {
                        NodeInfo node = (NodeInfo)element;
                        String name = node.getName;
                        String itype = node.getDevice;
                        String clientid = node.getID;
                        writer.WriteStartElement("NODE");
                        writer.WriteAttributeString("name", name);
                        writer.WriteAttributeString("device", itype);
                        writer.WriteAttributeString("id", clientid);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();

                // The writer has to be closed, so the temp file is flushed, before encryptFile
                // reads it.
                writer.Close();

                // Encrypts the plain temp file into the final .nml path, using the key that
                // initModule registered.
                FileSecurity.encryptFile(tempName, fileName, (String)FileSecurity.fileKeys["Network"]);

                // Removing the temp file right away keeps the plain XML from staying next to the
                // encrypted file.
                if (File.Exists(tempName))
                {
                    File.Delete(tempName);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Only when the dialog returns OK are all eight fields taken from it. On Cancel they keep
        /// their old values and false is returned.
        /// </summary>
        private bool showNetCfgForm(object searchedItem)
        {
            ConfigurationForm dlg = new ConfigurationForm(searchedItem);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_strIPAddress = dlg.getIPAddress();
                m_nFepPortOffset = dlg.getFepPortOffset();
                m_strDownIPAddress = dlg.getDownIPAddress();

                m_nDownPortOffset = dlg.getDownPortOffset();
                m_UseLogin = dlg.getUseLogin();
                m_UseConcurrentClient = dlg.getUseConcurrent();
                m_UseNodes = dlg.getUseNode;
                // From here on the field and the dialog point to the same list object, so later
                // changes to that list through the dialog also show up here.
                m_NodeList = dlg.getNodes;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the same XML layout as createNetworkFile, but finds the root path and project
        /// name itself through ModuleProject. confNetwork uses it after the dialog, and readFile
        /// uses it after a replace.
        /// </summary>
        private bool modifyNetworkFile()
        {
            ModuleProject moduleProject = ModuleProject.getInstance();

            String rootProjectPath = (String) moduleProject.moduleCommand((int) PARAM_CODE_PROJECT.GetRootProjectPath, null);
            String projectName = (String) moduleProject.moduleCommand((int) PARAM_CODE_PROJECT.GetProjectName, null);

            // A missing or empty project name means there is no project to write into, so false is
            // returned and confNetwork shows no message.
            if (projectName != null && projectName.Length > 0)
            {
                Encoding enc = Common.getEUCKREncoding();

                string fullDir = string.Format("{0}{1}\\DATA\\", rootProjectPath, projectName);
                string fileName = string.Format("{0}{1}.nml", fullDir, projectName);
                string tempName = string.Format("{0}{1}\\DATA\\{2}.tmp", rootProjectPath, projectName, DateTime.Now.ToString("yyyyMMddHHmmssfff"));

                if (!Directory.Exists(fullDir))
                {
                    Directory.CreateDirectory(fullDir);
                }

                XmlTextWriter writer = new XmlTextWriter(tempName, enc);
                writer.Formatting = Formatting.Indented;

                String moduleIP = getIPAddress();
                int modulePort = getFepPortOffset();
                String moduleUploadIP = getDownIPAddress();

                int moduleUploadPort = getDownPortOffset();
                bool moduleLogin = getUseLogin();
                bool moduleConc = getUseConcurrent();

                writer.WriteStartDocument();
                writer.WriteStartElement("NETHEADER");

                writer.WriteAttributeString("version", getVersion().ToString());
                writer.WriteStartElement("SERVER");

                writer.WriteAttributeString("ip", moduleIP);
                writer.WriteAttributeString("fepport", modulePort.ToString());
                writer.WriteAttributeString("downip", moduleUploadIP);

                writer.WriteAttributeString("downport", moduleUploadPort.ToString());
                writer.WriteAttributeString("uselogin", moduleLogin.ToString());
                writer.WriteAttributeString("concurrent", moduleConc.ToString());
                writer.WriteEndElement();

                if (m_NodeList.Count > 0)	// Node configuration
                {
                    writer.WriteStartElement("CLIENT");
                    writer.WriteAttributeString("used", m_UseNodes.ToString());
                    foreach (object element in m_NodeList.Values)
                    {
                        NodeInfo node = (NodeInfo)element;
                        String name = node.getName;
                        String itype = node.getDevice;
                        String clientid = node.getID;
                        writer.WriteStartElement("NODE");
                        writer.WriteAttributeString("name", name);
                        writer.WriteAttributeString("device", itype);
                        writer.WriteAttributeString("id", clientid);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();

                writer.Close();

                // The same encrypt-then-delete order as in createNetworkFile. The temp file must
                // be complete and closed before encryption.
                FileSecurity.encryptFile(tempName, fileName, (String)FileSecurity.fileKeys["Network"]);

                if (File.Exists(tempName))
                {
                    File.Delete(tempName);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// A null searchPara means a project load. Otherwise searchPara must be a
        /// SEARCH_AND_REPLACE_INFO. In both cases the fields are rebuilt from the file, and the
        /// list of search matches is returned; it is empty after a load or an error.
        /// </summary>
        private object readFile(object searchPara)
        {
            // All fields are reset first. Then a missing, malformed or unreadable file leaves the
            // defaults in place rather than the previous project's values.
            m_strIPAddress = "";
            m_nFepPortOffset = -1;
            m_UseLogin = false;
            m_UseConcurrentClient = false;

            m_strDownIPAddress = "";
            m_nDownPortOffset = 0;
            m_UseNodes = false;
            m_NodeList.Clear();
            ArrayList searchResults = new ArrayList();

            ModuleProject moduleProject = ModuleProject.getInstance();

            String rootProjectPath = (String) moduleProject.moduleCommand((int) PARAM_CODE_PROJECT.GetRootProjectPath, null);
            String projectName = (String) moduleProject.moduleCommand((int) PARAM_CODE_PROJECT.GetProjectName, null);
            // {1} is used twice, giving <root><name>\DATA\<name>.nml, the same path that the
            // writers build.
            string fileName = string.Format("{0}{1}\\DATA\\{1}.nml", rootProjectPath, projectName);

            string tempName = string.Format("{0}{1}\\DATA\\{2}.tmp", rootProjectPath, projectName, DateTime.Now.ToString("yyyyMMddHHmmssfff"));

            try
            {
                // A project without an .nml file gets one written from the defaults just set, so
                // the decrypt below has a file to read.
                if (File.Exists(fileName) == false)		// Imported Project, No network NML file Exception
                {
                    createNetworkFile(ref rootProjectPath, ref projectName);
                }

                // The file is decrypted into a timestamped temp file. The finally block deletes
                // that file whether parsing succeeds or throws.
                FileSecurity.decryptFile(fileName, tempName, (String)FileSecurity.fileKeys["Network"]);

                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // Refuses DTDs and resolves no external resources, so the decrypted XML cannot
                // pull in other files or expand entities.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;

                XPathDocument doc;
                using (XmlReader reader = XmlReader.Create(tempName, readerSettings))
                {
                    doc = new XPathDocument(reader);
                }
                XPathNavigator nav = doc.CreateNavigator();

                // Exactly one root NETHEADER is accepted. Any other count skips the whole parse
                // and leaves the reset defaults.
                XPathNodeIterator netHeadIter = nav.Select("/NETHEADER");

                // Shows the format message only during a load. During a search an invalid file
                // just gives no results.
                if (netHeadIter.Count != 1)		// [START] invalid file format exception
                {
                    if (searchPara == null)
                    {
                        MessageBox.Show(resourceManager.GetString("MSG_INVALID_FILE_FORMAT"));
                    }
                }
                else
                {
                    netHeadIter.MoveNext();

                    bool isModified = false;
                    string version = netHeadIter.Current.GetAttribute("version", "");
                    int ver = -1;
                    // Example: version="2" parses to 2 and takes the current path, while a missing
                    // or non-numeric value such as "x" falls back to 1.
                    if (version == null || !Int32.TryParse(version, out ver))
                    {
                        ver = 1;	// invalid version, set as version 1
                    }

                    XPathNodeIterator moduleIter = nav.Select("/NETHEADER/SERVER");
                    moduleIter.MoveNext();
                    XPathNavigator moduleNav = moduleIter.Current;

                    String ip = moduleNav.GetAttribute("ip", "");
                    string strFepOffset = moduleNav.GetAttribute("fepport", "");
                    String ips = moduleNav.GetAttribute("downip", "");
                    string strDownOffset = moduleNav.GetAttribute("downport", "");
                    string strUseLogin = moduleNav.GetAttribute("uselogin", "");
                    string strConcurrent = moduleNav.GetAttribute("concurrent", "");

                    // Only the two IP attributes and the node names are searched. Ports and flags
                    // are never matched or replaced.
                    if (searchPara != null)
                    {
                        SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO) searchPara;

                        // A non-null return means a match. That text is also kept as the new
                        // value, so during a replace the fields end up holding the replaced text.
                        String searchRet = SharedEdit.SearchAndReplace(ip, info);

                        if (searchRet != null)
                        {
                            if (info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
                            {
                                isModified = true;
                            }

                            SEARCH_AND_REPLACE_RESULT retInfo;
                            retInfo.Module = (int)MODULES.Network;
                            retInfo.FileName = "*Configuration*";
                            retInfo.Ref = searchRet;
                            retInfo.Location = "IP";
                            retInfo.SearchedStr = ip;

                            searchResults.Add(retInfo);

                            ip = searchRet;
                        }

                        // The download IP is reported with Location "IP" as well, so a caller
                        // cannot tell it from the server IP by location alone.
                        searchRet = SharedEdit.SearchAndReplace(ips, info);

                        if (searchRet != null)
                        {
                            if (info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
                            {
                                isModified = true;
                            }

                            SEARCH_AND_REPLACE_RESULT retInfo;
                            retInfo.Module = (int)MODULES.Network;
                            retInfo.FileName = "*Configuration*";
                            retInfo.Ref = searchRet;
                            retInfo.Location = "IP";
                            retInfo.SearchedStr = ips;

                            searchResults.Add(retInfo);

                            ips = searchRet;
                        }
                    }

                    // In version-1 files the "ip" attribute held the download address. It is moved
                    // to the download IP field, and the server IP and FEP offset stay unset.
                    if (ver == 1)		// version 1 structure
                    {
                        m_nFepPortOffset = -1;
                        m_strIPAddress = "";
                        m_strDownIPAddress = ip;
                    }
                    else
                    {
                        // Text that does not parse as an IP address, such as "abc", is stored as
                        // "" rather than kept.
                        System.Net.IPAddress ipaddr = null;
                        if (!System.Net.IPAddress.TryParse(ip, out ipaddr))
                        {
                            m_strIPAddress = "";
                        }
                        else
                        {
                            m_strIPAddress = ip;
                        }
                        // Example: fepport="3" gives 3, while an empty or non-numeric value gives
                        // -1.
                        int fepOffset = -1;
                        if (Int32.TryParse(strFepOffset, out fepOffset))
                        {
                            m_nFepPortOffset = fepOffset;
                        }
                        else
                        {
                            m_nFepPortOffset = -1;
                        }
                        if (!System.Net.IPAddress.TryParse(ips, out ipaddr))
                        {
                            m_strDownIPAddress = "";
                        }
                        else
                        {
                            m_strDownIPAddress = ips;
                        }
                    }

                    // Applies to every version. A parsed value is kept as-is, and otherwise the
                    // offset becomes 0.
                    int downOffset = -1;

                    if (!Int32.TryParse(strDownOffset, out downOffset))
                    {
                        m_nDownPortOffset = 0;
                    }
                    else
                    {
                        m_nDownPortOffset = downOffset;
                    }

                    // Boolean.Parse accepts "True" or "False" in any case, which is what the
                    // writers produce through bool.ToString. Any other non-empty text throws
                    // FormatException, which the SystemException handler below catches.
                    if (strUseLogin != null && strUseLogin.Length > 0)
                    {
                        m_UseLogin = Boolean.Parse(strUseLogin);
                    }
                    else
                    {
                        m_UseLogin = false;
                    }

                    if (strConcurrent != null && strConcurrent.Length > 0)
                    {
                        m_UseConcurrentClient = Boolean.Parse(strConcurrent);
                    }
                    else
                    {
                        m_UseConcurrentClient = false;
                    }

                    // -------------------------------------------------------------------------
                    // Protocol Node setting
                    moduleIter = nav.Select("/NETHEADER/CLIENT");
                    moduleIter.MoveNext();
                    moduleNav = moduleIter.Current;
                    String used = moduleNav.GetAttribute("used", "");

                    // Read separately from the NODE elements, so the flag and the node list are
                    // restored independently of each other.
                    if (used != null && used.Length > 0)
                    {
                        m_UseNodes = Boolean.Parse(used);
                    }
                    else
                    {
                        m_UseNodes = false;
                    }

                    // -------------------------------------------------------------------------
                    // Node List Construct
                    moduleIter = nav.Select("/NETHEADER/CLIENT/NODE");
                    // Visits every NODE under CLIENT in document order. A file with no such
                    // elements leaves the list empty.
                    while (moduleIter.MoveNext())
                    {
                        moduleNav = moduleIter.Current;

                        String nodeName = moduleNav.GetAttribute("name", "");
                        String nodeDevice = moduleNav.GetAttribute("device", "");
                        String nodeClientId = moduleNav.GetAttribute("id", "");
                        // A node missing any of its name, device or id is skipped silently, so an
                        // incomplete entry is dropped on the next save.
                        if (nodeName != null && nodeName.Length > 0
                            && nodeDevice != null && nodeDevice.Length > 0
                            && nodeClientId != null && nodeClientId.Length > 0)
                        {
                            // Only the name is searched. Device and id are never matched.
                            if (searchPara != null)
                            {
                                SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;
                                String searchRdevice = SharedEdit.SearchAndReplace(nodeName, info);
                                if (searchRdevice != null)
                                {
                                    if (info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
                                    {
                                        isModified = true;
                                    }
                                    SEARCH_AND_REPLACE_RESULT retInfo;
                                    retInfo.Module = (int)MODULES.Network;
                                    retInfo.FileName = "*Configuration*";
                                    retInfo.Ref = searchRdevice;
                                    retInfo.Location = "NODE";
                                    retInfo.SearchedStr = nodeName;
                                    searchResults.Add(retInfo);
                                    nodeName = searchRdevice;
                                }
                            }

                            // After a replace, two nodes can end up with the same name. Only the
                            // first one is kept, and later ones with that name are dropped.
                            if (!m_NodeList.ContainsKey(nodeName))	// Prevent Duplicated ID
                            {
                                NodeInfo node = new NodeInfo(nodeName, nodeDevice, nodeClientId);
                                m_NodeList.Add(node.getName, node);
                            }
                        }
                    }

                    // -------------------------------------------------------------------------
                    if (isModified)
                    {
                        // Writes back the replaced values collected above. A search that only
                        // finds text sets no flag, so the file stays untouched.
                        modifyNetworkFile();
                    }
                }
            }
            catch (SystemException)
            {
                // Covers the decrypt, parse and Boolean.Parse failures. Fields already set before
                // the failure stay set, and searches fail without any message.
                if (searchPara == null)
                {
                    MessageBox.Show(resourceManager.GetString("MSG_READING_ERROR") + "("+(EXCEPTION_CODE.InitNetwork)+")");
                }
            }
            finally
            {
                // Runs after both success and error, so the decrypted plain copy never outlives
                // the call.
                if (File.Exists(tempName))
                {
                    File.Delete(tempName);
                }
            }

            return searchResults;
        }

    }
}
