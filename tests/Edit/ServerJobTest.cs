/*
 * Builds a project with the network, user and security editors, starts the server process on it,
 * and checks that the server answers and accepts the saved login. Port 55 is used for both the FEP
 * and the download settings, and the node ID given to the server matches the node entered in the
 * network dialog. The server is stopped in finally even when an assert fails, and its system log
 * is read only after the stop.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using EditHost;
using NSCommon;
using NSServer;
using Tests.Server;
using Xunit;

namespace Tests.Edit
{
    [Collection("Edit")]
    public class ServerJobTest
    {
        // The server (as scripts/run-server.sh starts it) on a project the editors wrote.
        [Fact]
        public void ServerLoadsNodesUsersAndAccountsTheEditorsSaved()
        {
            Assert.Equal(1, Host.Open(Prj.Make("SRV5")));
            Ui.Run(() => Host.ShowDialog("network", null),
                f =>
                {
                    Ui.Set(f, "txtDownIPAddress", "127.0.0.1");
                    Ui.Get<RadioButton>(f, "rbFEP").Checked = true;
                    Ui.Set(f, "txtIPAddress", "127.0.0.1");
                    Ui.Get<NumericUpDown>(f, "nudFepPort").Value = 55;
                    Ui.Get<NumericUpDown>(f, "nudDownPort").Value = 55;
                    Ui.Get<CheckBox>(f, "chkUseNode").Checked = true;
                    Ui.Click(f, "btnNewNode");
                },
                f => { Ui.Set(f, "txtName", "N"); Ui.Set(f, "txtDevice", "PHONE"); Ui.Set(f, "txtID", "PHONE-55"); Ui.Click(f, "btnOK"); },
                f => Ui.Click(f, "btnOK"),
                Ui.Box("The network settings have been saved."));
            Ui.Run(() => Host.ShowDialog("user", null),
                f => Ui.Click(f, "btnAddUser"),
                f => { Ui.Set(f, "txtName", "KIM"); Ui.Click(f, "btnOK"); },
                f => Ui.Click(f, "btnOK"));
            Ui.Run(() => Host.ShowDialog("security", null),
                f => Ui.Click(f, "btnAdd"),
                f => { Ui.Set(f, "txtLoginID", "admin"); Ui.Get<NumericUpDown>(f, "nudLevel").Value = 7; Ui.Set(f, "txtPwd1", "a"); Ui.Set(f, "txtPwd2", "a"); Ui.Click(f, "btnOK"); },
                f => Ui.Click(f, "btnOK"),
                Ui.Box("The security settings have been saved."));

            // ServerProcess gets the project folder, the port and the node ID that its requests
            // use.
            ServerProcess server = new ServerProcess(new ProjectFolder(Prj.Root, "SRV5"), 55, "PHONE-55");
            server.Launch();
            try
            {
                // Byte 2 of the reply is the command, so a PING answered with PING means node
                // PHONE-55 was accepted.
                Assert.Equal((byte)IMDOWNCOMMAND.PING, server.Request(Frame.Down(IMDOWNCOMMAND.PING, "PHONE-55\0"), 3000)[2]);
                Encoding euc = Common.getEUCKREncoding();
                // The password is sent hashed by Communication.hasingCode with the given key bytes
                // and lengths, then turned back into EUC-KR text for the comma-separated login.
                string pwd = euc.GetString(Communication.hasingCode(euc.GetBytes("a"), 1, euc.GetBytes("PH_KEY"), 6));
                byte[] login = server.Request(Frame.Down(IMDOWNCOMMAND.LOGIN, "admin," + pwd + ",SRV5"), 3000);
                // The reply text from byte 3 begins with the project name and the level 7 set in
                // the security dialog.
                Assert.StartsWith("SRV5,7,", Frame.Text(login, 3, 20));
            }
            finally { server.Stop(); }
            string log = ServerProcess.SysLog();
            Assert.Contains("Project SRV5 loaded.", log);
            Assert.DoesNotContain("user file", log);
        }
    }
}
