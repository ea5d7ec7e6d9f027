/*
 * Loads the project's user list from an encrypted XML file into a static, sorted table of groups,
 * and answers phone-number lookups by user ID through the shared module command interface.
 * initModule registers the file key and then calls initUserList, which decrypts the file to a
 * timestamped temp file, checks the header and version, reads groups and then users, and deletes
 * the temp file. m_GroupList is static, so every instance shares the loaded data. moduleCommand
 * reads that table, so it returns data only after initModule has loaded it.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Xml;
using NSCommon;
using NSSharedRun;

namespace NSUserRun
{
	public class UserMain : IModuleSharedRun
	{
		#region Member Variables

		public static ResourceManager	resourceManager = new ResourceManager("NSUserRun.ResourceMain", Assembly.GetExecutingAssembly());
		public static string			getRootText {
			get {
				return "(DEFAULT)";
			}
		}
		private static int	m_version = 1;

		/// <summary>
		/// Keyed by group name; initUserList always seeds it with the "(DEFAULT)" group before
		/// reading the file.
		/// </summary>
		public static SortedList	m_GroupList = new SortedList();

		private const int	MESSAGE_TYPE_DONE = 0;
		private const int	MESSAGE_TYPE_WARNING = 2;

		/// <summary>
		/// Command codes are local to each target module: 0 means the root path for ModuleProject,
		/// the message display for ModuleServer, and the phone lookup for this module.
		/// </summary>
		private const int	CmdRootProjectPath = 0;
		private const int	CmdProjectName = 1;
		private const int	CmdDisplayMessage = 0;
		private const int	CmdGetTelNo = 0;

		#endregion

		#region Private Methods

		private bool	initUserList() {
			m_GroupList.Clear();
			
			GroupInfo	ginfo = new GroupInfo(getRootText);
			m_GroupList.Add(getRootText, ginfo);
	
			ModuleServer	svr_mod = ModuleServer.getInstance();
			ModuleProject	prj_mod = ModuleProject.getInstance();
			
			string	root_path = (string)prj_mod.moduleCommand(CmdRootProjectPath, null);
			string	project_name = (string)prj_mod.moduleCommand(CmdProjectName, null);
			
			// root_path is joined directly to the project name, so it must end with a separator:
			// root "C:\P\" and project "A" give "C:\P\A\DATA\A.uml".
			string	userfile_name = string.Format("{0}{1}\\DATA\\{1}.uml", root_path, project_name);
			string	temp = string.Format("{0}{1}\\DATA\\{2}.tmp", root_path, project_name, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
			
			bool	bResult = false;
			object[]	args = null;
			
			try {
				if (!File.Exists(userfile_name)) {
					// A missing user file is not an error; only the default group remains. The
					// finally block still runs but finds no temp file.
					return true;
				}
				FileSecurity.decryptFile(userfile_name, temp, (string)FileSecurity.fileKeys["User"]);
				
				XmlDocument	xmldoc = new XmlDocument();
				xmldoc.XmlResolver = null;
				xmldoc.Load(temp);
				
				XmlElement	xroot = xmldoc.DocumentElement;
				if (xroot == null || xroot.Name != "USRHEADER") {
					args = new object[]{ resourceManager.GetString("MSG_INVALID_FILE_FORMAT"), MESSAGE_TYPE_WARNING };
					svr_mod.moduleCommand(CmdDisplayMessage, args);
					return false;
				}
				string	strversion = xroot.GetAttribute("version");
				int		iVersion = -1;
				// With m_version 1, version 2 aborts with a warning, version 0 shows a notice and
				// keeps loading, and a missing or non-numeric version is treated like an older
				// one.
				if (strversion != null && int.TryParse(strversion, out iVersion)) {
					if (iVersion > m_version) {
						args = new object[]{ resourceManager.GetString("MSG_READ_HIGH_VERSION"), MESSAGE_TYPE_WARNING };
						svr_mod.moduleCommand(CmdDisplayMessage, args);
						return false;
					} else if (iVersion < m_version) {
						args = new object[]{ resourceManager.GetString("MSG_READ_LOWER_VERSION"), MESSAGE_TYPE_DONE };
						svr_mod.moduleCommand(CmdDisplayMessage, args);
					}
				} else {
					args = new object[]{ resourceManager.GetString("MSG_READ_LOWER_VERSION"), MESSAGE_TYPE_DONE };
					svr_mod.moduleCommand(CmdDisplayMessage, args);
				}
				XmlNodeList	xgroups = xmldoc.SelectNodes("/USRHEADER/GROUPBASE/GROUP");
				for (int i = 0; i < xgroups.Count; ++i) {
					string	groupname = ((XmlElement)xgroups[i]).GetAttribute("name");
					// The default group is already in the list, so a file entry with that name is
					// skipped. Any other repeated name makes Add throw, which the catch below
					// reports as a reading error.
					if (groupname == getRootText || groupname.Length < 1) {
						continue;
					}
					ginfo = new GroupInfo(groupname);
					m_GroupList.Add(groupname, ginfo);
				}
				
				xgroups = xmldoc.SelectNodes("/USRHEADER/USERBASE/USER");
				SortedList	sl = new SortedList();
				for (int j = 0; j < xgroups.Count; ++j) {
					XmlElement	xuser = (XmlElement)xgroups[j];
					int		id = -1;
					// sl holds the IDs seen so far, so the first USER with a given id wins even
					// across groups. This keeps each id in at most one group, which
					// getTelNoByUserID relies on.
					if (!int.TryParse(xuser.GetAttribute("id"), out id) || sl.ContainsKey(id)) {
						continue;
					}
					
					string	name = xuser.GetAttribute("name");
					string	group = xuser.GetAttribute("group");
					// Users whose group was not declared in GROUPBASE are dropped.
					if (name.Length < 1 || group.Length < 1 || !m_GroupList.ContainsKey(group)) {
						continue;
					}
					XmlNodeList	xusers = xuser.SelectNodes("INFO");
					XmlElement	xinfo = (XmlElement)xusers[0];
					string		telno = xinfo.GetAttribute("value");
					string		desc = xuser.SelectSingleNode("DESC").InnerText;
					
					UserInfo	uinfo = new UserInfo(id, name, telno, group, desc);
					ginfo = (GroupInfo)m_GroupList[group];
					ginfo.addUser(uinfo);
					sl.Add(id, null);
				}
				
				bResult = true;
			} catch (SystemException) {
				string	err = string.Format("{0}({1})", resourceManager.GetString("MSG_READING_ERROR"), NSSharedEdit.EXCEPTION_CODE.InitUser);
				args = new object[]{ err, MESSAGE_TYPE_WARNING };
				svr_mod.moduleCommand(CmdDisplayMessage, args);
				bResult = false;
			} finally {
				// Runs on every exit path, including the early returns, so the decrypted copy does
				// not stay on disk.
				if (File.Exists(temp)) {
					File.Delete(temp);
				}
			}
			
			return bResult;
		}

		private string	getTelNoByUserID(int userID) {
			if (m_GroupList == null || m_GroupList.Count < 1) {
				return null;
			}
			// Groups are visited in sorted name order, and the first group holding the ID supplies
			// the number. Null means no data is loaded or the ID is unknown.
			foreach (GroupInfo ginfo in m_GroupList.Values) {
				SortedList	userList = ginfo.getUserList();
				if (userList == null || userList.Count < 1) {
					continue;
				}
				if (!userList.ContainsKey(userID)) {
					continue;
				}
				
				UserInfo	uinfo = (UserInfo)userList[userID];
				if (uinfo == null) {
					continue;
				}
				
				return uinfo.getTelNo();
			}
			return null;
		}

		#endregion

		#region IModuleSharedRun Members

		public int	getVersion() {
			return m_version;
		}

		public bool	initModule() {
			// The key must be registered before initUserList, which reads it for decryption.
			if (!FileSecurity.fileKeys.Contains("User")) {
				FileSecurity.fileKeys.Add("User", "UMLFILES");
			}
			return initUserList();
		}

		public void	releaseModule() {}

		public object	moduleCommand(int code, object[] param) {
			switch (code) {
				case CmdGetTelNo:
					// param[0] must be a boxed int user ID. Unknown codes fall through to null.
					return getTelNoByUserID((int)param[0]);
			}
			return null;
		}

		#endregion
	}
}
