/*
 * Saves SMS settings for one project, opens it again and reads the same values back from the
 * dialog, then opens a second project to check that nothing carries over. The first dialog run
 * ends with OK and the second with Cancel. The third closes the window after an edit and answers
 * No to the save prompt. Values read inside a step are copied into shown so they can be checked
 * after Ui.Run returns.
 */
using System.Windows.Forms;
using EditHost;
using Xunit;

namespace Tests.Edit
{
    [Collection("Edit")]
    public class SmsTest
    {
        // Device, web and sender settings are saved to DATA\<PRJ>.mml and shown again by the dialog
        // after the project is read again.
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
                // Items.Add returns the new index, so a port name that may not exist on the
                // machine can still be selected.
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
                // Compared as one array so that a mismatch shows every field at once; the three
                // radio buttons must come back checked.
                Assert.Equal(new object[] { "0101234", "9600", "SKT", true, true, true, "ME" }, new object[] { Ui.Get<TextBox>(f, "txtSenderTelNo").Text, Ui.Get<ComboBox>(f, "cbBaudRate").Text,
                    Ui.Get<ComboBox>(f, "cbCRM").Text, Ui.Get<RadioButton>(f, "rb7Bits").Checked, Ui.Get<RadioButton>(f, "rb2Bits").Checked, Ui.Get<RadioButton>(f, "rbParityOdd").Checked, Ui.Get<TextBox>(f, "txtID").Text });
                Ui.Click(f, "btnCancel");
            });

            // A project without settings shows none of the last project's; closing the window
            // after an edit asks whether to save.
            Ui.Run(() => Host.Open(Prj.Make("SMS2")));
            string[] shown = null;
            Ui.Run(() => Host.ShowDialog("sms", null), f =>
            {
                shown = new[] { Ui.Get<TextBox>(f, "txtSenderTelNo").Text, Ui.Get<TextBox>(f, "txtID").Text };
                Ui.Set(f, "txtSenderTelNo", "0109999");
                // BeginInvoke queues the close to run after this step returns, while the dialog is
                // still showing, so the save prompt follows as the next step.
                f.BeginInvoke(new MethodInvoker(f.Close));
            }, Ui.Box("Save the changes?", DialogResult.No));
            // Both fields are empty, so the first project's sender number and ID did not carry
            // over into SMS2.
            Assert.Equal(new[] { "", "" }, shown);
        }
    }
}
