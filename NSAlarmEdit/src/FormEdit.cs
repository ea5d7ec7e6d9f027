using System;
using System.Collections;
using System.Windows.Forms;
using NSCommon;

namespace NSAlarmEdit
{
	/// <summary>
	/// FormAdd filled with the alarm of the given tag name (the list of the open
	/// FormConfiguration, else the module's list). The tag stays fixed, since FormConfiguration
	/// matches the edit by tag name. location (from a search result) picks the field to focus.
	/// </summary>
	public class FormEdit : FormAdd
	{
		public FormEdit(string location, object searchedRef)
		{
			string tagName = (string)searchedRef;
			txtTagName.Text = tagName;
			txtTagName.ReadOnly = true;
			btnTag.Enabled = false;

			ArrayList list = null;
			foreach (Form frm in Application.OpenForms)
			{
				if (frm is FormConfiguration)
					list = ((FormConfiguration)frm).GetAlarmList();
			}
			if (list == null)
				list = (ArrayList)NSSharedEdit.ModuleAlarm.getInstance().moduleCommand((int)NSSharedEdit.PARAM_CODE_ALARM.GetAlarmList, null);

			foreach (AlarmInfo alarm in list)
			{
				if (alarm.getTagName() == tagName)
				{
					cbOperation.SelectedIndex = (int)alarm.getOperation();
					txtValue.Text = alarm.getTagValue();
					txtGenMsg.Text = alarm.getGenMsg();
					txtRelMsg.Text = alarm.getRelMsg();
					genUserList = alarm.getGenUserList() == null ? new SortedList() : new SortedList(alarm.getGenUserList());
					relUserList = alarm.getRelUserList() == null ? new SortedList() : new SortedList(alarm.getRelUserList());
					updateUserButtons();
					break;
				}
			}

			if (location == "GENMSG")
				this.ActiveControl = txtGenMsg;
			else if (location == "RELMSG")
				this.ActiveControl = txtRelMsg;
			else
				this.ActiveControl = txtValue;
		}
	}
}
