/*
 * Loads the tag list of the open project from its dml XML file into a static sorted list and
 * exposes it through moduleCommand, together with the start, stop, busy and write commands.
 * initModule registers the decryption key and loads the list, and start then hands reading over to
 * ClientReadRun, whose readers fill in the values. Tag writes go either to a ClientWriteRun over
 * the network or, when no port offset is set, straight to the COM object; the reply lists the tags
 * that could not be written.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Xml.XPath;
using System.Xml;
using System.IO;

using NSSharedRun;
using NSCommon;

namespace NSDBRun
{
    public class DBMain : IModuleSharedRun, IRunning
    {
        public static System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("NSDBRun.ResourceMain", Assembly.GetExecutingAssembly());
        /// <summary>
        /// Culture given to reader threads when they are created; updateUI replaces it.
        /// </summary>
        public static System.Globalization.CultureInfo moduleLang = System.Threading.Thread.CurrentThread.CurrentCulture;

        // DBMAIN은 dml 파일의 버젼을 2로함.
        private static int m_version = 2;

        private bool IsBusy => m_isBusy;
        /// <summary>
        /// Static, so it is set by the UDP read client while it registers tags and read back
        /// through GetBusy.
        /// </summary>
        public static bool SetBusy { set => m_isBusy = value; }

        /// <summary>
        /// Keys are tag paths plus their :DESC companions, and values stay null until a reader
        /// stores one. Because this is a SortedList, positions follow key sort order rather than
        /// file order, and the UDP protocol addresses entries by that position.
        /// </summary>
        private static System.Collections.SortedList m_DBList = new System.Collections.SortedList();
        private static bool m_isBusy = false;

        /// <summary>
        /// Walks the XML tree recursively. A TAG element becomes an entry named by the upper-cased
        /// names on its path joined with dots, and any other element adds its own name to the
        /// prefix. For example, an element named line1 holding a TAG named temp yields LINE1.TEMP
        /// and LINE1.TEMP:DESC.
        /// </summary>
        private void addXmlNodeToList(System.Xml.XmlNode xmlNode, string path)
        {
            if (xmlNode.HasChildNodes)  // data영역에 List방식을 한번더 사용하는 부분입니다.... 
            {
                System.Xml.XmlNodeList xmlNodeList = xmlNode.ChildNodes;
                for (int i = 0; i < xmlNodeList.Count; i++)
                {
                    System.Xml.XmlNode childNode = xmlNode.ChildNodes[i];

                    System.Xml.XmlAttributeCollection files = childNode.Attributes;
                    System.Xml.XmlAttribute name = files["name"];
                    if (childNode.Name == "TAG")
                    {
                        string strTAG = string.Format("{0}{1}", path, name.Value.ToUpper());

                        // A duplicate path is skipped, so the first TAG with a given path wins and
                        // its :DESC entry is added only once.
                        if (strTAG != null && strTAG.Length > 0 && !m_DBList.ContainsKey(strTAG))
                        {
                            m_DBList.Add(strTAG, null);
                            m_DBList.Add(string.Format("{0}:DESC", strTAG), null);
                        }
                    }
                    else
                    {
                        string name2 = string.Format("{0}{1}.", path, name.Value.ToUpper());
                        addXmlNodeToList(childNode, name2);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a plain dml file exists (or has been decrypted from DATA), passes
        /// the header check and has been loaded into the list.
        /// </summary>
        private bool initDBList()
        {
            bool ret = false;

            // Clearing first discards any earlier load, even when this one fails.
            m_DBList.Clear();

            ModuleProject modPrj = ModuleProject.getInstance();
            ModuleServer modLog = ModuleServer.getInstance();

            string prjdir = (string)modPrj.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string prjname = (string)modPrj.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            // The root path is joined without adding a separator, so root R\ and project A give
            // R\A\A.dml.
            string strDMLpath = string.Format("{0}{1}\\{1}.dml", prjdir, prjname);

            try
            {
                // If only the encrypted copy under DATA exists, it is decrypted to the plain path
                // and then loaded from there.
                if (File.Exists(strDMLpath) == false)
                {
                    string secureDMLpath = string.Format("{0}{1}\\DATA\\{1}.dml", prjdir, prjname);

                    if (File.Exists(secureDMLpath) == false)
                    {
                        object[] param = new object[] { resourceManager.GetString("MSG_NO_EXIST_FILE"), (int)MSGTYPE.Alert };
                        modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                        ret = false;
                    }
                    else
                    {
                        // The key used is the one initModule registers under DB.
                        FileSecurity.decryptFile(secureDMLpath, strDMLpath, (string)FileSecurity.fileKeys["DB"]);
                    }
                }

                if (File.Exists(strDMLpath))
                {
                    // version check
                    XPathDocument xDocChk = new XPathDocument(strDMLpath);
                    XPathNavigator xnmChk = xDocChk.CreateNavigator();
                    // The root element has to be DBHEADER; otherwise loading stops with an
                    // invalid-format alert.
                    XPathNodeIterator xnavChk = xnmChk.Select("/DBHEADER");

                    object[] param = null;
                    if (xnavChk.Count != 1)
                    {
                        param = new object[] { resourceManager.GetString("MSG_INVALID_FILE_FORMAT"), (int)MSGTYPE.Alert };
                        modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);

                        return false;
                    }
                    xnavChk.MoveNext();

                    string tmpver = xnavChk.Current.GetAttribute("version", "");

                    int ver = -1;
                    // A version above 2 is rejected. A lower, missing or unparsable version only
                    // logs a notice, and the file is still loaded.
                    if (tmpver != null && int.TryParse(tmpver, out ver))
                    {
                        if (ver > m_version)
                        {
                            param = new object[] { resourceManager.GetString("MSG_READ_HIGH_VERSION"), (int)MSGTYPE.Alert };
                            modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                            return false;
                        }
                        else if (ver < m_version)
                        {
                            param = new object[] { resourceManager.GetString("MSG_READ_LOWER_VERSION"), (int)MSGTYPE.Notification };
                            modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                        }
                    }
                    else
                    {
                        param = new object[] { resourceManager.GetString("MSG_READ_LOWER_VERSION"), (int)MSGTYPE.Notification };
                        modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                    }

                    // xmldocument
                    XmlDocument xDocument = new XmlDocument();
                    // The file is parsed a second time as an XmlDocument for the tree walk. The
                    // walk starts below the DBHEADER root, so the root's own name never appears in
                    // a tag path.
                    xDocument.Load(strDMLpath);

                    addXmlNodeToList(xDocument.DocumentElement, "");
                    ret = true;
                }
            }
            catch (SystemException)
            {
                // Exceptions derived from SystemException, which include XML parse and file IO
                // errors, end in one alert and a false result.
                string strmsg = string.Format("{0}({1})", resourceManager.GetString("MSG_READING_ERROR"), (int)EXCEPTION_CODE.InitDBList);
                object[] param = new object[] { strmsg, (int)MSGTYPE.Alert };
                modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Takes a write request whose tag=value pairs start at byte 2, separated by \x1 and ended
        /// by a zero byte, and returns a reply frame of the same length.
        /// </summary>
        private byte[] writeTags(byte[] srcBytes)
        {
            System.Text.Encoding ksc = Common.getEUCKREncoding();

            int nDataIndex = 2;
            string data = ksc.GetString(srcBytes, nDataIndex, srcBytes.Length - nDataIndex);

            ModuleNetwork modNet = ModuleNetwork.getInstance();
            int primaryClientId = (int)modNet.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);

            // With a port offset, the whole request goes to a new ClientWriteRun that is
            // terminated after its single exchange, and its reply is returned unchanged.
            if (primaryClientId != -1)
            {
                ClientWriteRun cwr = new ClientWriteRun();
                byte[] recvData = cwr.writeTags(srcBytes);
                cwr.terminate();
                cwr = null;

                return recvData;
            }
            else
            {
                string[] strEachTag;
                string[] tmp = data.Split(new Char[] { '\0' });
                if (tmp.Length < 1)
                {
                    return null;
                }

                strEachTag = tmp[0].Split(new Char[] { '\x1' });
                if (strEachTag.Length < 1)
                {
                    return null;
                }

                System.Collections.ArrayList failtags = new System.Collections.ArrayList();
                for (int i = 0; i < strEachTag.Length; i++)
                {
                    bool isSuccess = false;
                    // An entry without '=' counts as a failure, and an entry with more than one
                    // '=' keeps only the text up to the second '=' as its value.
                    string[] res = strEachTag[i].Split(new Char[] { '=' });
                    if (res.Length < 2)
                    {
                        isSuccess = false;
                    }
                    else
                    {
                        string strTag = res[0];
                        string strVlaue = res[1];

                        // Every write needs the COM object, and without it each tag fails.
                        ModuleWelrozaX mdWelroza = SharedRun.getWelrozaObject();
                        if (mdWelroza.m_comObject != null)
                        {
                            isSuccess = mdWelroza.SetTagVal(strTag, strVlaue);
                        }
                        else
                        {
                            isSuccess = false;
                        }
                    }

                    // fail
                    if (isSuccess == false)
                    {
                        failtags.Add(res[0]);
                    }
                }

                // real output
                byte[] retValue = new byte[srcBytes.Length];

                retValue[0] = 0;
                retValue[1] = (byte)'w';

                int nTagIndex = 2;
                for (int i = 0; i < failtags.Count; i++)
                {
                    string tmpTag = (string)failtags[i];

                    int nTagLen = ksc.GetByteCount(tmpTag);
                    byte[] binTag = ksc.GetBytes(tmpTag);

                    Array.Copy(binTag, 0, retValue, nTagIndex, nTagLen);
                    nTagIndex += nTagLen;
                    retValue[nTagIndex++] = (byte)'\x1';
                }

                if (nTagIndex != 2)
                {
                    // The separator after the last name is overwritten with the terminator.
                    retValue[nTagIndex - 1] = (byte)'\0';
                }
                else
                {
                    retValue[nTagIndex] = (byte)'\0';
                }

                return retValue;
            }
        }

        private Object getDBList()
        {
            // Returns the live list itself rather than a copy, so callers change the module's own
            // entries.
            return m_DBList;
        }

        private bool start()
        {
            return ClientReadRun.start();
        }

        private bool stop()
        {
            return ClientReadRun.stop();
        }

        public int getVersion()
        {
            return m_version;
        }

        public bool initModule()
        {
            // The DB key is registered before loading because initDBList decrypts with it.
            if (FileSecurity.fileKeys.Contains("DB") == false)
            {
                FileSecurity.fileKeys.Add("DB", "DMLFILES");
            }

            bool initSuccess = initDBList();

            return initSuccess;
        }

        public void releaseModule()
        {
            removeDBList();
        }

        public static void removeDBList()
        {
            m_DBList.Clear();
        }

        /// <summary>
        /// Unknown codes return null. WriteTags expects param[0] to be the request frame as a
        /// byte[].
        /// </summary>
        public Object moduleCommand(int code, object[] param)
        {
            switch (code)
            {
                case (int)PARAM_CODE_DB.GetBusy:
                    return IsBusy;

                case (int)PARAM_CODE_DB.GetDBList:
                    return getDBList();

                case (int)PARAM_CODE_DB.WriteTags:
                    return writeTags((byte[])param[0]);

                case (int)PARAM_CODE_DB.Stop:
                    return stop();

                case (int)PARAM_CODE_DB.Start:
                    return start();
            }

            return null;
        }

        public void updateUI(object lang)
        {
            // Only threads created after this call pick up the new culture.
            moduleLang = (System.Globalization.CultureInfo)lang;
        }

        public void startModule()
        {
            // The result of start is discarded; with an empty list, or while a reader already
            // runs, nothing happens.
            ClientReadRun.start();
        }

        public void stopModule()
        {
            ClientReadRun.stop();
        }

    }
}
