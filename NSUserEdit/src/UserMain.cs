/*
 * Loads, searches, edits and saves a project's users and their groups, kept in memory in the
 * shared static m_GroupList keyed by group name. readFile decrypts the project's .uml file into a
 * temporary XML copy, rebuilds m_GroupList from it and, when given search settings, also collects
 * matches and applies replacements. createUserFile writes m_GroupList back out as XML and encrypts
 * it over the .uml file; it runs after a replace, after the configuration dialog is confirmed, and
 * on each project save unless the last read failed. The host drives the class through initModule
 * (registers the file key), notiProjectLoaded, notiSaved, searchAndReplace and moduleCommand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Resources;
using System.Reflection;

using NSCommon;
using NSSharedEdit;
namespace NSUserEdit
{
    public class UserMain: IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
    {
        /// <summary>
        /// Supplies the localized message texts shown in the message boxes below.
        /// </summary>
        public static ResourceManager resourceManager = new ResourceManager("NSUserEdit.ResourceMain", Assembly.GetExecutingAssembly());

        private static int m_version = 1;

        public static int INDEX_ROOT = 0;
        public static int INDEX_GROUP = 1;
        public static int INDEX_USER = 2;

        /// <summary>
        /// One past the largest user ID loaded by readFile, or 0 when no user was loaded.
        /// </summary>
        private static int m_NextID = 0;
        /// <summary>
        /// Group name to GroupInfo; readFile always puts the root group in first, so it is present
        /// after every read.
        /// </summary>
        public static SortedList m_GroupList = new SortedList();
        // Set when the last read of the user file failed, so Save All does not write the partial
        // list over it.
        private static bool m_bReadFailed = false;
        /// <summary>
        /// Name of the default group; users whose group is empty are written under this name by
        /// createXml.
        /// </summary>
        public static string getRootText
        {
            get
            {
                return "(DEFAULT)";
            }
        }
		public static string getNextID()
		{
			return m_NextID.ToString();
		}
		public static void setNextID(int nID)
		{
			m_NextID = nID;
		}
		/// <summary>
		/// Returns true as soon as any group reports the ID through isExistedUserID; false when no
		/// group holds it or the list is empty.
		/// </summary>
		public static bool isUsingLoginID( int nID )
		{
			bool bUsing = false;

			foreach (GroupInfo groupInfo in m_GroupList.Values) 
			{
				if (groupInfo.isExistedUserID( nID ) == true)
				{
					bUsing = true;
					break;
				}
			}
			return bUsing;
		}
		/// <summary>
		/// Removes every run of whitespace and of the punctuation listed in the character class,
		/// e.g. "a b-c.d" becomes "abcd".
		/// </summary>
		public static string chkValue(string strVal)
		{
			string strChk = Regex.Replace(strVal, "[\\s~!@#$%\\^&\\*()\\-\\+=\\|\\\\{\\[\\}\\]\\:\\;\"\\',<\\.>/\\?]+", "");
			return strChk;
		}
		/// <summary>
		/// A user counts as existing only when some group's user list has the ID as a key and a
		/// non-null entry under it.
		/// </summary>
		public static bool existedUserByID(int userID)
		{
			if (m_GroupList != null && m_GroupList.Count > 0) 
			{
				foreach (GroupInfo info in m_GroupList.Values) 
				{
					SortedList userList = info.getUserList();
					if (userList != null && userList.Count > 0 && userList.ContainsKey(userID))
					{
						UserInfo userInfo = (UserInfo)userList[userID];
						if (userInfo != null)
						{
							return true;
						}
					}
				}
			}
			return false;
		}
        /// <summary>
        /// Rebuilds m_GroupList from the user file and returns an ArrayList of
        /// SEARCH_AND_REPLACE_RESULT; with a null searchPara it is a plain load that reports
        /// problems in message boxes, otherwise it runs silently and records matches.
        /// </summary>
        private object readFile(object searchPara)
        {
			// Reset all shared state first so a failed or partial read never mixes with the
			// previous project's data.
			m_NextID = 0;
			m_bReadFailed = false;
			m_GroupList.Clear();
			GroupInfo rootGroupInfo = new GroupInfo(getRootText);
			m_GroupList.Add(getRootText, rootGroupInfo);
            var projectInstance = ModuleProject.getInstance();
            string strRootProjectPath = (string)projectInstance.moduleCommand(0, null);
            string strProjectName = (string)projectInstance.moduleCommand(1, null);
            string strXmlPath = string.Format("{0}{1}\\DATA\\{1}.uml", strRootProjectPath, strProjectName);
            // The millisecond timestamp gives each read its own temporary plaintext file, which
            // the finally block deletes.
            string strTempXmlPath = string.Format("{0}{1}\\DATA\\{2}.tmp", strRootProjectPath, strProjectName, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            ArrayList searchedList = new ArrayList();

            try
            {
                if (System.IO.File.Exists(strXmlPath) == false)
                {
                    // With no file yet, this writes one from m_GroupList, which at this point
                    // holds only the root group, so the read below finds an empty user base.
                    this.createUserFile(ref strRootProjectPath, ref strProjectName);
                }

                FileSecurity.decryptFile(strXmlPath, strTempXmlPath, (string)FileSecurity.fileKeys["User"]);

                XPathDocument doc;
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // The decrypted XML is read with DTDs prohibited and no resolver, so external
                // entities are not fetched.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(strTempXmlPath, readerSettings))
                {
                    doc = new XPathDocument(reader);
                }
                XPathNavigator nav = doc.CreateNavigator();
                XPathNodeIterator it = nav.Select("/USRHEADER");
                // Exactly one USRHEADER root is required; otherwise the read stops with the root
                // group only, and an empty result.
                if (it.Count != 1)
                {
                    if (searchPara == null)
                    {
                        MessageBox.Show(resourceManager.GetString("MSG_INVALID_FILE_FORMAT"));
                    }
                    return searchedList;
                }
                else
                {
                    it.MoveNext();
                    bool needToSaveChanges = false;

                    it.Current.GetAttribute("version", "");

                    it = nav.Select("/USRHEADER/GROUPBASE/GROUP");
                    while (it.MoveNext())
                    {
                        XPathNavigator group = it.Current;
                        string groupName = group.GetAttribute("name", "");
                        // The root group is skipped because it was already added above; nameless
                        // groups are skipped too.
                        if ((groupName != getRootText) && (groupName.Length > 0))
                        {
                            rootGroupInfo = new GroupInfo(groupName);

                            if (searchPara != null)
                            {
                                SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;

                                // A non-null return means the name matched; the result records the
                                // original name and the GroupInfo, which is then renamed to the
                                // returned text.
                                string strTemp = SharedEdit.SearchAndReplace(groupName, info);
                                if (strTemp != null)
                                {
                                    if(info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
                                    {
                                        needToSaveChanges = true;
                                    }

                                    SEARCH_AND_REPLACE_RESULT result;

                                    result.Module = (int)MODULES.User;
                                    result.FileName = "*Configuration*";
                                    result.Ref = rootGroupInfo;
                                    result.Location = "GROUP";
                                    result.SearchedStr = groupName;

                                    searchedList.Add(result);

                                    groupName = strTemp;

                                    rootGroupInfo.setGroupName(groupName);
                                }
                            }

                            // If a renamed group now equals an existing name, the first one wins
                            // and this GroupInfo is dropped.
                            if (m_GroupList.ContainsKey(groupName) == false)
                            {
                                m_GroupList.Add(groupName, rootGroupInfo);
                            }
                        }
                    }
                    it = nav.Select("/USRHEADER/USERBASE/USER");

                    SortedList idList = new SortedList();
                    while (it.MoveNext())
                    {
                        XPathNavigator user = it.Current;
                        string strID = user.GetAttribute("id", "");
                        string strName = user.GetAttribute("name", "");
                        string strGroup = user.GetAttribute("group", "");

                        int nID = -1;
                        // A user is kept only with a numeric ID not seen before and a non-empty
                        // name and group; others are skipped silently.
                        if (Int32.TryParse(strID, out nID) == true && idList.ContainsKey(nID) == false
                            && strName != null && strName.Length > 0
                            && strGroup != null && strGroup.Length > 0)
                        {
                            // userID, userName, telephone, email, descript
                            UserInfo userInfo = new UserInfo(nID, "", "", "", "");

                            if (searchPara != null)
                            {
                                SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;

                                string strTemp = SharedEdit.SearchAndReplace(strName, info);
                                if (strTemp != null)
                                {
                                    if (info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
                                    {
                                        needToSaveChanges = true;
                                    }

                                    SEARCH_AND_REPLACE_RESULT result;

                                    result.Module = (int)MODULES.User;
                                    result.FileName = "*Configuration*";
                                    result.Ref = userInfo;
                                    result.Location = "USER";
                                    result.SearchedStr = strName;

                                    searchedList.Add(result);

                                    strName = strTemp;
                                }

                                // Replacing inside the group attribute can move the user to
                                // another group, or out of any known group.
                                strTemp = SharedEdit.SearchAndReplace(strGroup, info);
                                if (strTemp != null)
                                {
                                    if (info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
                                    {
                                        needToSaveChanges = true;
                                    }

                                    SEARCH_AND_REPLACE_RESULT result;

                                    result.Module = (int)MODULES.User;
                                    result.FileName = "*Configuration*";
                                    result.Ref = userInfo;
                                    result.Location = "GROUP";
                                    result.SearchedStr = strGroup;

                                    searchedList.Add(result);

                                    strGroup = strTemp;
                                }
                            }
                            // Users whose group, after any replacement, is not in m_GroupList are
                            // dropped and their ID is not recorded.
                            if (m_GroupList.ContainsKey(strGroup) == true)
                            {
                                // Only the first INFO child's value is used as the telephone
                                // number.
                                XPathNodeIterator subIt = user.SelectChildren("INFO", "");

                                subIt.MoveNext();
                                XPathNavigator subNavigator = subIt.Current;
                                string strTelNo = subNavigator.GetAttribute("value", "");
                                // A USER without a DESC child makes this throw a
                                // NullReferenceException, which the SystemException handler below
                                // treats as a failed read.
                                string strDesc = user.SelectSingleNode("DESC").Value;

                                if (searchPara != null)
                                {
                                    SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;

                                    string strTemp = SharedEdit.SearchAndReplace(strTelNo, info);
                                    if (strTemp != null)
                                    {
                                        if(info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
                                        {
                                            needToSaveChanges = true;
                                        }

                                        SEARCH_AND_REPLACE_RESULT result;

                                        result.Module = (int)MODULES.User;
                                        result.FileName = "*Configuration*";
                                        result.Ref = userInfo;
                                        result.Location = "TEL";
                                        result.SearchedStr = strTelNo;

                                        searchedList.Add(result);

                                        strTelNo = strTemp;
                                    }
                                    strTemp = SharedEdit.SearchAndReplace(strDesc, info);
                                    if (strTemp != null)
                                    {
                                        if(info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
                                        {
                                            needToSaveChanges = true;
                                        }

                                        SEARCH_AND_REPLACE_RESULT result;

                                        result.Module = (int)MODULES.User;
                                        result.FileName = "*Configuration*";
                                        result.Ref = userInfo;
                                        result.Location = "DESC";
                                        result.SearchedStr = strDesc;

                                        searchedList.Add(result);

                                        strDesc = strTemp;
                                    }
                                }

                                userInfo.setName(strName);
                                userInfo.setTelNo(strTelNo);
                                userInfo.setGroup(strGroup);
                                userInfo.setDesc(strDesc);

                                // The variable now points to the group that receives the user, not
                                // to the last group read.
                                rootGroupInfo = (GroupInfo)m_GroupList[strGroup];

                                rootGroupInfo.addUser(userInfo);

                                // Recording the ID both rejects later duplicates and feeds the
                                // next-ID calculation below.
                                idList.Add(nID, null);
                            }
                        }
                    }

                    int indexCount = idList.Count;
                    if (indexCount > 0)
                    {
                        // idList is sorted, so its last key is the largest ID; for IDs 3, 7 and 9
                        // the loop below stops at 10.
                        m_NextID = (int)idList.GetKey(indexCount - 1);

                        bool flag = false;
                        while (flag == false)
                        {
                            if (idList.ContainsKey(++m_NextID) == false)
                            {
                                flag = true;
                            }
                        }
                    }

                    // Only a Replace sets this flag, and the file is then rewritten in full from
                    // the updated m_GroupList.
                    if (needToSaveChanges == true)
                    {
                        this.createUserFile(ref strRootProjectPath, ref strProjectName);
                    }
                }
            }
            catch (SystemException)
            {
                // The partial m_GroupList stays in memory; the flag keeps notiSaved from writing
                // it over the file.
                m_bReadFailed = true;
                if (searchPara == null)
                {
                    MessageBox.Show(resourceManager.GetString("MSG_READING_ERROR") + "(" + EXCEPTION_CODE.InitUser + ")");
                }
            }
            finally
            {
                if (System.IO.File.Exists(strTempXmlPath) == true)
                {
                    System.IO.File.Delete(strTempXmlPath);
                }
            }
            return searchedList;
        }
        /// <summary>
        /// Writes m_GroupList as plaintext XML to a temporary file, encrypts that into the .uml
        /// file and deletes the plaintext; nothing happens when the project name is null or empty.
        /// </summary>
        private void createUserFile(ref string strRootProjectPath, ref string strProjectName)
        {
            if ((strProjectName != null) && (strProjectName.Length > 0))
            {
				// The XML declaration and bytes use the encoding returned by
				// Common.getEUCKREncoding.
				System.Text.Encoding encoding = Common.getEUCKREncoding();

                string strDirPath = string.Format("{0}{1}\\DATA\\", strRootProjectPath, strProjectName);
                string strXmlPath = string.Format("{0}{1}.uml", strDirPath, strProjectName);
                string strTempXmlPath = string.Format("{0}{1}\\DATA\\{2}.tmp", strRootProjectPath, strProjectName, DateTime.Now.ToString("yyyyMMddHHmmssfff"));

                if (System.IO.Directory.Exists(strDirPath) == false)
                {
                    System.IO.Directory.CreateDirectory(strDirPath);
                }

				XmlTextWriter tw = new XmlTextWriter(strTempXmlPath, encoding);
				tw.Formatting = Formatting.Indented;

				tw.WriteStartDocument();
				tw.WriteStartElement("USRHEADER");
				tw.WriteAttributeString("version", this.getVersion().ToString());

				tw.WriteStartElement("GROUPBASE");

                // Group names, the root included, are written in the list's sorted key order;
                // readFile skips the root entry when reading them back.
                foreach (string groupName in m_GroupList.Keys) 
                {
					tw.WriteStartElement("GROUP");
						tw.WriteAttributeString("name", groupName);
					tw.WriteEndElement();
				}
				tw.WriteEndElement();

				tw.WriteStartElement("USERBASE");
                // Users are then written group by group, in each group's user-list order.
                foreach (GroupInfo groupInfo in m_GroupList.Values) 
                {
						createXml(ref tw, groupInfo);
                }
				tw.WriteEndElement();
				tw.WriteEndElement();
				tw.WriteEndDocument();

				tw.Close();

                FileSecurity.encryptFile(strTempXmlPath, strXmlPath, (string)FileSecurity.fileKeys["User"]);

                if (System.IO.File.Exists(strTempXmlPath) == true)
                {
                    System.IO.File.Delete(strTempXmlPath);
                }
			}
		}
        /// <summary>
        /// Appends one USER element per user of the group, with an INFO child holding the telephone
        /// number and a DESC child holding the description.
        /// </summary>
        private void createXml(ref XmlTextWriter tw, GroupInfo groupInfo)
        {
            SortedList userList = groupInfo.getUserList();
			foreach (UserInfo info in userList.Values) 
			{
				tw.WriteStartElement("USER");
				tw.WriteAttributeString("id", info.getID().ToString());
				tw.WriteAttributeString("name", info.getName());

				string group = info.getGroup();
				// An empty group is written as the root group name, so after a reread the user
				// belongs to the root group.
				if(group == "")
					group = getRootText;

				tw.WriteAttributeString("group", group);

				// teltype is unused
				tw.WriteStartElement("INFO");
				tw.WriteAttributeString("type", "0");
				tw.WriteAttributeString("value", info.getTelNo());
				tw.WriteEndElement();

                // description node
				tw.WriteStartElement("DESC");
				tw.WriteString(info.getDesc());
				tw.WriteEndElement();

				tw.WriteEndElement();
			}
		}
		// IModuleSharedEdit method
		private object showUserDlg(object searchedItem)
		{
            var projectInstance = ModuleProject.getInstance();
            string strRootProjectPath = (string)projectInstance.moduleCommand(0, null);
            string strProjectName = (string)projectInstance.moduleCommand(1, null);
            if ((strRootProjectPath != null) && (strRootProjectPath.Length > 0) && (strProjectName != null) && (strProjectName.Length > 0))
            {
				FormUserConfiguration formElementConfig = new FormUserConfiguration(searchedItem);
				if (formElementConfig.ShowDialog() == DialogResult.OK) 
				{
                    // Clearing first means groups deleted in the dialog disappear; the root group
                    // is kept only if the dialog's list contains it.
                    m_GroupList.Clear();
                    SortedList groupList = formElementConfig.GetGroupList();
                    foreach (string groupName in groupList.Keys)
                    {
                        if (m_GroupList.ContainsKey(groupName) == false)
                        {
                            // Stores what Clone returns rather than the dialog's own GroupInfo
                            // instance.
                            m_GroupList.Add(groupName, ((CloneObject)(GroupInfo)formElementConfig.GetGroupList()[groupName]).Clone());
                        }
                    }

                    this.createUserFile(ref strRootProjectPath, ref strProjectName);
				}
			}
			else 
			{
				MessageBox.Show(resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
			}
			return null;
		}
		/// <summary>
		/// Returns the dialog's selected list on OK, or null when it is cancelled.
		/// </summary>
		private object selectUserInList(object param)
		{
			UserListForm dlg = new UserListForm(param, false);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				return dlg.getSelectedList();
			}
			return null;
		}
		/// <summary>
		/// Returns the one selected user on OK, or -1 when the dialog is cancelled.
		/// </summary>
		private object selectOneUserInList(object param)
		{
			UserListForm dlg = new UserListForm(param, true);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				return dlg.getSelectedUser();
			}
			return -1;
		}
        // IModuleProject method
        public int getVersion()
        {
            // Written as the version attribute of every saved file.
            return m_version;
        }
        public void initModule()
        {
            // readFile and createUserFile look up their key under "User", so this must run before
            // them; the check keeps a second call from adding a duplicate entry.
            if (FileSecurity.fileKeys.Contains("User") == false)
            {
                FileSecurity.fileKeys.Add("User", "UMLFILES");
            }
        }
        public void releaseModule()
        {
        }
        public void updateUI(object lang)
        {
        }
        public object moduleCommand(int code, object[] param)
        {
			// Each handled code passes only param[0] on; an unknown code returns null.
			switch ((PARAM_CODE_USER)code)
			{
			case PARAM_CODE_USER.MainForm:
				return showUserDlg(param[0]);
			case PARAM_CODE_USER.SelectUserInList:
				return selectUserInList(param[0]);
			case PARAM_CODE_USER.SelectOneUserInList:
				return selectOneUserInList(param[0]);
			}
			return null;
        }
        public void notiProjectLoaded()
        {
            // A null argument makes this a plain load that reports errors through message boxes.
            this.readFile(null);
        }
        /// <summary>
        /// Saves the in-memory groups and users on every project save, whether or not they changed,
        /// unless the last read of the file failed.
        /// </summary>
        public void notiSaved()
        {
			var projectInstance = ModuleProject.getInstance();
			string strRootProjectPath = (string)projectInstance.moduleCommand(0, null);
			string strProjectName = (string)projectInstance.moduleCommand(1, null);
			// readFile clears the flag at its start, so a later successful read, including one
			// made by searchAndReplace, allows saving again.
			if (m_bReadFailed == false)
				this.createUserFile(ref strRootProjectPath, ref strProjectName);
        }
        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            // Rereads the file, so in-memory edits not yet saved are replaced by the file's
            // contents plus any replacements.
            return this.readFile((object)info);
        }
	}
}
