/*
 * Drives the security dialog through adding, editing and deleting login accounts, then checks the
 * decrypted security file. A user file with one user is written first so that the user picker in
 * the login form has a node to select. The dialog is opened twice, and the second run relies on
 * the accounts saved by the first.
 */
using System.Windows.Forms;
using EditHost;
using Xunit;

namespace Tests.Edit
{
    [Collection("Edit")]
    public class SecurityEditTest
    {
        /// <summary>
        /// A null id leaves the login ID box as it is, which is how the retry after a refused
        /// password keeps the ID already typed.
        /// </summary>
        static void Login(Form f, string id, string pwd1, string pwd2)
        {
            if (id != null) Ui.Set(f, "txtLoginID", id);
            Ui.Set(f, "txtPwd1", pwd1);
            Ui.Set(f, "txtPwd2", pwd2);
            Ui.Click(f, "btnOK");
        }

        static void Select(Form f, string id)
        {
            // Matches the row text exactly, so callers pass the upper-case form the list shows;
            // every other row is deselected.
            foreach (ListViewItem item in Ui.Get<ListView>(f, "lstLogin").Items)
                item.Selected = item.Text == id;
        }

        [Fact]
        public void AccountsSavedToSml()
        {
            string pml = Prj.Make("SEC");
            Prj.Write(Prj.Data("SEC", "uml"), "UMLFILES", "<USRHEADER version=\"1\"><GROUPBASE><GROUP name=\"(DEFAULT)\"/></GROUPBASE>"
                + "<USERBASE><USER id=\"3\" name=\"KIM\" group=\"(DEFAULT)\"><INFO type=\"0\" value=\"1\"/><DESC/></USER></USERBASE></USRHEADER>");
            Assert.Equal(1, Host.Open(pml));
            Ui.Run(() => Host.ShowDialog("security", null),
                f => Ui.Click(f, "btnAdd"),
                f => Login(f, "admin", "a", "b"),
                Ui.Box("The passwords are empty or do not match."),
                f => Login(f, null, "a", "a"),
                f => Ui.Click(f, "btnAdd"),
                f => Login(f, "oper", "x", "x"),
                f => { Select(f, "OPER"); Ui.Click(f, "btnDelete"); Ui.Click(f, "btnOK"); },
                Ui.Box("The security settings have been saved."));
            Ui.Run(() => Host.ShowDialog("security", null),
                f => Ui.Click(f, "btnAdd"),
                f => Ui.Click(f, "btnUser"),                        // a staff number picked first
                f => { TreeView t = Ui.Get<TreeView>(f, "treeUserList"); t.SelectedNode = t.Nodes[0].Nodes[0]; Ui.Click(f, "btnOK"); },
                f => Login(f, "admin", "p", "p"),
                Ui.Box("This login ID already exists."),
                f => Ui.Click(f, "btnCancel"),
                f => { Select(f, "ADMIN"); Ui.Click(f, "btnEdit"); },
                f => { Ui.Get<NumericUpDown>(f, "nudLevel").Value = 5; Login(f, null, "a", "a"); },
                f => Ui.Click(f, "btnOK"),
                Ui.Box("The security settings have been saved."));
            string xml = Prj.Read(Prj.Data("SEC", "sml"), "SMLFILES");
            // ADMIN ends with password a and the level 5 set in the edit, and OPER, deleted in the
            // first run, is absent.
            Assert.Contains("login_id=\"ADMIN\" login_pwd=\"a\" login_level=\"5\"", xml);
            Assert.DoesNotContain("OPER", xml);
        }
    }
}
