/*
 * Runs a whole alarm path. The editors set up tags read from a local FEP server, a user with a
 * phone number, an alarm on one tag, and SMS settings for both a serial modem and the web gateway,
 * and then the server runs the project. The FEP server, the gateway account file and the modem
 * process are set up before the editors so the tag dialog can read the tag list, and all three are
 * stopped in finally. After the server starts, lowering the tag value crosses the alarm setting,
 * and the test polls the SMS log for one line per route.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EditHost;
using Tests.Server;
using Xunit;

namespace Tests.Edit
{
    [Collection("Edit")]
    public class ServerRunTest
    {
        // The editors make a project's tags (over FEP), user, alarm and SMS settings, the web ID typed in
        // lower case (the ID box upper-cases it; the gateway's account is in lower case). The server runs
        // it with the WelrozaX, gateway and modem stand-ins: a tag change raises the alarm, whose SMS goes
        // out through the gateway and the modem.
        [Fact]
        public void TagChangeRaisesTheEditorsAlarmAndSendsItsSms()
        {
            string pml = Prj.Make("RUN"), smslog = Prj.Root + "RUN/SMSLOG";
            // WriteNetwork is given 62 for both of its ports, the same port the FEP server listens
            // on below.
            ServerProcess server = new ServerProcess(new ProjectFolder(Prj.Root, "RUN"), 62, "PHONE-1");
            server.Project.WriteNetwork(62, 62);
            Directory.CreateDirectory(Path.Combine(ServerProcess.BinDir, "SmsGateway"));
            // A tab-separated account line for the gateway, using the lower-case ID that the SMS
            // dialog must store as typed.
            File.WriteAllText(Path.Combine(ServerProcess.BinDir, "SmsGateway/accounts.txt"), "demo\tpw\t5\n");
            WelrozaX.FepServer wx = new WelrozaX.FepServer();
            wx.SetValue("PLANT.TEMP", "60");
            wx.Start("127.0.0.1", 62);
            Process modem = ServerProcess.Modem(Prj.Root + "modem", Prj.Root + "modem.log");
            try
            {
                Host.Open(pml);
                Ui.Run(() => Host.ShowDialog("db", null),
                    f => Ui.Click(f, "btnUseFEP"),
                    f => ((NSDBEdit.FepClientRun)Ui.Get<object>(f, "client")).CompleteEvent.WaitOne(10000),
                    f => { TagsTest.DoubleClick(f, "trWelrozaXTagList", "TEMP"); Ui.Click(f, "btnOK"); });
                Ui.Run(() => Host.ShowDialog("user", null),
                    f => Ui.Click(f, "btnAddUser"),
                    f => { Ui.Set(f, "txtName", "KIM"); Ui.Set(f, "txtTelNo", "010-1111"); Ui.Click(f, "btnOK"); },
                    f => Ui.Click(f, "btnOK"));
                Ui.Run(() => Host.ShowDialog("alarm", null),
                    f => Ui.Click(f, "btnAlarmTagAdd"), AlarmTest.Add("PLANT.TEMP", "50", true),
                    f => { Ui.Get<TreeView>(f, "treeUserList").Nodes.Find("", true).First(n => n.Text == "KIM").Checked = true; Ui.Click(f, "btnOK"); },
                    f => Ui.Click(f, "btnOK"),
                    f => Ui.Click(f, "btnOK"));
                Ui.Run(() => Host.ShowDialog("sms", null), f =>
                {
                    Ui.Set(f, "txtSenderTelNo", "0200");
                    Ui.Get<CheckBox>(f, "chkUseDevice").Checked = true;
                    ComboBox port = Ui.Get<ComboBox>(f, "cbCOMPort");
                    // Items.Add returns the new index, so the modem path is added and selected in
                    // one step even though it is not a listed port.
                    port.SelectedIndex = port.Items.Add(Prj.Root + "modem");
                    Ui.Get<ComboBox>(f, "cbBaudRate").SelectedItem = "9600";
                    Ui.Get<CheckBox>(f, "chkUseWeb").Checked = true;
                    TextBox id = Ui.Get<TextBox>(f, "txtID");
                    id.Clear();
                    // WndProc is non-public on TextBox, so reflection reaches it; each character
                    // goes in as the message's wParam with an lParam of zero.
                    MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                    foreach (char c in "demo") // WM_CHAR, as typing sends it
                        wndProc.Invoke(id, new object[] { Message.Create(id.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                    Ui.Set(f, "txtPassword", "pw");
                    Ui.Click(f, "btnOK");
                });

                server.Launch();
                server.Watch("PLANT.TEMP=60");
                Thread.Sleep(500);                                                // the alarm thread sees 60 first
                wx.SetValue("PLANT.TEMP", "40");                                  // 50 >= 40
                // Polls at most 100 times, 200 ms apart (about 20 seconds), until two SMS lines
                // are logged; the sleep sits in the increment, so it runs after each check.
                string[] sms = new string[0];
                for (int i = 0; i < 100 && sms.Length < 2; i++, Thread.Sleep(200))
                    if (Directory.Exists(smslog)) sms = Directory.GetFiles(smslog).SelectMany(File.ReadAllLines).ToArray();
                // The text before each line's first tab is dropped, the remaining tabs become
                // spaces, and the lines are sorted so the order in which the two routes log does
                // not matter; the number 010-1111 appears without its dash.
                Assert.Equal(new[] { "0101111 hot DOK", "0101111 hot WOK" }, sms.Select(l => l.Substring(l.IndexOf('\t') + 1).Replace('\t', ' ')).OrderBy(s => s));
                // The number in the modem's log shows the device route really went out through the
                // modem.
                Assert.Contains("\t0101111\t", File.ReadAllText(Prj.Root + "modem.log"));
            }
            finally
            {
                server.Stop();
                wx.Stop();
                modem.Kill();
            }
        }
    }
}
