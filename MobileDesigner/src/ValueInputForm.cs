/*
 * A small modal dialog with one text box. It adds a tag-list button only in TagName mode, and
 * closes with OK only when the text is not blank.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MobileDesigner
{
    /// <summary>
    /// Asks for the text of a new text figure or the tag name of a new tag value figure; the tag
    /// name can be picked from the tag list.
    /// </summary>
    public class ValueInputForm : Form
    {
        /// <summary>
        /// Public so the caller can read the entered text after ShowDialog.
        /// </summary>
        public TextBox txtTagName;
        private Button btnTagList;
        private Button btnOK;
        private Button btnCancel;

        public ValueInputForm(INPUTMODE mode)
        {
            string title = (mode == INPUTMODE.TagName) ? "TITLE_INPUT_TAG_VALUE" : "TITLE_INPUT_TEXT";
            this.Text = ResourceClass.rcManager.GetString(title);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(330, 76);

            txtTagName = new TextBox();
            txtTagName.Location = new Point(10, 12);
            // The box is narrower in TagName mode to leave room for the "..." button.
            txtTagName.Size = new Size(mode == INPUTMODE.TagName ? 270 : 310, 21);
            this.Controls.Add(txtTagName);

            if (mode == INPUTMODE.TagName)
            {
                btnTagList = new Button();
                btnTagList.Text = "...";
                btnTagList.Location = new Point(285, 11);
                btnTagList.Size = new Size(35, 23);
                btnTagList.Click += new EventHandler(btnTagList_Click);
                this.Controls.Add(btnTagList);
            }

            btnOK = new Button();
            btnOK.Text = ResourceClass.rcManager.GetString("LABEL_OK");
            btnOK.Location = new Point(164, 44);
            btnOK.Click += new EventHandler(btnOK_Click);
            this.Controls.Add(btnOK);

            btnCancel = new Button();
            btnCancel.Text = ResourceClass.rcManager.GetString("LABEL_CANCEL");
            btnCancel.Location = new Point(245, 44);
            // Cancel closes through its DialogResult without a handler.
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnCancel);

            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        private void btnTagList_Click(object sender, EventArgs e)
        {
            NSSharedEdit.ModuleDB db = NSSharedEdit.ModuleDB.getInstance();
            // Hands the text box itself to the database module's command.
            db.moduleCommand(4, new Object[] { txtTagName });
        }

        // Empty input is refused with the dialog's own prompt, as the configuration form does.
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, and the message shown is the dialog's title.
            if (txtTagName.Text.Trim().Length <= 0)
            {
                MessageBox.Show(this.Text);
                return;
            }
            // Setting DialogResult ends the modal dialog with OK.
            this.DialogResult = DialogResult.OK;
        }
    }
}
