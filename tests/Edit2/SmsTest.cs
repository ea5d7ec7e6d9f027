using System.Windows.Forms;
using EditHost;
using NSCommon;
using Tests.Edit;
using Xunit;

namespace Tests.Edit2
{
    [Collection("Edit")]
    public class SmsTest
    {
        // Device, web and sender settings are saved to DATA\<PRJ>.mml, shown again by the dialog
        // after the project is read again, and read by the server's SMS module.
        [Fact]
        public void SaveSmsSettings()
        {
            string pml = Prj.Make("SMS");
            Host.Open(pml);
            Ui.Run(() => Host.ShowDialog("sms", null), f =>
            {
                Ui.Set(f, "txtSenderTelNo", "0101234");
                Ui.Get<CheckBox>(f, "chkUseDevice").Checked = true;
                ComboBox port = Ui.Get<ComboBox>(f, "cbCOMPort");
                port.SelectedIndex = port.Items.Add("COM3");
                Ui.Get<ComboBox>(f, "cbBaudRate").SelectedItem = "9600";
                Ui.Get<ComboBox>(f, "cbCRM").SelectedItem = "SKT";
                Ui.Get<RadioButton>(f, "rb7Bits").Checked = true;
                Ui.Get<RadioButton>(f, "rb2Bits").Checked = true;
                Ui.Get<RadioButton>(f, "rbParityOdd").Checked = true;
                Ui.Get<CheckBox>(f, "chkUseWeb").Checked = true;
                Ui.Set(f, "txtID", "ME");
                Ui.Set(f, "txtPassword", "pw");
                Ui.Click(f, "btnOK");
            });

            Host.Open(pml);
            Ui.Run(() => Host.ShowDialog("sms", null), f =>
            {
                Assert.Equal("0101234", Ui.Get<TextBox>(f, "txtSenderTelNo").Text);
                Assert.Equal("9600", Ui.Get<ComboBox>(f, "cbBaudRate").Text);
                Assert.True(Ui.Get<RadioButton>(f, "rbParityOdd").Checked);
                Ui.Click(f, "btnCancel");
            });

            Run.Open("SMS");
            Assert.True(NSSharedRun.ModuleMsgSender.getInstance().initModule());
            DeviceInfo dev = NSMsgSenderRun.MsgSenderMain.getDeviceInfo();
            Assert.Equal(new object[] { true, "COM3", "9600", 7, 2, 1, 129 },
                new object[] { dev.getUse(), dev.getPort(), dev.getBaudRate(), dev.getDataBits(), dev.getStopBits(), dev.getParity(), dev.getCRM() });
            Assert.Equal("0101234", NSMsgSenderRun.MsgSenderMain.getMsgSenderInfo().getSenderTelNo());
            Assert.Equal("ME", NSMsgSenderRun.MsgSenderMain.getWebInfo().getUserID());
            Assert.Equal("pw", NSMsgSenderRun.MsgSenderMain.getWebInfo().getPassword());
        }
    }
}
