/*
 * An alarm entry dialog built in code as five label rows. The tag and receiver buttons call the
 * shared database and user modules. Each receiver button shows how many users are chosen. OK
 * closes the dialog only when a tag is given and the value parses as a number, and the caller then
 * reads the fields back through the getters.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using NSCommon;
using NSSharedEdit;

namespace NSAlarmEdit
{
	/// <summary>
	/// Collects one alarm: tag (through the tag picker), comparison, value, the generate and
	/// release messages and their receivers (through the user picker). FormConfiguration checks
	/// duplicates and the alarm limit.
	/// </summary>
	public class FormAdd : Form
	{
		protected TextBox txtTagName = new TextBox();
		protected Button btnTag = new Button();
		protected ComboBox cbOperation = new ComboBox();
		protected TextBox txtValue = new TextBox();
		protected TextBox txtGenMsg = new TextBox();
		protected TextBox txtRelMsg = new TextBox();
		protected Button btnGenUser = new Button();
		protected Button btnRelUser = new Button();
		protected Button btnOK = new Button();
		protected Button btnCancel = new Button();
		/// <summary>
		/// Receiver lists for the generate and release messages, replaced whenever the user picker
		/// returns a selection.
		/// </summary>
		protected SortedList genUserList = new SortedList();
		protected SortedList relUserList = new SortedList();

		public FormAdd()
		{
			this.Text = AlarmMain.resourceManager.GetString("TITLE_ALARM");
			this.ClientSize = new System.Drawing.Size(420, 250);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;

			addRow(0, "LABEL_TAG", txtTagName, btnTag, "...");
			addRow(1, "LABEL_CONDITION", cbOperation, null, null);
			addRow(2, "LABEL_VALUE", txtValue, null, null);
			addRow(3, "LABEL_GEN_MSG", txtGenMsg, btnGenUser, "");
			addRow(4, "LABEL_REL_MSG", txtRelMsg, btnRelUser, "");
			cbOperation.DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (string op in new string[] { "<", "<=", "=", ">=", ">" })
				cbOperation.Items.Add(string.Format(AlarmMain.resourceManager.GetString("ITEM_OPERATION"), op));
			// The item order must follow the OPERATIONS enum, since getOperation casts the
			// selected index back to it. The default is EQ.
			cbOperation.SelectedIndex = (int)OPERATIONS.EQ;

			btnOK.SetBounds(252, 215, 75, 25);
			btnOK.Text = "OK";
			btnCancel.SetBounds(335, 215, 75, 25);
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { btnOK, btnCancel });
			// No AcceptButton is set, so Enter does not trigger OK's validation.
			this.CancelButton = btnCancel;

			btnTag.Click += delegate
			{
				ModuleDB.getInstance().moduleCommand((int)PARAM_CODE_DB.ShowDBTagList, new object[] { txtTagName });
			};
			// After the picker, both button captions are refreshed with the new counts.
			btnGenUser.Click += delegate { genUserList = selectUsers(genUserList); updateUserButtons(); };
			btnRelUser.Click += delegate { relUserList = selectUsers(relUserList); updateUserButtons(); };
			btnOK.Click += new EventHandler(btnOK_Click);
			updateUserButtons();
		}

		private void addRow(int row, string label, Control ctrl, Button btn, string btnText)
		{
			Label lbl = new Label();
			lbl.SetBounds(10, 13 + row * 40, 120, 20);
			lbl.Text = AlarmMain.resourceManager.GetString(label);
			// Rows are 40 pixels apart, and the input narrows from 275 to 185 when a button shares
			// its row.
			ctrl.SetBounds(135, 10 + row * 40, btn == null ? 275 : 185, 22);
			this.Controls.AddRange(new Control[] { lbl, ctrl });
			if (btn != null)
			{
				btn.SetBounds(325, 9 + row * 40, 85, 24);
				btn.Text = btnText;
				this.Controls.Add(btn);
			}
		}

		/// <summary>
		/// The user picker returns the chosen users keyed by user id, or null on cancel.
		/// </summary>
		private SortedList selectUsers(SortedList current)
		{
			SortedList selected = (SortedList)ModuleUser.getInstance().moduleCommand((int)PARAM_CODE_USER.SelectUserInList, new object[] { current });
			// A cancelled picker keeps the previous list.
			return selected == null ? current : selected;
		}

		protected void updateUserButtons()
		{
			string fmt = AlarmMain.resourceManager.GetString("LABEL_RECEIVERS");
			// Each caption is the LABEL_RECEIVERS format filled with the user count, or 0 for a
			// null list.
			btnGenUser.Text = string.Format(fmt, genUserList == null ? 0 : genUserList.Count);
			btnRelUser.Text = string.Format(fmt, relUserList == null ? 0 : relUserList.Count);
		}

		/// <summary>
		/// A tag and a numeric value are needed, since the server compares the value as a number.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			double value;
			// The parsed number is only checked. getTagValue returns the trimmed text, not the
			// number.
			if (txtTagName.Text.Trim().Length == 0 || !double.TryParse(txtValue.Text, out value))
			{
				MessageBox.Show(AlarmMain.resourceManager.GetString("MSG_INVALID_ALARM"));
				return;
			}
			this.DialogResult = DialogResult.OK;
		}

		public string getTagName() { return txtTagName.Text.Trim(); }
		public string getTagValue() { return txtValue.Text.Trim(); }
		public string getGenMsg() { return txtGenMsg.Text; }
		public string getRelMsg() { return txtRelMsg.Text; }
		public SortedList getGenUserList() { return genUserList; }
		public SortedList getRelUserList() { return relUserList; }
		/// <summary>
		/// Depends on the combo items being in OPERATIONS order.
		/// </summary>
		public OPERATIONS getOperation() { return (OPERATIONS)cbOperation.SelectedIndex; }
	}
}
