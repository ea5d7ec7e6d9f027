/*
 * Loads, edits and saves the project's alarm list as an XML alarm file. readFile runs on project
 * load and for each search: it clears m_alarmList and refills it from the file's ALARM elements.
 * For a search, readFile also runs each alarm's tag name and both messages through searchText, and
 * a Replace makes it write the file back. showConfiguration swaps in the dialog's list and saves,
 * and notiSaved saves as well. createAlarmFile is the only writer and rewrites the whole list each
 * time, with writeEvent emitting the raise ("0") and release ("1") events.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using NSCommon;
using NSSharedEdit;

namespace NSAlarmEdit
{
	/// <summary>
	/// Alarm editor module: holds the project's alarms, shows FormConfiguration and keeps
	/// &lt;root&gt;&lt;PRJ&gt;\&lt;PRJ&gt;.aml in the format the server's alarm module reads.
	/// </summary>
	public class AlarmMain : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
	{
		public static ResourceManager resourceManager = new ResourceManager("NSAlarmEdit.ResourceMain", Assembly.GetExecutingAssembly());

		// ALMHEADER version; the server's alarm module reads up to 1.
		private static int m_version = 1;

		/// <summary>
		/// Handed out live through GetAlarmList; readFile clears this object in place, while
		/// showConfiguration replaces it with a new one.
		/// </summary>
		private ArrayList m_alarmList = new ArrayList();

		private string getFileName()
		{
			ModuleProject pm = ModuleProject.getInstance();
			string prjPath = (string)pm.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
			string prjName = (string)pm.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

			// Without an open project these values are null or empty, and createAlarmFile turns
			// the resulting null into false.
			if (prjPath == null || prjPath.Length == 0 || prjName == null || prjName.Length == 0)
				return null;
			// The root path is used as a prefix with no separator added, so it must end with one;
			// root "C:\Work\" and project "P1" give "C:\Work\P1\P1.aml".
			return string.Format("{0}{1}\\{1}.aml", prjPath, prjName);
		}

		private bool createAlarmFile()
		{
			string file = getFileName();
			if (file == null)
				return false;

			// Creates the folder part, up to and including the last backslash, so the writer can
			// open the file even in a new project.
			Directory.CreateDirectory(file.Substring(0, file.LastIndexOf('\\') + 1));
			XmlTextWriter wtr = new XmlTextWriter(file, Common.getEUCKREncoding());
			wtr.Formatting = Formatting.Indented;
			wtr.WriteStartDocument();
			wtr.WriteStartElement("ALMHEADER");
			wtr.WriteAttributeString("version", getVersion().ToString());
			wtr.WriteStartElement("ALARMBASE");
			foreach (AlarmInfo alarm in m_alarmList)
			{
				wtr.WriteStartElement("ALARM");
				wtr.WriteStartElement("TAG");
				wtr.WriteAttributeString("name", alarm.getTagName());
				// comp is the integer value of OPERATIONS, the form readFile parses back with
				// int.TryParse.
				wtr.WriteAttributeString("comp", ((int)alarm.getOperation()).ToString());
				wtr.WriteAttributeString("value", alarm.getTagValue());
				wtr.WriteEndElement();
				writeEvent(wtr, "0", alarm.getGenMsg(), alarm.getGenUserList());
				writeEvent(wtr, "1", alarm.getRelMsg(), alarm.getRelUserList());
				wtr.WriteEndElement();
			}
			wtr.WriteEndElement();
			wtr.WriteEndElement();
			wtr.WriteEndDocument();
			wtr.Close();
			return true;
		}

		private static void writeEvent(XmlTextWriter wtr, string generate, string msg, SortedList users)
		{
			wtr.WriteStartElement("EVENT");
			wtr.WriteAttributeString("generate", generate);
			wtr.WriteStartElement("SENDTO");
			wtr.WriteStartElement("MESSAGE");
			// A null message is written as an empty value rather than omitting the attribute.
			wtr.WriteAttributeString("value", msg == null ? "" : msg);
			wtr.WriteEndElement();
			if (users != null)
			{
				// Only the keys, the user ids, are written; the list's values are null.
				foreach (object id in users.Keys)
				{
					wtr.WriteStartElement("RECEIVER");
					wtr.WriteAttributeString("value", id.ToString());
					wtr.WriteEndElement();
				}
			}
			wtr.WriteEndElement();
			wtr.WriteEndElement();
		}

		/// <summary>
		/// Search and replace for one text of an alarm: adds a result (Ref = the alarm's tag name,
		/// which FormEdit opens) and returns the text to keep.
		/// </summary>
		private string searchText(string text, string location, AlarmInfo alarm, SEARCH_AND_REPLACE_INFO info, ArrayList rstList, ref bool bChanged)
		{
			// A null result means no match, so the text is kept and no result is recorded.
			string changed = SharedEdit.SearchAndReplace(text, info);
			if (changed == null)
				return text;
			// A plain search never marks the file changed; only Replace sets bChanged, which makes
			// readFile rewrite the file.
			if (info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
				bChanged = true;

			SEARCH_AND_REPLACE_RESULT rst;
			rst.Module = (int)MODULES.Alarm;
			rst.FileName = "*Configuration*";
			// For a hit in the tag name, Ref takes the replaced name, since that is the name the
			// alarm carries in the list afterwards.
			rst.Ref = location == "TAG" ? changed : alarm.getTagName();
			rst.Location = location;
			rst.SearchedStr = text;
			rstList.Add(rst);
			return changed;
		}

		private static SortedList readReceivers(XmlNode sendTo)
		{
			SortedList list = new SortedList();
			foreach (XmlElement rcv in sendTo.SelectNodes("RECEIVER"))
			{
				int id;
				// Non-numeric ids are dropped and a repeated id is kept once.
				if (int.TryParse(rcv.GetAttribute("value"), out id) && !list.ContainsKey(id))
					list.Add(id, null);
			}
			return list;
		}

		private object readFile(object searchPara)
		{
			// Cleared first, so a missing or unreadable file leaves an empty list rather than the
			// previous project's alarms.
			m_alarmList.Clear();
			ArrayList rstList = new ArrayList();
			string file = getFileName();

			// No alarm file yet: the project has no alarms.
			if (file == null || !File.Exists(file))
				return rstList;

			try
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
				doc.Load(file);

				if (doc.SelectNodes("/ALMHEADER").Count != 1)
				{
					// A null searchPara means a project load, the only case that shows a dialog;
					// searches stay silent.
					if (searchPara == null)
						MessageBox.Show(resourceManager.GetString("MSG_INVALID_FILE_FORMAT"));
					return rstList;
				}

				bool bChanged = false;
				foreach (XmlElement alm in doc.SelectNodes("/ALMHEADER/ALARMBASE/ALARM"))
				{
					AlarmInfo alarm = new AlarmInfo();
					XmlElement tag = alm["TAG"];
					if (tag != null)
					{
						alarm.setTagName(tag.GetAttribute("name"));
						int comp;
						// A missing or unparsable comp leaves comp at 0, which is then cast to
						// OPERATIONS.
						int.TryParse(tag.GetAttribute("comp"), out comp);
						alarm.setOperation((OPERATIONS)comp);
						alarm.setTagValue(tag.GetAttribute("value"));
					}

					foreach (XmlElement ev in alm.SelectNodes("EVENT"))
					{
						XmlNode sendTo = ev["SENDTO"];
						if (sendTo == null)
							continue;
						XmlElement msgNode = sendTo["MESSAGE"];
						string msg = msgNode == null ? "" : msgNode.GetAttribute("value");

						// Values other than "0" and "1" are ignored, and a later EVENT with the
						// same value overwrites an earlier one.
						if (ev.GetAttribute("generate") == "0")
						{
							alarm.setGenMsg(msg);
							alarm.setGenUserList(readReceivers(sendTo));
						}
						else if (ev.GetAttribute("generate") == "1")
						{
							alarm.setRelMsg(msg);
							alarm.setRelUserList(readReceivers(sendTo));
						}
					}

					if (searchPara != null)
					{
						SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;
						alarm.setTagName(searchText(alarm.getTagName(), "TAG", alarm, info, rstList, ref bChanged));
						alarm.setGenMsg(searchText(alarm.getGenMsg(), "GENMSG", alarm, info, rstList, ref bChanged));
						alarm.setRelMsg(searchText(alarm.getRelMsg(), "RELMSG", alarm, info, rstList, ref bChanged));
					}

					m_alarmList.Add(alarm);
				}

				// The rewrite waits until every alarm is read, so the whole list, replaced and
				// unchanged entries alike, goes back to the file.
				if (bChanged)
					createAlarmFile();
			}
			catch (SystemException)
			{
				if (searchPara == null)
					MessageBox.Show(resourceManager.GetString("MSG_READING_ERROR") + "(" + EXCEPTION_CODE.InitAlarmList + ")");
			}
			return rstList;
		}

		private object showConfiguration(object searchedItem)
		{
			FormConfiguration frm = new FormConfiguration(searchedItem);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// Copies the dialog's list into a new ArrayList, so earlier holders of the old
				// list no longer see updates.
				m_alarmList = new ArrayList(frm.GetAlarmList());
				if (!createAlarmFile())
					MessageBox.Show(resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
			}
			return null;
		}

		public int getVersion()
		{
			return m_version;
		}

		public void initModule()
		{
		}

		public void releaseModule()
		{
		}

		public void updateUI(object lang)
		{
		}

		public object moduleCommand(int code, object[] param)
		{
			switch ((PARAM_CODE_ALARM)code)
			{
				case PARAM_CODE_ALARM.MainForm: return showConfiguration(param[0]);
				// Returns the live list, not a copy, so callers see later loads and edits.
				case PARAM_CODE_ALARM.GetAlarmList: return m_alarmList;
				default: return null;
			}
		}

		public void notiProjectLoaded()
		{
			readFile(null);
		}

		public void notiSaved()
		{
			if (!createAlarmFile())
				MessageBox.Show(resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
		}

		public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
		{
			return readFile(info);
		}
	}
}
