/*
 * Loads alarm definitions from the project's .aml XML file into one static list that every caller
 * shares. moduleCommand hands that list to the polling thread in AlarmRun, which reads the same
 * object rather than a copy. initModule fills the list, and startModule or the Start command
 * launches polling. releaseModule flushes buffered log entries, clears the list and stops the
 * thread, in that order. AlarmLogInfo records one alarm transition with its creation time, and
 * AlarmMsgStorer buffers these records in memory until they are appended to an hourly .aog XML
 * file under the project's ALMLOG folder.
 */
using System;
using System.Collections;
using System.Xml.XPath;
using System.IO;
using System.Resources;
using System.Threading;

using NSSharedRun;
using NSCommon;

namespace NSAlarmRun
{
    /// <summary>   
    /// 알람 관련 IRunning Interface의 구현체입니다.
    /// ModuleAlarm에서 Command로 주로 수행됩니다.
    /// 1) 파일로부터 알람 리스트를 읽어들이고 알람을 시작 & 종료합니다.
    /// </summary>
    public class AlarmMain : IModuleSharedRun, IRunning
    {
        /// <summary>
        /// Supplies the localized texts used for load errors, default alarm messages and the start
        /// and stop notices.
        /// </summary>
        public static ResourceManager resourceManager = new ResourceManager("NSAlarmRun.ResourceMain", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Culture given to the polling thread when AlarmRun.start creates it; a later change by
        /// updateUI reaches only threads started afterwards.
        /// </summary>
        public static System.Globalization.CultureInfo moduleLang = Thread.CurrentThread.CurrentCulture;

        /// <summary>
        /// Highest file format version initAlarmList accepts; getVersion also returns it.
        /// </summary>
        static int m_version = 1;

        /// <summary>
        /// Single alarm list shared by the static editors below and by getAlarmList, and through
        /// that by the AlarmRun polling thread, which iterates this same object.
        /// </summary>
        static ArrayList m_alarmList = new ArrayList();

        /// <summary>
        /// Appends without a duplicate check, so two entries can share a tag name; setEditAlarmList
        /// would then update both, while setRemoveAlarmList removes only the first.
        /// </summary>
        public static void setAddAlarmList(AlarmInfo pInfo)
        {
            m_alarmList.Add(pInfo);
        }

        /// <summary>
        /// Copies threshold, comparison and both messages into every entry whose tag name matches;
        /// the generated flag and receiver lists are left as they are, and nothing is added when no
        /// entry matches.
        /// </summary>
        public static void setEditAlarmList(AlarmInfo pInfo)
        {
            for (int i = 0; i < m_alarmList.Count; ++i )
            {
                AlarmInfo curInfo = (AlarmInfo)m_alarmList[i];

                if (pInfo.getTagName() == curInfo.getTagName())
                {
                    curInfo.setTagValue(pInfo.getTagValue());
                    curInfo.setOperation(pInfo.getOperation());
                    curInfo.setGenMsg(pInfo.getGenMsg());
                    curInfo.setRelMsg(pInfo.getRelMsg());
                }
            }
        }

        public static void setRemoveAlarmList(String info)
        {
            int idx = 0;
            
            // Stops at the first entry with the given tag name and leaves idx equal to Count when
            // none matches; with entries A, B, C and name B, idx ends at 1.
            for(idx = 0; idx < m_alarmList.Count; ++idx)
            {
                AlarmInfo curInfo = (AlarmInfo)m_alarmList[idx];
                
                if (curInfo.getTagName() == info)
                {
                    break;
                }
            }

            // 찾은 경우..
            if (idx != m_alarmList.Count)
            {
                m_alarmList.RemoveAt(idx);
            }
        }

        /// <summary>
        /// Called before every reload and on release; when the polling thread sees the emptied
        /// list, it ends itself and logs its stop notice.
        /// </summary>
        public static void removeAlarmList()
        {
            m_alarmList.Clear();
        }

		/// <summary>   
		/// XML로부터 Alarm Info을 m_alarmList에 담아 둡니다.    
		/// </summary>
        public static bool initAlarmList()
        {
            // Clears first, so a reload replaces the list instead of appending to it, and the list
            // stays empty when the file is absent.
            removeAlarmList();

            ModuleServer moduleServer = ModuleServer.getInstance();

            ModuleProject moduleProject = ModuleProject.getInstance();
            string strProjectPath = (string)(moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null));
            string strProjectName = (string)(moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null));

            // Joins root and name with no separator after the root, so the root must end in one:
            // root P\ and project Demo give P\Demo\Demo.aml.
            string file = string.Format("{0}{1}\\{1}.aml", strProjectPath, strProjectName);

            try
            {
                // A missing file is not an error: loading succeeds with an empty list, and
                // AlarmRun.start then declines to start.
                if (!File.Exists(file))
                    return true;

                XPathDocument doc;
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                // With no resolver, the reader does not fetch external entities or DTDs that the
                // file references.
                settings.XmlResolver = null;
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(file, settings))
                {
                    doc = new XPathDocument(reader);
                }
                XPathNavigator nav = doc.CreateNavigator();

                XPathNodeIterator iterRoot = nav.Select("/ALMHEADER");

                object[] param = null;

                // Exactly one ALMHEADER root is required; otherwise the failure is logged with the
                // value 2 and nothing is loaded.
                if (iterRoot.Count != 1)
                {
                    param = new object[] { resourceManager.GetString("MSG_INVALID_FILE_FORMAT"), 2 };
                    moduleServer.moduleCommand((int) PARAM_CODE_SERVER.InsertLogMsg, param);

                    return false;
                }

                iterRoot.MoveNext();

                // GetAttribute returns an empty string, not null, for a missing attribute, so a
                // missing version fails TryParse and takes the else branch below.
                string strVersion = iterRoot.Current.GetAttribute("version", "");

                int version = -1;

                // A version above m_version stops loading with false, while an older, missing or
                // non-numeric version only logs a notice with the value 0 and the file is still
                // read; with m_version 1, version 2 is rejected and version 0 is read.
                if (strVersion != null && int.TryParse(strVersion, out version))
                {
                    if (version > m_version)
                    {
                        param = new object[] { resourceManager.GetString("MSG_READ_HIGH_VERSION"), 2 };
                        moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);

                        return false;
                    }
                    else if (version < m_version)
                    {
                        param = new object[] { resourceManager.GetString("MSG_READ_LOWER_VERSION"), 0 };
                        moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                    }
                }
                else
                {
                    param = new object[] { resourceManager.GetString("MSG_READ_LOWER_VERSION"), 0 };
                    moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                }

                // Each ALARM element yields one AlarmInfo, appended only after its TAG and EVENT
                // children are read, so an exception midway keeps the alarms already added.
                XPathNodeIterator iterAlarm = nav.Select("/ALMHEADER/ALARMBASE/ALARM");

                while (iterAlarm.MoveNext())
                {
                    XPathNavigator navAlm = iterAlarm.Current;
                    // Tag attributes come from the TAG child; the entry gets no tag, threshold or
                    // comparison unless name, comp and value are all non-empty, yet it is still
                    // added to the list below.
                    navAlm.MoveToChild("TAG", "");

                    AlarmInfo info = new AlarmInfo();

                    string strTagName = navAlm.GetAttribute("name", "");
                    string strComp = navAlm.GetAttribute("comp", "");
                    string value = navAlm.GetAttribute("value", "");

                    if (strTagName != null && strTagName.Length > 0 && strComp != null && strComp.Length > 0 && (value != null && value.Length > 0))
                    {
                        info.setTagName(strTagName);
                        info.setTagValue(value);

                        int nCompTag = 0;

                        // Comp is the integer OPERATIONS value; an unknown number or text that
                        // does not parse falls back to EQ.
                        if (int.TryParse(strComp, out nCompTag))
                        {
                            switch (nCompTag)
                            {
                                case (int)OPERATIONS.MORE_BIGGER_OR_EQ:
                                    info.setOperation(OPERATIONS.MORE_BIGGER_OR_EQ);
                                    break;
                                case (int)OPERATIONS.MORE_LESS_OR_EQ:
                                    info.setOperation(OPERATIONS.MORE_LESS_OR_EQ);
                                    break;
                                case (int)OPERATIONS.MORE_BIGGER:
                                    info.setOperation(OPERATIONS.MORE_BIGGER);
                                    break;
                                case (int)OPERATIONS.MORE_LESS:
                                    info.setOperation(OPERATIONS.MORE_LESS);
                                    break;
                                default:
                                    info.setOperation(OPERATIONS.EQ);
                                    break;
                            }
                        }
                        else
                        {
                            info.setOperation(OPERATIONS.EQ);
                        }
                    }

                    // Returns to ALARM so its EVENT children can be walked; the do-while visits
                    // the first EVENT and each following sibling.
                    navAlm.MoveToParent();
                    if (navAlm.MoveToChild("EVENT", ""))
                    {
                        do
                        {
                            // generate 0 marks the event that raises the alarm and 1 the one that
                            // releases it; any other value leaves both message and receivers
                            // unset.
                            string strGenID = navAlm.GetAttribute("generate", "");

                            if (navAlm.MoveToChild("SENDTO", ""))
                            {
                                if (navAlm.MoveToChild("MESSAGE", ""))
                                {
                                    string strMsg = navAlm.GetAttribute("value", "");

                                    if (strGenID == "0")
                                    {
                                        // An empty message is replaced by the localized default
                                        // with the tag name inserted; when MESSAGE is absent no
                                        // text is set here, and AlarmRun substitutes the same
                                        // default when the alarm changes state.
                                        if (strMsg == null || strMsg.Length <= 0)
                                            strMsg = string.Format(resourceManager.GetString("MSG_DEFAULT_ALARM_ON"), strTagName);

                                        info.setGenMsg(strMsg);
                                    }
                                    else if (strGenID == "1")
                                    {
                                        if (strMsg == null || strMsg.Length <= 0)
                                            strMsg = string.Format(resourceManager.GetString("MSG_DEFAULT_ALARM_OFF"), strTagName);

                                        info.setRelMsg(strMsg);
                                    }
                                }

                                navAlm.MoveToParent();

                                if (navAlm.MoveToChild("RECEIVER", ""))
                                {//alarm - event - sendto - receiver
                                    // Receiver numbers become keys of a SortedList, which orders
                                    // them, and the ContainsKey test drops duplicates; the values
                                    // stay null.
                                    SortedList sendlist = new SortedList();

                                    do
                                    {
                                        string strUserValue = navAlm.GetAttribute("value", "");
                                        int nUserValue = -1;

                                        bool bOk = int.TryParse(strUserValue, out nUserValue);

                                        // In a do-while, continue jumps to the MoveToNext test, so
                                        // a non-numeric value skips only that sibling.
                                        if (!bOk)
                                        {
                                            continue;
                                        }
                                        else
                                        {
                                            if (!sendlist.ContainsKey(nUserValue))
                                            {
                                                sendlist.Add(nUserValue, null);
                                            }
                                        }
                                    } while (navAlm.MoveToNext());

                                    // The receiver set goes to the list that matches the event's
                                    // generate value, just as the message did.
                                    if (strGenID == "0")
                                    {
                                        info.setGenUserList(sendlist);
                                    }
                                    else if (strGenID == "1")
                                    {
                                        info.setRelUserList(sendlist);
                                    }

                                    navAlm.MoveToParent();
                                }

                                navAlm.MoveToParent();
                            }
                        } while (navAlm.MoveToNext()); //alarm - event
                    }

                    m_alarmList.Add(info);
                }

            }
            catch (SystemException)
            {
                // XmlException and IOException derive from SystemException, so malformed XML or an
                // unreadable file ends up here and is logged with the InitAlarmList code, and the
                // method returns false.
                string strError = string.Format("{0}({1})", resourceManager.GetString("MSG_READING_ERROR"), EXCEPTION_CODE.InitAlarmList);
                object[] param = new object[] { strError, 2 };
                moduleServer.moduleCommand((int) PARAM_CODE_SERVER.InsertLogMsg, param);

                return false;
            }

            return true;
        }
    
		/// <summary>
		/// Returns the live list object, not a copy, so AlarmRun sees later adds, edits and
		/// removals.
		/// </summary>
		private object getAlarmList()
		{
			return m_alarmList;
		}

		private bool start()
		{
			return AlarmRun.start();
		}

		private bool stop()
		{
			return AlarmRun.stop();
		}

		public int getVersion()
		{
			return m_version;
		}

		/// <summary>
		/// Only loads the list; polling starts separately, through startModule or the Start
		/// command.
		/// </summary>
		public bool initModule()
		{
            bool ret = initAlarmList();

            return ret;
		}

		public void releaseModule()
		{
            // Pending log records are written before the list is cleared and the thread stopped,
            // so transitions since the last hourly write are kept.
            if (AlarmMsgStorer.getCount() > 0)
                AlarmMsgStorer.writeFileForAllData();

            removeAlarmList();
            AlarmRun.stop();
		}

		/// <summary>
		/// Handles three alarm codes, and any other code returns null; param is ignored in every
		/// case, and Start and Stop return AlarmRun's bool boxed as object.
		/// </summary>
		public object moduleCommand(int code, object[] param)
		{
			switch(code)
			{
				case (int) PARAM_CODE_ALARM.GetAlarmList :
					return getAlarmList();
				case (int) PARAM_CODE_ALARM.Stop :
					return stop();
				case (int) PARAM_CODE_ALARM.Start :
					return start();
				default :
					break;
			}

			return null;
		}

		public void updateUI(object lang)
		{
            // The cast throws InvalidCastException when lang is not a CultureInfo.
            moduleLang = (System.Globalization.CultureInfo)lang;
		}

		public void startModule()
		{
			// Unlike the Start command, this discards AlarmRun.start's result, so an empty list or
			// an already running thread goes unnoticed.
			AlarmRun.start();
		}

		public void stopModule()
		{
			AlarmRun.stop();
		}
	};

    /// <summary>
    /// One alarm transition as written to the log file: tag, live value, message, status 1 for
    /// raised or 0 for released, and the moment the record was created.
    /// </summary>
    public class AlarmLogInfo
    {
        private DateTime m_genTime;
        private int m_nStatus;
        private string m_strMsg;
        private string m_strTagName;
        private string m_strTagValue;

        private AlarmLogInfo()
        {
            // Each record is stamped with local time when it is built, which happens inside
            // AlarmMsgStorer.addItem.
            DateTime now = DateTime.Now;
            m_genTime = now;
        }

        public AlarmLogInfo(string name, string val, string msg, bool status)
            : this()
        {
            m_strTagName = name;
            m_strTagValue = val;
            m_strMsg = msg;
            if (status)
                m_nStatus = 1;
            else
                m_nStatus = 0;
        }

        public int getStatus()
        {
            return m_nStatus;
        }

        public string getTagname()
        {
            return m_strTagName;
        }

        public string getTagValue()
        {
            return m_strTagValue;
        }

        public string getMsg()
        {
            return m_strMsg;
        }

        public string getTime()
        {
            // Local timestamp with milliseconds; a record made at 14:05:09.123 ends in 140509123.
            // AlarmMsgStorer uses this string as the sort key, and insertItem parses it back with
            // the same pattern.
            string ret = m_genTime.ToString("yyyyMMddHHmmssfff");

            return ret;
        }
    } // class

    /// <summary>
    /// Buffers AlarmLogInfo records in memory between writes, iterating them in key order, and
    /// tracks the hour string that names the file the next write goes to.
    /// </summary>
    public class AlarmMsgStorer
    {
        static SortedList m_msgList = new SortedList();
        /// <summary>
        /// Hour string in yyyyMMddHH form, set by AlarmRun at start and at each hour change; it
        /// names the .aog file.
        /// </summary>
        static string m_strSavedTime = null;

        public static void addItem(AlarmInfo pInfo, string val)
        {
            // Status and message are read from pInfo's current generated flag, so this must run
            // after AlarmRun has set the new state; val is the live value at the transition.
            string name = pInfo.getTagName();
            bool status = pInfo.isGeneraled() == 1 ? true : false;
            string msg = status ? pInfo.getGenMsg() : pInfo.getRelMsg();

            AlarmLogInfo logInfo = new AlarmLogInfo(name, val, msg, status);
            string timeString = logInfo.getTime();

            lock (m_msgList.SyncRoot)
            {
                string key = timeString;
                int seq = 0;
                // Records from the same millisecond get a six-digit suffix so that Add does not
                // throw on a duplicate key: the second becomes key_000001 and the third
                // key_000002.
                while (m_msgList.ContainsKey(key))
                    key = timeString + "_" + (++seq).ToString("D6");

                m_msgList.Add(key, logInfo);
            }
        }

        public static int getCount()
        {
            return m_msgList.Count;
        }

        public static string getSavedHour()
        {
            return m_strSavedTime;
        }

        public static void setSavedHour(string timeFormat)
        {
            m_strSavedTime = timeFormat;
        }

        public static void writeFileForAllData()
        {
            // Appends every buffered record to the file named by m_strSavedTime, creating the
            // ALMLOG folder and a new ALMLOGHDR document when needed; an existing file is loaded
            // first, so its earlier records are kept.
            ModuleProject moduleProject = ModuleProject.getInstance();
            string strProjectPath = (string)(moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null));
            string strProjectName = (string)(moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null));

            // With root P\ and project Demo, the folder is P\Demo\ALMLOG\, and the saved hour plus
            // .aog is the file name.
            string file = string.Format("{0}{1}\\ALMLOG\\", strProjectPath, strProjectName);
            string file2 = file + m_strSavedTime + ".aog";

            if (!Directory.Exists(file))
                Directory.CreateDirectory(file);

            //xml DocumentElement 만들기
            System.Xml.XmlDocument xmlDom = new System.Xml.XmlDocument();
            xmlDom.XmlResolver = null;

            if (!File.Exists(file2))
            {
                // The declared euc-kr encoding matches the encoding that writeFile hands to its
                // writer.
                xmlDom.LoadXml("<?xml version='1.0' encoding='euc-kr'?><ALMLOGHDR />");
            }
            else
            {
                // Errors while loading an existing file are not caught here; they reach the caller
                // with the buffer still intact.
                xmlDom.Load(file2);
            }

            for (int i = 0; i < m_msgList.Count; ++i)
            {
                AlarmLogInfo curInfo = (AlarmLogInfo)(m_msgList.GetByIndex(i));

                insertItem(ref xmlDom, ref curInfo);
            }

            try
            {
                // Only the write itself is guarded, and its failure is dropped without any log
                // entry.
                writeFile(ref xmlDom, file2);
            }
            catch (Exception)
            {
                return;
            }

            lock (m_msgList.SyncRoot)
            {
                // The buffer is cleared only after writeFile succeeded, so events from a failed
                // write are kept for the next write.
                m_msgList.Clear();
            }
        }

        private static void insertItem(ref System.Xml.XmlDocument xmlDom, ref AlarmLogInfo item)
        {
            // Adds one ALMLOG element under the first ALMLOGHDR found. Hour, minute and second
            // come from re-parsing the record's time string and are written unpadded, so 9:05:03
            // gives hour 9, min 5, sec 3. The element carries no date or milliseconds.
            string xpath = "//ALMLOGHDR";
            System.Xml.XmlNode xLoggingRoot = xmlDom.SelectSingleNode(xpath);

            System.Xml.XmlElement eNode = xmlDom.CreateElement("ALMLOG");

            DateTime dt = DateTime.ParseExact(item.getTime(), "yyyyMMddHHmmssfff", null);

            int nHour = dt.Hour;
            int nMin = dt.Minute;
            int nSec = dt.Second;

            eNode.SetAttribute("hour", nHour.ToString());
            eNode.SetAttribute("min", nMin.ToString());
            eNode.SetAttribute("sec", nSec.ToString());

            eNode.SetAttribute("name", item.getTagname());
            eNode.SetAttribute("status", item.getStatus().ToString());
            eNode.SetAttribute("value", item.getTagValue());
            eNode.SetAttribute("msg", item.getMsg());

            xLoggingRoot.AppendChild(eNode);

            return;
        }

        private static void writeFile(ref System.Xml.XmlDocument xmlDom, string file)
        {
            // The writer creates or overwrites the file; WriteContentTo writes the whole document,
            // declaration included, and Close flushes it.
            System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(file, Common.getEUCKREncoding());
            writer.Formatting = System.Xml.Formatting.Indented;

            xmlDom.WriteContentTo(writer);
            writer.Close();
        }
    } // class
}
