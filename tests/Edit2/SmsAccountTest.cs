using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EditHost;
using NSMsgSenderRun;
using NSMsgSenderRun.kr.co.youiwe.webservice;
using Tests.Edit;
using Xunit;

namespace Tests.Edit2
{
    [Collection("Edit")]
    public class SmsAccountTest
    {
        // The web-account ID typed into the SMS settings is saved as the box shows it, upper case;
        // the server's web sender logs in with it to the gateway, whose account is in lower case.
        [Fact]
        public void TypedWebIdLogsInToGateway()
        {
            string pml = Prj.Make("SMSID");
            Host.Open(pml);
            Ui.Run(() => Host.ShowDialog("sms", null), f =>
            {
                Ui.Get<CheckBox>(f, "chkUseWeb").Checked = true;
                TextBox id = Ui.Get<TextBox>(f, "txtID");
                id.Clear();
                MethodInfo wndProc = typeof(TextBox).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (char c in "demo") // WM_CHAR, as typing sends it
                    wndProc.Invoke(id, new object[] { Message.Create(id.Handle, 0x0102, (IntPtr)c, IntPtr.Zero) });
                Ui.Set(f, "txtPassword", "pw");
                Ui.Click(f, "btnOK");
            });

            Directory.CreateDirectory(ServiceSMS.Folder);
            File.AppendAllText(Path.Combine(ServiceSMS.Folder, "accounts.txt"), "demo\tpw\t5\n");
            Run.Open("SMSID");
            Assert.True(NSSharedRun.ModuleMsgSender.getInstance().initModule());
            Assert.Equal("DEMO", MsgSenderMain.getWebInfo().getUserID());
            MsgSenderWebRun.start();
            Assert.True(MsgSenderWebRun.canToSend());
        }
    }
}
