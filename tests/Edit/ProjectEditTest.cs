/*
 * Tests project creation, opening and project settings through the EditHost entry points. New runs
 * Host.New with a first step that fills in the root folder and name and presses OK, then any
 * message box steps the caller adds, and returns Host.New's result for the caller to cast to bool.
 * The open test checks Host.Open's codes: 0 for a refused newer file and 2 for an older file that
 * was backed up and opened. The settings test reads the values written back into the project
 * header.
 */
using System.IO;
using System.Windows.Forms;
using EditHost;
using Xunit;

namespace Tests.Edit
{
    [Collection("Edit")]
    public class ProjectEditTest
    {
        static object New(string root, string name, params System.Action<Form>[] more)
        {
            // Every call starts with the same form fill, so the caller's steps only describe what
            // happens after OK.
            System.Action<Form> fill = f => { Ui.Set(f, "txtRoot", root); Ui.Set(f, "txtName", name); Ui.Click(f, "btnOK"); };
            // The steps array holds the fill first, with the caller's steps copied in from index
            // 1.
            System.Action<Form>[] steps = new System.Action<Form>[more.Length + 1];
            steps[0] = fill;
            more.CopyTo(steps, 1);
            return Ui.Run(() => Host.New(), steps);
        }

        [Fact]
        public void NewProjectChecksNameAndFolder()
        {
            string root = Prj.Root + "new";
            // Each invalid input makes New return false after its message box; A:B contains a
            // character the name check refuses.
            Assert.False((bool)New(root, "", Ui.Box("Please enter the project name.")));
            Assert.False((bool)New(root, "A:B", Ui.Box("The project name contains invalid characters. Please enter it again.")));
            Assert.False((bool)New("", "A", Ui.Box("Please enter the project folder.")));
            Assert.True((bool)New(root, "demo",
                Ui.Box("The project folder does not exist. It will be created. Continue?", DialogResult.Yes),
                Ui.Box("The new project has been created.")));
            // The name typed as demo is stored in upper case in the folder name, the file name and
            // the header.
            Assert.Contains("name=\"DEMO\"", File.ReadAllText(root + "/DEMO/DEMO.pml"));
        }

        [Fact]
        public void OpenRefusesNewerAndBacksUpOlder()
        {
            // A version one above the binary's must be refused.
            string newer = Prj.Make("NEWER", Prj.Version + 1);
            Assert.Equal(0, Ui.Run(() => Host.Open(newer), Ui.Box("A project file of a newer version cannot be read.(ReadPrjFile")));

            string older = Prj.Make("OLDER", Prj.Version - 1);
            string backup = Prj.Root + "backup";
            // Opening the older file asks for a backup folder; the original is copied there, and
            // the file itself is rewritten with the current version.
            Assert.Equal(2, Ui.Run(() => Host.Open(older), f => { Ui.Set(f, "txtPath", backup); Ui.Click(f, "btnBackupAndOpen"); }));
            Assert.True(File.Exists(backup + "/OLDER.pml"));
            Assert.Contains("version=\"" + Prj.Version + "\"", File.ReadAllText(older));
        }

        [Fact]
        public void ConfigureStartPageAndControlLevel()
        {
            string pml = Prj.Make("CONF");
            // An empty main.pgl in the project folder gives the start page list an entry, and
            // index 0 is then stored as MAIN.
            File.WriteAllText(Prj.Root + "CONF/main.pgl", "");
            Assert.Equal(1, Host.Open(pml));
            Ui.Run(() => Host.ShowDialog("project", null),
                f =>
                {
                    Ui.Get<ComboBox>(f, "cbStartPage").SelectedIndex = 0;
                    Ui.Get<NumericUpDown>(f, "nudControlLevel").Value = 3;
                    Ui.Click(f, "btnOK");
                },
                Ui.Box("The project settings have been saved."));
            string xml = File.ReadAllText(pml);
            Assert.Contains("startpage=\"MAIN\"", xml);
            Assert.Contains("control=\"3\"", xml);
        }
    }
}
