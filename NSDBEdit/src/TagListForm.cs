using System;
using System.Collections;
using System.Windows.Forms;
using NSSharedEdit;

namespace NSDBEdit
{
    /// <summary>
    /// Tag picker: shows the project's registered tags as a tree; OK returns the full name of the
    /// chosen tag (DBMain.showDBTagList).
    /// </summary>
    public class TagListForm : Form
    {
        private TreeView trTagList = new TreeView();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();
        private string selected;

        public TagListForm()
        {
            this.Text = DBMain.resourceManager.GetString("LABEL_TAGLIST");
            this.ClientSize = new System.Drawing.Size(300, 360);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;

            trTagList.SetBounds(8, 8, 284, 310);
            trTagList.PathSeparator = ".";
            trTagList.HideSelection = false;
            trTagList.AfterSelect += delegate
            {
                selected = trTagList.SelectedNode.Nodes.Count == 0 ? trTagList.SelectedNode.FullPath : null;
                btnOK.Enabled = selected != null;
            };
            trTagList.NodeMouseDoubleClick += delegate { if (btnOK.Enabled) this.DialogResult = DialogResult.OK; };
            btnOK.SetBounds(136, 326, 75, 25);
            btnOK.Text = "OK";
            btnOK.Enabled = false;
            btnOK.DialogResult = DialogResult.OK;
            btnCancel.SetBounds(217, 326, 75, 25);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.AddRange(new Control[] { trTagList, btnOK, btnCancel });
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;

            SortedList tags = (SortedList)ModuleDB.getInstance().moduleCommand((int)PARAM_CODE_DB.GetDBList, null);
            foreach (string tag in tags.Keys)
            {
                TreeNode key = DBMain.MakeNodes(this.trTagList, tag, null);
                if (key != null && !this.trTagList.Nodes.Contains(key))
                    this.trTagList.Nodes.Add(key);
            }
        }

        /// <summary>
        /// Full name (GROUP.TAG) of the selected tag, or null when no tag is selected.
        /// </summary>
        public string selectedTagName()
        {
            return selected;
        }
    }
}
