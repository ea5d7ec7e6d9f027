using System;
using System.Windows.Forms;
using NSCommon;

namespace NSDBEdit
{
    /// <summary>
    /// Progress of the FEP tag-list transfer (FepClientRun); closes itself when the transfer ends.
    /// Closing it early stops the transfer.
    /// </summary>
    public class ReadingTagLists : Form
    {
        private static volatile uint s_start, s_total;
        private FepClientRun client;
        private Label lblMsg = new Label();
        private ProgressBar pbProcess = new ProgressBar();
        private Timer timer = new Timer();

        /// <summary>
        /// Called by the communication thread before each page request.
        /// </summary>
        public static void SetProcess(uint start, uint total)
        {
            s_start = start;
            s_total = total;
        }

        public ReadingTagLists(FepClientRun client)
        {
            this.client = client;
            s_start = s_total = 0;
            this.Text = Common.getProgramName();
            this.ClientSize = new System.Drawing.Size(320, 70);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            lblMsg.SetBounds(10, 8, 300, 20);
            lblMsg.Text = string.Format(DBMain.resourceManager.GetString("MSG_READING_TAGLIST"), Common.getProgramName());
            pbProcess.SetBounds(10, 34, 300, 20);
            this.Controls.AddRange(new Control[] { lblMsg, pbProcess });

            timer.Interval = 200;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (client.CompleteEvent.WaitOne(0, false))
            {
                timer.Stop();
                this.Close();
                return;
            }
            uint total = s_total;
            if (total > 0)
            {
                pbProcess.Maximum = (int)total;
                pbProcess.Value = (int)Math.Min(s_start, total);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            timer.Stop();
            if (!client.CompleteEvent.WaitOne(0, false))
                client.terminate();
            base.OnFormClosing(e);
        }
    }
}
