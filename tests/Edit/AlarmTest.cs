/*
 * Drives the alarm editor dialogs through the edit host and checks what they save. One test adds
 * alarms, is refused a duplicate, applies receivers to all, edits and deletes, then searches and
 * replaces across the project. The other fills the table to 1000 alarms and expects a further add
 * to be refused.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EditHost;
using NSCommon;
using NSSharedEdit;
using Xunit;

namespace Tests.Edit
{
    [Collection("Edit")]
    public class AlarmTest
    {
        static string Msg(string key) { return NSAlarmEdit.AlarmMain.resourceManager.GetString(key); }
        /// <summary>
        /// E.g. Aml("ALARM") is Prj.Root + "ALARM/ALARM.aml", the file the asserts below read after
        /// the dialog saves.
        /// </summary>
        static string Aml(string name) { return Prj.Root + name + "/" + name + ".aml"; }

        /// <summary>
        /// Fills the add dialog with operation MORE_BIGGER_OR_EQ and message "hot". With users set,
        /// it opens the receiver dialog instead of confirming, so the caller's next step must
        /// handle that dialog.
        /// </summary>
        internal static System.Action<Form> Add(string tag, string value, bool users = false)
        {
            return f =>
            {
                Ui.Set(f, "txtTagName", tag);
                Ui.Set(f, "txtValue", value);
                Ui.Get<ComboBox>(f, "cbOperation").SelectedIndex = (int)OPERATIONS.MORE_BIGGER_OR_EQ;
                Ui.Set(f, "txtGenMsg", "hot");
                Ui.Click(f, users ? "btnGenUser" : "btnOK");
            };
        }

        static System.Action<Form> Select(string tag, string button)
        {
            return f => { Ui.Get<ListBox>(f, "lstTagList").SelectedItem = tag; Ui.Click(f, button); };
        }

        // Add (a duplicate tag refused), apply receivers to all, edit, delete; saved to <PRJ>.aml and
        // read again; search and replace finds tags and messages.
        [Fact]
        public void EditAlarms()
        {
            string pml = Prj.Make("ALARM");
            Prj.Write(Prj.Data("ALARM", "uml"), "UMLFILES", "<USRHEADER version=\"1\"><GROUPBASE><GROUP name=\"OPS\"/></GROUPBASE><USERBASE>"
                + "<USER id=\"7\" name=\"KIM\" group=\"OPS\"><INFO type=\"0\" value=\"0101\"/><DESC>d</DESC></USER></USERBASE></USRHEADER>");
            Host.Open(pml);
            // The steps follow the windows in the order they open. The second PLANT.TEMP is met by
            // the existed-tag message box, so no duplicate entry is added.
            Ui.Run(() => Host.ShowDialog("alarm", null),
                f => Ui.Click(f, "btnAlarmTagAdd"), Add("PLANT.TEMP", "50", true),
                f => { Ui.Get<TreeView>(f, "treeUserList").Nodes.Find("", true).First(n => n.Text == "KIM").Checked = true; Ui.Click(f, "btnOK"); },
                f => Ui.Click(f, "btnOK"),
                f => Ui.Click(f, "btnAlarmTagAdd"), Add("PLANT.TEMP", "1"), Ui.Box(Msg("MSG_EXISTED_TAG_NAME")),
                f => Ui.Click(f, "btnAlarmTagAdd"), Add("PLANT.LEVEL", "2"),
                Select("PLANT.TEMP", "btnApplyAll"), Ui.Box(Msg("MSG_APPLY_ALL")), Ui.Box(Msg("MSG_APPLY_ALL_COMPLETE")),
                Select("PLANT.LEVEL", "btnEdit"),
                f => { Assert.Equal("2", Ui.Get<TextBox>(f, "txtValue").Text); Ui.Set(f, "txtValue", "3"); Ui.Click(f, "btnOK"); },
                f => Ui.Click(f, "btnOK"));

            Host.Open(pml);
            // Reopening first makes these checks read the saved file. PLANT.LEVEL was added
            // without receivers, so user 7 in its list comes only from Apply All on PLANT.TEMP.
            ArrayList saved = (ArrayList)ModuleAlarm.getInstance().moduleCommand((int)PARAM_CODE_ALARM.GetAlarmList, null);
            AlarmInfo level = saved.Cast<AlarmInfo>().Single(a => a.getTagName() == "PLANT.LEVEL");
            Assert.Equal(new object[] { 2, "3", OPERATIONS.MORE_BIGGER_OR_EQ, "hot", true },
                new object[] { saved.Count, level.getTagValue(), level.getOperation(), level.getGenMsg(), level.getGenUserList().ContainsKey(7) });

            Ui.Run(() => Host.ShowDialog("alarm", null), Select("PLANT.LEVEL", "btnAlarmTagRemove"), f => Ui.Click(f, "btnOK"));
            Assert.DoesNotContain("LEVEL", File.ReadAllText(Aml("ALARM")));

            SEARCH_AND_REPLACE_INFO info = new SEARCH_AND_REPLACE_INFO { FindString = "TEMP" };
            // After LEVEL is deleted, only PLANT.TEMP contains "TEMP", so exactly one alarm result
            // is expected, located in the tag.
            SEARCH_AND_REPLACE_RESULT tag = ((ArrayList)SharedEdit.SearchAndReplace(info)).Cast<SEARCH_AND_REPLACE_RESULT>().Single(r => r.Module == (int)MODULES.Alarm);
            Assert.Equal("TAG", tag.Location);
            info = new SEARCH_AND_REPLACE_INFO { Operation = (int)SEARCH_AND_REPLACE_OPERATION.Replace, FindString = "hot", ChangeString = "warm" };
            SEARCH_AND_REPLACE_RESULT msg = ((ArrayList)SharedEdit.SearchAndReplace(info)).Cast<SEARCH_AND_REPLACE_RESULT>().Single(r => r.Module == (int)MODULES.Alarm);
            Assert.Contains("value=\"warm\"", File.ReadAllText(Aml("ALARM")));
            // Passing the replace result opens that alarm's edit dialog showing the new message;
            // both windows are then cancelled.
            Ui.Run(() => Host.ShowDialog("alarm", msg),
                f => { Assert.Equal("warm", Ui.Get<TextBox>(f, "txtGenMsg").Text); Ui.Click(f, "btnCancel"); },
                f => Ui.Click(f, "btnCancel"));
        }

        // The 1000th alarm is the last one accepted.
        [Fact]
        public void AlarmLimit()
        {
            string pml = Prj.Make("FULL");
            StringBuilder aml = new StringBuilder("<ALMHEADER version=\"1\"><ALARMBASE>");
            // The alarms are written straight to the .aml, so the table is already at its limit
            // when the dialog opens.
            for (int i = 0; i < 1000; i++)
                aml.AppendFormat("<ALARM><TAG name=\"T{0}\" comp=\"2\" value=\"1\"/></ALARM>", i);
            File.WriteAllText(Aml("FULL"), aml.Append("</ALARMBASE></ALMHEADER>").ToString());
            Host.Open(pml);
            Ui.Run(() => Host.ShowDialog("alarm", null),
                f => Ui.Click(f, "btnAlarmTagAdd"), Add("NEW", "1"), Ui.Box(Msg("MSG_OVERFLOW_TAG_COUNT")),
                f => Ui.Click(f, "btnOK"));
            Assert.Equal(1000, ((ArrayList)ModuleAlarm.getInstance().moduleCommand((int)PARAM_CODE_ALARM.GetAlarmList, null)).Count);
        }
    }
}
