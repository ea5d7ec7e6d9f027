/*
 * Dialog for the size, scale and colour of the page in MainWindow.CurrentView. The constructor
 * lays out labelled controls in two columns and fills them from that page's values. Picking a
 * preset size only fills the width and height boxes, and nothing reaches the page until OK, which
 * records an undo state and then writes colour, scale and size. Cancel closes through its
 * DialogResult without touching the page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MobileDesigner
{
    /// <summary>
    /// Page properties of the shown page: size (a preset or any width and height), the scale mode
    /// saved with the page, and the page colour. OK applies them as one undo step.
    /// </summary>
    public class PageConfigurationForm : Form
    {
        private ComboBox cbSize = new ComboBox();
        private NumericUpDown nudWidth = new NumericUpDown();
        private NumericUpDown nudHeight = new NumericUpDown();
        private ComboBox cbScale = new ComboBox();
        private Button btnColor = new Button();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public PageConfigurationForm()
        {
            // A page must be shown, because its values are read from MainWindow.CurrentView when
            // the dialog is built.
            PageData pageData = MainWindow.CurrentView.pageData;

            this.Text = ResourceClass.rcManager.GetString("LABEL_PAGE_PROPERTY");
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(280, 190);

            AddLabel(ResourceClass.rcManager.GetString("LABEL_SIZE"), 15);
            cbSize.DropDownStyle = ComboBoxStyle.DropDownList;
            // Items follow the order of PageFitSizes, so SelectedIndex maps straight back through
            // GetPageFitSize. No item is preselected, so the boxes start at the page's own size
            // rather than at a preset.
            foreach (System.Windows.Size sz in PageViewManager.PageFitSizes)
                cbSize.Items.Add(string.Format("{0} x {1}", sz.Width, sz.Height));
            cbSize.SelectedIndexChanged += new EventHandler(cbSize_SelectedIndexChanged);
            AddControl(cbSize, 12);

            AddLabel(ResourceClass.rcManager.GetString("LABEL_WIDTH"), 45);
            // Minimum and Maximum are set before Value, because NumericUpDown rejects a Value
            // outside that range.
            nudWidth.Maximum = 10000;
            nudWidth.Minimum = 1;
            nudWidth.Value = (decimal)pageData.PageSize.Width;
            AddControl(nudWidth, 42);

            AddLabel(ResourceClass.rcManager.GetString("LABEL_HEIGHT"), 75);
            nudHeight.Maximum = 10000;
            nudHeight.Minimum = 1;
            nudHeight.Value = (decimal)pageData.PageSize.Height;
            AddControl(nudHeight, 72);

            AddLabel(ResourceClass.rcManager.GetString("LABEL_SCALE"), 105);
            cbScale.DropDownStyle = ComboBoxStyle.DropDownList;
            // Each FIT_PAGE value is listed, and the one equal to pageData.Scale is selected. If
            // none matches, nothing is selected and OK leaves Scale as it is.
            foreach (FIT_PAGE fit in Enum.GetValues(typeof(FIT_PAGE)))
            {
                cbScale.Items.Add(fit);
                if ((int)fit == pageData.Scale)
                    cbScale.SelectedItem = fit;
            }
            AddControl(cbScale, 102);

            AddLabel(ResourceClass.rcManager.GetString("LABEL_BACK_COLOR"), 135);
            System.Windows.Media.Color color = pageData.PageColor;
            // The WPF colour is rebuilt channel by channel as a WinForms colour. The button's
            // BackColor holds the choice until OK.
            btnColor.BackColor = Color.FromArgb(color.A, color.R, color.G, color.B);
            btnColor.Click += new EventHandler(btnColor_Click);
            AddControl(btnColor, 132);

            btnOK.Text = ResourceClass.rcManager.GetString("LABEL_OK");
            btnOK.Location = new Point(110, 160);
            btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.Add(btnOK);

            btnCancel.Text = ResourceClass.rcManager.GetString("LABEL_CANCEL");
            btnCancel.Location = new Point(193, 160);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnCancel);

            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void AddLabel(string text, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.Location = new Point(10, y);
            label.AutoSize = true;
            this.Controls.Add(label);
        }

        /// <summary>
        /// Controls sit at x 110 and are 160 wide, so they end at 270, inside the 280-wide client
        /// area; labels sit at x 10.
        /// </summary>
        private void AddControl(Control control, int y)
        {
            control.Location = new Point(110, y);
            control.Size = new Size(160, 21);
            this.Controls.Add(control);
        }

        private void cbSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing "320 x 480", the second item, sets width 320 and height 480. The user can
            // still edit both boxes afterwards.
            System.Windows.Size sz = PageViewManager.GetPageFitSize(cbSize.SelectedIndex);
            nudWidth.Value = (decimal)sz.Width;
            nudHeight.Value = (decimal)sz.Height;
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.Color = btnColor.BackColor;
            if (dlg.ShowDialog() == DialogResult.OK)
                btnColor.BackColor = dlg.Color;
            dlg.Dispose();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            PageData pageData = MainWindow.CurrentView.pageData;
            // The undo state is recorded before any value is written to the page.
            PageViewManager.GetInstance.PushUndoStack();
            // Alpha is forced to 255, so the page colour is always opaque.
            pageData.PageColor = System.Windows.Media.Color.FromArgb(255, btnColor.BackColor.R, btnColor.BackColor.G, btnColor.BackColor.B);
            if (cbScale.SelectedItem != null)
                pageData.Scale = (int)(FIT_PAGE)cbScale.SelectedItem;
            // Width and height arrive as whole numbers from 1 to 10000, the range of the boxes.
            MainWindow.SetViewSize((int)nudWidth.Value, (int)nudHeight.Value);
            // Setting DialogResult closes the modal dialog and reports OK to ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
    }
}
