/*
 * A dialog for editing a working list of alarm definitions. On load it takes the alarms returned
 * by the shared alarm module into alarmList and puts each tag name into the sorted list box. Add,
 * Remove, Edit and Apply All then change alarmList and the list box together, matching entries by
 * tag name. isSaved goes false on each add, remove or confirmed edit and true on OK; closing as
 * Cancel while unsaved asks whether to keep the changes. When built from a search result, Load
 * queues an edit of that item, and callers read the outcome through GetAlarmList and getTagList.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NSAlarmEdit
{
	public class FormConfiguration : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox gbAlarmTagList;
		private System.Windows.Forms.Button btnAlarmTagAdd;
		private System.Windows.Forms.Button btnAlarmTagRemove;
		private System.Windows.Forms.ListBox lstTagList;
		private System.Windows.Forms.Button btnEdit;
		private System.Windows.Forms.Button btnApplyAll;

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds AlarmInfo objects parallel to the list box items; lookups go by tag name, not by
		/// index, because the list box is sorted and its order can differ from this list.
		/// </summary>
		private ArrayList alarmList = new ArrayList();
		/// <summary>
		/// Read by FormConfiguration_FormClosing to decide whether a Cancel close should prompt.
		/// </summary>
		public bool		isSaved = true;

		/// <summary>
		/// Set only by the search constructor; Load opens the edit dialog only when both this and
		/// searchedRef are non-null.
		/// </summary>
		private string	location = null;
		//search and replace를 이용하여 form을 호출하고 해당 object로 찾아갔을 경우
		//그 object에 대한 정보를 가지고 있다
		private object	searchedRef = null;

		public FormConfiguration()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
			
			location = null;
			searchedRef = null;
		}

		/// <summary>
		/// A non-null searchedItem must be a SEARCH_AND_REPLACE_RESULT, or the cast throws
		/// InvalidCastException; null leaves the form in normal mode.
		/// </summary>
		public FormConfiguration(object searchedItem) : this()
		{
			if(searchedItem != null)
			{
				NSSharedEdit.SEARCH_AND_REPLACE_RESULT replaceResult =
					(NSSharedEdit.SEARCH_AND_REPLACE_RESULT)searchedItem;

				location = replaceResult.Location;
				searchedRef = replaceResult.Ref;
			}
		}

		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof (FormConfiguration));
			this.btnOK				= new System.Windows.Forms.Button();
			this.btnCancel			= new System.Windows.Forms.Button();
			this.gbAlarmTagList		= new System.Windows.Forms.GroupBox();
			this.btnApplyAll		= new System.Windows.Forms.Button();
			this.lstTagList			= new System.Windows.Forms.ListBox();
			this.btnAlarmTagAdd		= new System.Windows.Forms.Button();
			this.btnAlarmTagRemove	= new System.Windows.Forms.Button();
			this.btnEdit			= new System.Windows.Forms.Button();
			this.gbAlarmTagList.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// gbAlarmTagList
			// 
			this.gbAlarmTagList.Controls.Add(this.btnApplyAll);
			this.gbAlarmTagList.Controls.Add(this.lstTagList);
			this.gbAlarmTagList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			resources.ApplyResources(this.gbAlarmTagList, "gbAlarmTagList");
			this.gbAlarmTagList.Name = "gbAlarmTagList";
			this.gbAlarmTagList.TabStop = false;
			// 
			// btnApplyAll
			// 
			resources.ApplyResources(this.btnApplyAll, "btnApplyAll");
			this.btnApplyAll.Name = "btnApplyAll";
			this.btnApplyAll.UseVisualStyleBackColor = true;
			this.btnApplyAll.Click += new System.EventHandler(this.btnApplyAll_Click);
			// 
			// lstTagList
			// 
			this.lstTagList.BackColor = System.Drawing.Color.White;
			this.lstTagList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lstTagList.FormattingEnabled = true;
			resources.ApplyResources(this.lstTagList, "lstTagList");
			this.lstTagList.Name = "lstTagList";
			this.lstTagList.Sorted = true;
			this.lstTagList.SelectedIndexChanged += new System.EventHandler(this.lstTagList_SelectedIndexChanged);
			this.lstTagList.DoubleClick += new System.EventHandler(this.lstTagList_DoubleClick);
			this.lstTagList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstTagList_KeyDown);
			// 
			// btnAlarmTagAdd
			// 
			resources.ApplyResources(this.btnAlarmTagAdd, "btnAlarmTagAdd");
			this.btnAlarmTagAdd.Name = "btnAlarmTagAdd";
			this.btnAlarmTagAdd.UseVisualStyleBackColor = true;
			this.btnAlarmTagAdd.Click += new System.EventHandler(this.btnAlarmTagAdd_Click);
			// 
			// btnAlarmTagRemove
			// 
			resources.ApplyResources(this.btnAlarmTagRemove, "btnAlarmTagRemove");
			this.btnAlarmTagRemove.Name = "btnAlarmTagRemove";
			this.btnAlarmTagRemove.UseVisualStyleBackColor = true;
			this.btnAlarmTagRemove.Click += new System.EventHandler(this.btnAlarmTagRemove_Click);
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// FormConfiguration
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.gbAlarmTagList);
			this.Controls.Add(this.btnAlarmTagRemove);
			this.Controls.Add(this.btnAlarmTagAdd);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfiguration";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.AlarmConfigurationForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfiguration_FormClosing);
			this.gbAlarmTagList.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Returns the list box's live item collection, so callers see the tag names in sorted
		/// order.
		/// </summary>
		public ListBox.ObjectCollection getTagList()
		{
			return lstTagList.Items;
		}

		public ArrayList GetAlarmList()
		{
			return alarmList;
		}

		/// <summary>
		/// 추가 버튼 핸들러 함수
		/// </summary>
		private void btnAlarmTagAdd_Click(object sender, System.EventArgs e)
		{
			FormAdd addForm = new FormAdd();
			if(addForm.ShowDialog() == DialogResult.OK)
			{	
				string tagName	= addForm.getTagName();
				string tagValue = addForm.getTagValue();
		
				string genMsg = addForm.getGenMsg();
				string relMsg = addForm.getRelMsg();

				SortedList genList = addForm.getGenUserList();
				SortedList relList = addForm.getRelUserList();

				NSCommon.OPERATIONS operation = addForm.getOperation();

				// 리스트에 중복이 없으면 새로운 alarm을 추가한다.
				bool isIncluded = false;
				// Duplicate check uses exact, case-sensitive string equality against the tag names
				// shown.
				foreach(object obj in lstTagList.Items)
				{
					if((string)obj == tagName)
					{
						isIncluded = true;
						break;
					}
				}

				if(!isIncluded)
				{
					// The limit is checked only for a new name, so with 1000 tags any further add
					// is refused with a message.
					const int MAX_ALARM_COUNT = 1000;
					
					if(lstTagList.Items.Count >= MAX_ALARM_COUNT)
					{
						MessageBox.Show(AlarmMain.resourceManager.GetString("MSG_OVERFLOW_TAG_COUNT"));
						return;
					}

					NSCommon.AlarmInfo alarm = new NSCommon.AlarmInfo();
					alarm.setTagName(tagName);
					alarm.setTagValue(tagValue);
					alarm.setGenMsg(genMsg);
					alarm.setGenUserList(genList);
					alarm.setRelMsg(relMsg);
					alarm.setRelUserList(relList);
					alarm.setOperation(operation);

					// The alarm and its name are added together so alarmList and the list box stay
					// in step.
					alarmList.Add(alarm);
					lstTagList.Items.Add(tagName);
					isSaved = false;
				}
				else
				{
					MessageBox.Show(AlarmMain.resourceManager.GetString("MSG_EXISTED_TAG_NAME"));
				}
			}
		}
		
		/// <summary>
		/// 삭제 버튼 핸들러 함수
		/// </summary>
		private void btnAlarmTagRemove_Click(object sender, System.EventArgs e)
		{
			string Alarm = (string)lstTagList.SelectedItem;
			if(Alarm != null)
			{
				// Remove from alarmList
				int index;	
				// Finds the first alarm with the selected name; if none matches, index ends equal
				// to Count and alarmList is left as is, while the name is still removed from the
				// list box.
				for(index = 0; index < alarmList.Count; index++)
				{
					NSCommon.AlarmInfo alarm = (NSCommon.AlarmInfo)alarmList[index];

					if(alarm.getTagName() == Alarm)
						break;
				}
				if(index != alarmList.Count)
					alarmList.RemoveAt(index);

				// Remove from listbox
				lstTagList.Items.Remove(Alarm);
				isSaved = false;
			}
		}	

		/// <summary>
		/// 수정 버튼 핸들러 함수
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			string Alarm = (string)lstTagList.SelectedItem;
			if(Alarm != null)
			{
				EditConfigDelegate method = new EditConfigDelegate(EditConfig);
				// Invoke runs EditConfig on this (the UI) thread and waits for it, so the edit dialog
				// closes before this handler returns; EndInvoke of a BeginInvoke on the UI thread itself
				// never returns under Mono.
				this.Invoke(method, new object[]{null, Alarm});
			}
		}

		private delegate void EditConfigDelegate(string strLocation, object searchedRef);

		/// <summary>
		/// From the Edit button strLocation is null and searchedRef is the selected tag name
		/// string; from Load they come from the search result. Fields from the dialog are copied
		/// onto each alarm whose tag name equals the returned name; the tag name itself never
		/// changes.
		/// </summary>
		private void EditConfig(string strLocation, object searchedRef)
		{
			FormEdit editForm = new FormEdit(strLocation, searchedRef);

			if(DialogResult.OK == editForm.ShowDialog())
			{
				NSCommon.AlarmInfo renew = new NSCommon.AlarmInfo();
				renew.setTagName(editForm.getTagName());
				renew.setTagValue(editForm.getTagValue());
				renew.setOperation(editForm.getOperation());
				
				renew.setGenMsg(editForm.getGenMsg());
				renew.setRelMsg(editForm.getRelMsg());
				
				renew.setGenUserList(editForm.getGenUserList());
				renew.setRelUserList(editForm.getRelUserList());
		
				for(int index = 0; index < alarmList.Count; index++)
				{
					NSCommon.AlarmInfo alarm = (NSCommon.AlarmInfo)alarmList[index];

					if(renew.getTagName() == alarm.getTagName())
					{
						alarm.setTagValue(renew.getTagValue());
						alarm.setOperation(renew.getOperation());
					
						alarm.setGenMsg(renew.getGenMsg());
						alarm.setRelMsg(renew.getRelMsg());
					
						alarm.setGenUserList(renew.getGenUserList());
						alarm.setRelUserList(renew.getRelUserList());
					}
				}

				// Set even when the returned name matched no alarm.
				isSaved = false;
			}
		}

		private void lstTagList_DoubleClick(object sender, System.EventArgs e)
		{
			this.btnEdit_Click(null, null);
		}

		private void AlarmConfigurationForm_Load(object sender, System.EventArgs e)
		{
			NSSharedEdit.ModuleProject moduleProject =
				NSSharedEdit.ModuleProject.getInstance();

			string path = (string)moduleProject.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetRootProjectPath, null);
			string name = (string)moduleProject.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetProjectName, null);

			// Setting DialogResult here closes the modal dialog once loading ends; the alarm
			// loading below still runs.
			if(path == null || path == "" || name == null || name == "")
			{
				MessageBox.Show(AlarmMain.resourceManager.GetString("MSG_NO_OPEN_PROJECT"));

				DialogResult = DialogResult.Cancel;
			}

			NSSharedEdit.ModuleAlarm moduleAlarm =
				NSSharedEdit.ModuleAlarm.getInstance();
			
			ArrayList moduleAlarmList =
				(ArrayList)moduleAlarm.moduleCommand((int)NSSharedEdit.PARAM_CODE_ALARM.GetAlarmList, null);

			foreach(NSCommon.AlarmInfo alarmInfo in moduleAlarmList)
			{
				alarmList.Add(alarmInfo);
				lstTagList.Items.Add(alarmInfo.getTagName());
			}

			if(searchedRef != null && location != null)
			{
				EditConfigDelegate method = new EditConfigDelegate(EditConfig);
				// BeginInvoke posts the call, so the edit dialog opens after Load returns and this
				// form is on screen.
				this.BeginInvoke(method, new object[]{location, searchedRef});
			}
		}

		private void lstTagList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) 
		{
			if(e.KeyCode == Keys.Delete)
			{
				this.btnAlarmTagRemove_Click(null, null);
			}
		}

		private void FormConfiguration_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Esc, the Cancel button or the window close all arrive here as Cancel. For example,
			// after adding one tag and pressing Esc, isSaved is false so the prompt shows, and
			// answering Yes turns the result into OK so the caller keeps the changes. OK sets
			// isSaved first and never prompts.
			if(DialogResult == DialogResult.Cancel && !isSaved)
			{
				if(MessageBox.Show(AlarmMain.resourceManager.GetString("MSG_SURE_SAVE"),
					"", MessageBoxButtons.YesNo) == DialogResult.No)
				{
					DialogResult = DialogResult.Cancel;
				}
				else
					DialogResult = DialogResult.OK;
			} 
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			isSaved = true;
			DialogResult = DialogResult.OK;
		}

		private void lstTagList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which disables both buttons.
			if(lstTagList.SelectedIndex >= 0)
			{
				btnEdit.Enabled = true;
				btnApplyAll.Enabled = true;
			}
			else
			{
				btnEdit.Enabled = false;
				btnApplyAll.Enabled = false;
			}
		}

		/// <summary>
		/// After confirmation, gives every alarm except the selected one the general and release
		/// user lists returned by the selected alarm's getters.
		/// </summary>
		private void btnApplyAll_Click(object sender, System.EventArgs e)
		{
			string Alarm = (string)lstTagList.SelectedItem;
			if(Alarm != null)
			{
				NSCommon.AlarmInfo alarmInfo = null;
				
				if(DialogResult.OK ==
					MessageBox.Show(AlarmMain.resourceManager.GetString("MSG_APPLY_ALL"), "", MessageBoxButtons.OKCancel))
				{
					// Search Alarm to make copy Alarm
					NSSharedEdit.ModuleAlarm moduleAlarm =
						NSSharedEdit.ModuleAlarm.getInstance();

					foreach(NSCommon.AlarmInfo alarmPick in alarmList)
					{
						if(alarmPick.getTagName() == Alarm)
						{
							alarmInfo = alarmPick;
							break;
						}
					}

					if(alarmInfo != null)
					{
						foreach(NSCommon.AlarmInfo alarm in alarmList)
						{
							if(alarm.getTagName() != Alarm)
							{
								alarm.setGenUserList(alarmInfo.getGenUserList());
								alarm.setRelUserList(alarmInfo.getRelUserList());
							}
						}

						MessageBox.Show(AlarmMain.resourceManager.GetString("MSG_APPLY_ALL_COMPLETE"));
					}
				}
			}
		}

		/// <summary>
		/// Compares msg.WParam with the key code rather than keyData; Esc closes as Cancel and
		/// Enter acts as OK, then both still pass the message to the base class. Any exception in
		/// the checks is ignored and the base handler runs.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			try
			{
				if(msg.WParam.ToInt32() == (int)Keys.Escape)				// Esc
				{
					DialogResult = DialogResult.Cancel;
				}
				else if(msg.WParam.ToInt32() == (int)Keys.Enter)				// Enter
				{
					this.btnOK_Click(null, null);
				}
				else
				{
					return base.ProcessCmdKey(ref msg, keyData);
				}
			}
			catch(Exception)
			{
			}

			return base.ProcessCmdKey(ref msg, keyData);			
		}
	}
}
