/*
 * Tests the user editor by opening its dialogs through Host and answering them with Ui.Run, where
 * each step acts on the dialog that the previous step's click opened. Helpers find group and user
 * nodes, select them, simulate a drag through the form's private sourceNode field and mouse-up
 * handler, and fill in the user dialog. Results are checked in the project's saved user file, read
 * back with Prj.Read.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EditHost;
using NSSharedEdit;
using Xunit;

namespace Tests.Edit
{
    [Collection("Edit")]
    public class UserEditTest
    {
        static TreeNode Node(Form f, string text)
        {
            // Only two levels below the root are searched: the group nodes, then the users inside
            // each. The first match wins, and null means there is none.
            foreach (TreeNode n in Ui.Get<TreeView>(f, "treeUserList").Nodes[0].Nodes)
            {
                if (n.Text == text) return n;
                foreach (TreeNode c in n.Nodes) if (c.Text == text) return c;
            }
            return null;
        }

        static void Select(Form f, string text)
        {
            Ui.Get<TreeView>(f, "treeUserList").SelectedNode = Node(f, text);
            // enableMenu is invoked only when the form declares it; other forms just get the new
            // selection.
            MethodInfo enable = f.GetType().GetMethod("enableMenu", BindingFlags.NonPublic | BindingFlags.Instance);
            if (enable != null) enable.Invoke(f, null);
        }

        // as a mouse drag does it: the pressed node, the group the drag selected, the release
        static void Drag(Form f, string user, string group)
        {
            f.GetType().GetField("sourceNode", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, Node(f, user));
            Select(f, group);
            // The handler is given a null sender and null event arguments, so the move rests on
            // sourceNode and on the group selected just before.
            f.GetType().GetMethod("treeUserList_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
        }

        static void User(Form f, string name, string tel, string group)
        {
            Ui.Set(f, "txtName", name);
            // A null tel or group leaves that field as the dialog filled it.
            if (tel != null) Ui.Set(f, "txtTelNo", tel);
            if (group != null) Ui.Get<ComboBox>(f, "cbGroup").SelectedItem = group;
            Ui.Click(f, "btnOK");
        }

        [Fact]
        public void GroupsAndUsersSavedToUmlAndPicked()
        {
            Assert.Equal(1, Host.Open(Prj.Make("USR")));
            // Each Ui.Click on the main form opens a dialog that the following step fills in. The
            // drag, removal and edit all happen on the main form before its OK saves.
            Ui.Run(() => Host.ShowDialog("user", null),
                f => Ui.Click(f, "btnAddGroup"),
                f => { Ui.Set(f, "txtName", "OPS"); Ui.Click(f, "btnOK"); },
                f => Ui.Click(f, "btnAddUser"),
                f => User(f, "KIM", "010-1234", "OPS"),
                f => Ui.Click(f, "btnAddUser"),
                f => User(f, "LEE", null, null),
                f => Ui.Click(f, "btnAddUser"),
                f => User(f, "PARK", null, null),
                f =>
                {
                    Drag(f, "LEE", "OPS");
                    Select(f, "PARK");
                    Ui.Click(f, "btnRemoveUser");
                },
                f => { Select(f, "KIM"); Ui.Click(f, "btnEditUser"); },
                f => User(f, "KIM2", null, null),
                f => Ui.Click(f, "btnOK"));
            string xml = Prj.Read(Prj.Data("USR", "uml"), "UMLFILES");
            Assert.Contains("<GROUP name=\"OPS\"", xml);
            Assert.Contains("name=\"KIM2\" group=\"OPS\"", xml);
            // The telephone number 010-1234 is stored without its dash.
            Assert.Contains("value=\"0101234\"", xml);
            Assert.Contains("name=\"LEE\" group=\"OPS\"", xml);
            Assert.DoesNotContain("PARK", xml);

            ModuleUser users = ModuleUser.getInstance();
            // -1 is passed as the command's argument. The picker returns the chosen user's id,
            // which is checked against LEE's saved entry.
            int one = (int)Ui.Run(() => users.moduleCommand((int)PARAM_CODE_USER.SelectOneUserInList, new object[] { -1 }),
                f => { Select(f, "LEE"); Ui.Click(f, "btnOK"); });
            Assert.Contains("id=\"" + one + "\" name=\"LEE\"", xml);
            SortedList many = (SortedList)Ui.Run(() => users.moduleCommand((int)PARAM_CODE_USER.SelectUserInList, new object[] { null }),
                f => { Ui.Get<TreeView>(f, "treeUserList").Nodes[0].Checked = true; Ui.Click(f, "btnOK"); });
            // Checking the root node picks every user. KIM2 and LEE remain after PARK's removal,
            // so the count is two.
            Assert.Equal(2, many.Count);
        }

        // A dragged user leaves its old group: removing that group afterwards keeps the user.
        [Fact]
        public void DraggedUserSurvivesRemovalOfOldGroup()
        {
            string pml = Prj.Make("DRAG");
            // KIM starts in group A, so removing A after the drag shows whether the drag detached
            // KIM from it.
            Prj.Write(Prj.Data("DRAG", "uml"), "UMLFILES", "<USRHEADER version=\"1\"><GROUPBASE><GROUP name=\"(DEFAULT)\"/><GROUP name=\"A\"/><GROUP name=\"B\"/></GROUPBASE><USERBASE>"
                + "<USER id=\"1\" name=\"KIM\" group=\"A\"><INFO type=\"0\" value=\"0101\"/><DESC/></USER></USERBASE></USRHEADER>");
            Host.Open(pml);
            Ui.Run(() => Host.ShowDialog("user", null),
                f => { Drag(f, "KIM", "B"); Select(f, "A"); Ui.Click(f, "btnRemoveGroup"); },
                Ui.Box(NSUserEdit.UserMain.resourceManager.GetString("MSG_REMOVE_GROUP"), DialogResult.Yes),
                f => Ui.Click(f, "btnOK"));
            Assert.Contains("name=\"KIM\" group=\"B\"", Prj.Read(Prj.Data("DRAG", "uml"), "UMLFILES"));
        }

        // An edit opened from a search hit changes the dialog's copy: its node shows it and OK saves it.
        [Fact]
        public void SearchHitEditedInDialogAndSaved()
        {
            string pml = Prj.Make("HIT");
            Prj.Write(Prj.Data("HIT", "uml"), "UMLFILES", "<USRHEADER version=\"1\"><GROUPBASE><GROUP name=\"(DEFAULT)\"/><GROUP name=\"OPS\"/></GROUPBASE><USERBASE>"
                + "<USER id=\"1\" name=\"KIM\" group=\"OPS\"><INFO type=\"0\" value=\"0101\"/><DESC/></USER></USERBASE></USRHEADER>");
            Host.Open(pml);
            // With a search hit, the user's own dialog opens first and then the main dialog, where
            // the renamed node must already show before OK saves.
            Ui.Run(() => Host.ShowDialog("user", Hit("KIM")),
                f => User(f, "KIM2", null, null),
                f => { Assert.NotNull(Node(f, "KIM2")); Ui.Click(f, "btnOK"); });
            // Renaming group OPS to TEAM must carry over to KIM2, who belongs to that group.
            Ui.Run(() => Host.ShowDialog("user", Hit("OPS")),
                f => { Ui.Set(f, "txtName", "TEAM"); Ui.Click(f, "btnOK"); },
                f => { Assert.NotNull(Node(f, "TEAM")); Ui.Click(f, "btnOK"); });
            Assert.Contains("name=\"KIM2\" group=\"TEAM\"", Prj.Read(Prj.Data("HIT", "uml"), "UMLFILES"));
        }

        static object Hit(string text)
        {
            SEARCH_AND_REPLACE_INFO info = new SEARCH_AND_REPLACE_INFO();
            info.Operation = (int)SEARCH_AND_REPLACE_OPERATION.Search;
            info.FindString = text;
            // Returns the first result from the user module, or null when the search finds none
            // there.
            foreach (SEARCH_AND_REPLACE_RESULT r in (ArrayList)SharedEdit.SearchAndReplace(info))
                if (r.Module == (int)MODULES.User) return r;
            return null;
        }

        // A user file that cannot be read (here: held open by another reader) is not overwritten by Save All.
        [Fact]
        public void UnreadableUserFileKeptOnSave()
        {
            string pml = Prj.Make("HELD");
            Prj.Write(Prj.Data("HELD", "uml"), "UMLFILES", "<USRHEADER version=\"1\"><GROUPBASE><GROUP name=\"(DEFAULT)\"/></GROUPBASE><USERBASE>"
                + "<USER id=\"1\" name=\"KIM\" group=\"(DEFAULT)\"><INFO type=\"0\" value=\"0101\"/><DESC/></USER></USERBASE></USRHEADER>");
            // FileShare.None keeps the file unreadable only while the project opens. The read
            // error box, recognised by its (InitUser) suffix, is answered with OK.
            using (new FileStream(Prj.Data("HELD", "uml"), FileMode.Open, FileAccess.Read, FileShare.None))
                Ui.Run(() => Host.Open(pml), Ui.Box(NSUserEdit.UserMain.resourceManager.GetString("MSG_READING_ERROR") + "(InitUser)"));
            // notiSaved runs after the lock is released, so the file could be written, yet it must
            // still hold KIM.
            SharedEdit.notiSaved();
            Assert.Contains("name=\"KIM\"", Prj.Read(Prj.Data("HELD", "uml"), "UMLFILES"));
        }
    }
}
