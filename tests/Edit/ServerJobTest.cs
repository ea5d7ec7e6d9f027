using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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

            File.WriteAllText(Path.Combine(ServerFixture.BinDir, Common.getInitFileName()),
                "[Start]\nDirectory=" + Prj.Root + "\nProject=SRV5\nLanguage=en-US\nAutoRunWelrozaX=false\n");
            ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(ServerFixture.BinDir, "MobileServer"), Path.Combine(ServerFixture.BinDir, "MobileServer.exe"));
            psi.UseShellExecute = false;
            psi.WorkingDirectory = ServerFixture.BinDir;
            Process p = Process.Start(psi);
            try
            {
                IMDOWNCOMMAND ping = IMDOWNCOMMAND.PING;
                byte[] ok = null;
                for (int i = 0; i < 60 && ok == null && !p.HasExited; i++)
                    ok = Request(Frame.Down(ping, "PHONE-55\0"), 500);
                Assert.Equal((byte)ping, ok[2]);
                Assert.Equal((byte)IMDOWNCOMMAND.ERROR, Request(Frame.Down(ping, "OTHER\0"), 3000)[2]);

                Encoding euc = Common.getEUCKREncoding();
                string pwd = euc.GetString(Communication.hasingCode(euc.GetBytes("a"), 1, euc.GetBytes("PH_KEY"), 6));
                byte[] login = Request(Frame.Down(IMDOWNCOMMAND.LOGIN, "admin," + pwd + ",SRV5"), 3000);
                Assert.StartsWith("SRV5,7,", Frame.Text(login, 3, 20));
                Assert.Equal(4, Request(Frame.Down(IMDOWNCOMMAND.LOGIN, "admin,x,SRV5"), 3000)[2]);
            }
            finally
            {
                X11.CloseWindows("Mobile Server");
                if (!p.WaitForExit(15000)) p.Kill();
            }
            string log = File.ReadAllText(new DirectoryInfo(Path.Combine(ServerFixture.BinDir, "SYSLOG")).GetFiles("*.log")
                .OrderBy(f => f.LastWriteTime).Last().FullName);
            Assert.Contains("Project SRV5 loaded.", log);
            Assert.DoesNotContain("user file", log);
        }

        // One frame to 127.0.0.1:5400+55 (the .nml's downip and downport), the decoded reply or null.
        static byte[] Request(byte[] frame, int timeout)
        {
            using (UdpClient c = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                c.Client.ReceiveTimeout = timeout;
                byte[] wire = Frame.Encode(frame);
                c.Send(wire, wire.Length, new IPEndPoint(IPAddress.Loopback, Communication.DOWN_PORT_BASE + 55));
                try { IPEndPoint from = null; return Frame.Decode(c.Receive(ref from)); }
                catch (SocketException) { return null; }
            }
        }
    }
}
