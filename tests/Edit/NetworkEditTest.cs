/*
 * Drives the network dialog of an opened project through server settings and node edits, then
 * decrypts the saved network file and checks what was written. Node fills the node form and leaves
 * device and ID untouched when device is null, so an edit step changes only the name. Select marks
 * a row of the node list by index. The steps are listed in the order the dialogs appear, and each
 * message box step names the text the editor must show.
 */
using System.Windows.Forms;
using EditHost;
using Xunit;

namespace Tests.Edit
{
    [Collection("Edit")]
    public class NetworkEditTest
    {
        /// <summary>
        /// Fills the node form and confirms it; with a null device only the name is set, which is
        /// how the edit steps rename a node while keeping its device and ID.
        /// </summary>
        static void Node(Form f, string name, string device, string id)
        {
            Ui.Set(f, "txtName", name);
            if (device != null) { Ui.Set(f, "txtDevice", device); Ui.Set(f, "txtID", id); }
            Ui.Click(f, "btnOK");
        }

        static void Select(Form f, int index)
        {
            Ui.Get<ListView>(f, "lstNode").Items[index].Selected = true;
        }

        [Fact]
        public void ServerSettingsAndNodesSavedToNml()
        {
            Assert.Equal(1, Host.Open(Prj.Make("NET")));
            Ui.Run(() => Host.ShowDialog("network", null),
                f =>
                {
                    Ui.Set(f, "txtDownIPAddress", "127.0.0.1");
                    Ui.Get<RadioButton>(f, "rbFEP").Checked = true;
                    // 300 is outside the 0 to 255 range of an IPv4 part, so OK is refused with the
                    // invalid address box and the dialog stays open for the next step.
                    Ui.Set(f, "txtIPAddress", "300.1.1.1");
                    Ui.Click(f, "btnOK");
                },
                Ui.Box("The IP address is invalid."),
                f =>
                {
                    Ui.Set(f, "txtIPAddress", "127.0.0.1");
                    Ui.Get<NumericUpDown>(f, "nudFepPort").Value = 51;
                    Ui.Get<NumericUpDown>(f, "nudDownPort").Value = 52;
                    Ui.Click(f, "btnNewNode");
                },
                f => Node(f, "N1", "PHONE", "ID1"),
                f => Ui.Click(f, "btnNewNode"),
                f => Node(f, "N2", "PHONE", "ID2"),
                f => { Select(f, 1); Ui.Click(f, "btnEditNode"); },
                f => Node(f, "N1", null, null),
                Ui.Box("A node with this name already exists."),
                f => { Select(f, 1); Ui.Click(f, "btnEditNode"); },
                f => Node(f, "N3", null, null),
                f =>
                {
                    // By now the list holds N1 at row 0 and N3 (the renamed N2) at row 1, because
                    // the rename to N1 was refused as a duplicate, so removing row 0 leaves only
                    // N3.
                    Select(f, 0);
                    Ui.Click(f, "btnRemoveNode");
                    Ui.Get<CheckBox>(f, "chkUseNode").Checked = true;
                    Ui.Click(f, "btnOK");
                },
                Ui.Box("The network settings have been saved."));
            // The network file is encrypted under the NMLFILES key, so Prj.Read decrypts it before
            // the text checks.
            string xml = Prj.Read(Prj.Data("NET", "nml"), "NMLFILES");
            Assert.Contains("ip=\"127.0.0.1\" fepport=\"51\" downip=\"127.0.0.1\" downport=\"52\"", xml);
            // N3 still carries ID2, which shows that renaming the edited node kept its device and
            // ID.
            Assert.Contains("<NODE name=\"N3\" device=\"PHONE\" id=\"ID2\"", xml);
            // N1 was removed, so its quoted name must not appear anywhere in the file.
            Assert.DoesNotContain("\"N1\"", xml);
        }
    }
}
