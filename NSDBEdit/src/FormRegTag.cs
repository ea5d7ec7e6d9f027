using System;
using System.Collections;
using System.Windows.Forms;
using NSCommon;
using NSSharedEdit;
using ModuleWelrozaX = NSSharedRun.ModuleWelrozaX;

namespace NSDBEdit
{
    public class FormRegTag : System.Windows.Forms.Form
    {
        #region 생성자 & 멤버변수

        /// <summary>
        /// Index 0 belongs to trWelrozaXTagList and index 1 to trMDTagList. This holds for both
        /// arrays. m_strLastNode keeps the last clicked FullPath, which is the Shift-range anchor.
        /// </summary>
        string[] m_strLastNode = new string[2];
        /// <summary>
        /// These hold the custom multi-selection of each tree, keyed by FullPath. The native
        /// selection is always cancelled.
        /// </summary>
        System.Collections.Hashtable[] m_htNode = new System.Collections.Hashtable[2];

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnTagAdd;
        private System.Windows.Forms.Button btnTagRemove;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblWelrozaXTagList;
        private System.Windows.Forms.Label lblMDTagList;
        private System.Windows.Forms.TreeView trWelrozaXTagList;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.TreeView trMDTagList;

        /// <summary>
        /// Keys are tag full paths and values are always null, so this works as a sorted set.
        /// GetTagList returns it.
        /// </summary>
        SortedList tagList = new SortedList();
        /// <summary>
        /// Cleared by every add or remove. FormClosing reads it to decide whether to ask before a
        /// Cancel close.
        /// </summary>
        bool isSaved = true;

        public FormRegTag()
        {
            InitializeComponent();

            // An empty string means no modifier is pending. Other values are "Ctrl", "Shift" and,
            // briefly, "All".
            this.m_strPressed = string.Empty;
            this.m_strLastNode[0] = m_strLastNode[1] = string.Empty;
            this.m_htNode[0] = new Hashtable();
            this.m_htNode[1] = new Hashtable();
        }

        public FormRegTag(object searchedItem)
            : this()
        {
            if (searchedItem != null)
            {
                SEARCH_AND_REPLACE_RESULT info = (SEARCH_AND_REPLACE_RESULT)searchedItem;
                this.searchedTag = (string)info.Ref;
            }
        }

        /// <summary>
        /// 선택한 태그의 리스트를 반환한다.
        /// </summary>
        /// <returns></returns>
        public SortedList GetTagList()
        {
            return tagList;
        }
        #endregion

        private void FormRegTag_Load(object sender, System.EventArgs e)
        {
            // The label's format string receives the program name.
            this.lblWelrozaXTagList.Text = string.Format(DBMain.resourceManager.GetString("LABEL_CIMONXTAGLIST"), Common.getProgramName());

            //	프로젝트가 없거나 경로가 없으면 에러
            ModuleProject project = ModuleProject.getInstance();
            string name = (string)project.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
            string path = (string)project.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);

            // Setting DialogResult here closes the dialog, but the rest of Load still runs first.
            if (name == "" || name == null || path == "" || path == null)
            {
                MessageBox.Show(DBMain.resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
                this.DialogResult = DialogResult.Cancel;
            }

            // FEP가 아직 접속하지 않았으면 통신 버튼은 꺼둔다
            ModuleNetwork network = ModuleNetwork.getInstance();
            int fepPortOffset = (int)network.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);
            // -1 means the FEP is not connected.
            if (fepPortOffset != -1)			// 접속된 경우
                this.btnUseFEP.Enabled = true;
            else
                this.btnUseFEP.Enabled = false;


            // List에 다 채워둔다
            ModuleDB db = ModuleDB.getInstance();
            SortedList tags = (SortedList)db.moduleCommand((int)PARAM_CODE_DB.GetDBList, null);
            // Existing tags are loaded into tagList as well. The returned list is therefore the
            // current tags plus additions minus removals.
            foreach (string file in tags.Keys)
            {
                TreeNode key = DBMain.MakeNodes(this.trMDTagList, file, null);
                if (key != null)
                {
                    // The Contains check keeps a root that is already in the tree from being added
                    // twice.
                    if (!this.trMDTagList.Nodes.Contains(key))
                        this.trMDTagList.Nodes.Add(key);
                }


                if (!tagList.ContainsKey(file))
                    tagList.Add(file, null);
            }

            // 선택된 태그가 Scope 내부 선택으로 넘어온 거면, 넘어온 태그 포함한 목록을 태그 추가 목록창에 보여준다.
            if (this.searchedTag != null)
            {
                bool success = false;
                // 검색 된 항목 찾아서 색상 바꾸기
                foreach (TreeNode parentNode in this.trMDTagList.Nodes)
                {
                    ArrayList cNode = new ArrayList();
                    DBMain.SearchTagsInNode(parentNode, ref cNode);

                    foreach (TreeNode cChild in cNode)
                    {
                        if (cChild.FullPath == this.searchedTag)
                        {
                            // The searched tag starts out selected in the right tree, so Remove
                            // acts on it directly. Its ancestors are expanded to make it visible.
                            this.m_htNode[1].Add(cChild.FullPath, cChild);
                            cChild.BackColor = System.Drawing.SystemColors.Highlight;
                            cChild.ForeColor = System.Drawing.SystemColors.HighlightText;

                            // 검색된 항목을 포함하고 있는 상위 Nodes 모두 Expand
                            TreeNode tempNode = cChild;
                            while (true)
                            {
                                // 부모 있는지 확인
                                if (tempNode.Parent == null)
                                    break;

                                tempNode = tempNode.Parent;
                                tempNode.Expand();
                            }

                            success = true;
                            // Only the first match is marked, and both loops stop there.
                            break;
                        }
                    }

                    if (success)
                        break;
                }
            }
        }

        /// <summary>
        /// 받아온 태그 목록을 트리에 채운다
        /// </summary>
        void AddWelrozaXTagList(string[] tagLists)
        {
            if (tagLists != null)
            {
                this.txtClick.Visible = false;
                // Each call replaces the whole left tree. A null list leaves the tree and the hint
                // text as they were.
                this.trWelrozaXTagList.Nodes.Clear();

                foreach (string tag in tagLists)
                {
                    TreeNode key = DBMain.MakeNodes(this.trWelrozaXTagList, tag, null);
                    if (key != null)
                    {
                        if (!this.trWelrozaXTagList.Nodes.Contains(key))
                            this.trWelrozaXTagList.Nodes.Add(key);
                    }
                }
            }
        }

        #region >> 컨트롤들

        private void btnTagAdd_Click(object sender, System.EventArgs e)
        {
            // For groups, only non-group descendants are added. Tags already in tagList are
            // skipped. isSaved stays unchanged when nothing is selected.
            foreach (TreeNode node in this.m_htNode[0].Values)
            {
                // 선택 노드가 그룹이면 그 하위 모든 노드를 추가한다.
                if (node.ImageIndex == DBMain.INDEX_GROUP)
                {
                    ArrayList cNode = new ArrayList();
                    DBMain.SearchTagsInNode(node, ref cNode);

                    foreach (TreeNode cChild in cNode)
                    {
                        if (cChild.ImageIndex != DBMain.INDEX_GROUP)
                        {
                            string tageName = cChild.FullPath;
                            TreeNode key = DBMain.MakeNodes(this.trMDTagList, tageName, null);
                            if (key != null)
                            {
                                if (!this.trMDTagList.Nodes.Contains(key))
                                    this.trMDTagList.Nodes.Add(key);
                            }

                            if (!tagList.ContainsKey(tageName))
                                tagList.Add(tageName, null);
                        }
                    }
                }
                // 선택 노드가 TagName이면 그 TagName을 추가한다.
                else
                {
                    string tageName = node.FullPath;
                    TreeNode key = DBMain.MakeNodes(this.trMDTagList, tageName, null);
                    if (key != null)
                    {
                        if (!this.trMDTagList.Nodes.Contains(key))
                            this.trMDTagList.Nodes.Add(key);
                    }

                    if (!tagList.ContainsKey(tageName))
                        tagList.Add(tageName, null);
                }

                this.isSaved = false;
            }
        }

        private void btnTagRemove_Click(object sender, System.EventArgs e)
        {
            // Nodes are collected first and removed in a second loop. That loop removes from
            // m_htNode[1], which cannot change while its Values are being enumerated here.
            ArrayList keys = new ArrayList();

            foreach (TreeNode node in this.m_htNode[1].Values)
            {
                if(node.ImageIndex == DBMain.INDEX_GROUP)
                {
                    ArrayList cNode = new ArrayList();
                    DBMain.SearchTagsInNode(node, ref cNode);

                    foreach (TreeNode cChild in cNode)
                    {
                        if (cChild.ImageIndex != DBMain.INDEX_GROUP)
                        {
                            // SortedList.Remove does nothing for a missing key.
                            tagList.Remove(cChild.FullPath);

                            if (!keys.Contains(cChild))
                                keys.Add(cChild);
                        }
                    }

                    // 선택 노드가 그룹이면 그 하위 모든 노드를 제거한다.
                    if (!keys.Contains(node))
                        keys.Add(node);
                }
                else
                {
                    string tagName = node.FullPath;
                    tagList.Remove(tagName);

                    if (!keys.Contains(node))
                        keys.Add(node);
                }
            }

            foreach (TreeNode node in keys)
            {
                try
                {
                    // The parent is read before removal, because a detached node no longer has
                    // one.
                    TreeNode pNode = node.Parent;

                    string fullPath = node.FullPath;
                    if (this.m_htNode[1].ContainsKey(fullPath))
                        this.m_htNode[1].Remove(fullPath);

                    this.trMDTagList.Nodes.Remove(node);
                    // Walks upward and drops groups that this removal left empty.
                    CleanUpNodes(pNode);
                }
                catch (System.Exception)
                {
                }
            }

            this.isSaved = false;
        }

        /// <summary>
        /// 비어있는 노드를 정리한다., recursive하게 검사하도록 했음
        /// </summary>
        void CleanUpNodes(TreeNode node)
        {
            // 없으면 그냥 패스
            if (node == null)
                return;

            // Only a childless node is removed. The recursion stops at the first ancestor that
            // still has children, or above the root.
            if (node.Nodes.Count == 0)
            {
                TreeNode pNode = node.Parent;

                if (this.m_htNode[1].ContainsKey(node.FullPath))
                    this.m_htNode[1].Remove(node.FullPath);

                this.trMDTagList.Nodes.Remove(node);
                CleanUpNodes(pNode);
            }
        }

        /// <summary>
        /// 변경된 사항을 알리
        /// </summary>
        private void FormRegTag_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Esc, the Cancel button and the title-bar close all arrive as Cancel. After any
            // change, every answer except No turns the result into OK, so the caller keeps the
            // edits.
            if (this.DialogResult == DialogResult.Cancel && !this.isSaved)
            {
                if (MessageBox.Show(DBMain.resourceManager.GetString("MSG_SURE_SAVE"),
                                    "",
                                    MessageBoxButtons.YesNo) != DialogResult.No)
                {
                    this.DialogResult = DialogResult.OK;
                }
            }
        }

        #region >> Tag 선택 시의 컨트롤(은근히 복잡....ㅠㅠ)
        private void trWelrozaXTagList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.KeyUpInControl();
        }

        private void trMDTagList_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.KeyUpInControl();
        }

        private void trWelrozaXTagList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.KeyDownInControl(e, this.trWelrozaXTagList, 0);
        }

        private void trMDTagList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            this.KeyDownInControl(e, this.trMDTagList, 1);
        }

        private void trWelrozaXTagList_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            BeforeSelectInControl(e);
        }

        private void trMDTagList_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            BeforeSelectInControl(e);
        }

        private void trWelrozaXTagList_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            this.NodeMouseClick(e, trWelrozaXTagList, 0);
        }

        private void trMDTagList_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            this.NodeMouseClick(e, trMDTagList, 1);
        }

        private void trWelrozaXTagList_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            // Only tag leaves react to a double-click. The selection is cleared first, so the Add
            // cannot hit a duplicate key. The button handler then runs with that single node.
            if (node != null && node.ImageIndex == DBMain.INDEX_TAGNAME)
            {
                this.NoSelectAllNode(this.trWelrozaXTagList, 0);
                this.m_htNode[0].Add(e.Node.FullPath, e.Node);
                e.Node.BackColor = System.Drawing.SystemColors.Highlight;
                e.Node.ForeColor = System.Drawing.SystemColors.HighlightText;
                this.btnTagAdd_Click(null, null);
            }
        }

        private void trMDTagList_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            TreeNode node = e.Node;
            if (node != null && node.ImageIndex == DBMain.INDEX_TAGNAME)
            {
                this.NoSelectAllNode(this.trMDTagList, 1);
                this.m_htNode[1].Add(e.Node.FullPath, e.Node);
                e.Node.BackColor = System.Drawing.SystemColors.Highlight;
                e.Node.ForeColor = System.Drawing.SystemColors.HighlightText;
                this.btnTagRemove_Click(null, null);
            }
        }

        private void NoSelectAllNode(System.Windows.Forms.TreeView trv, int id)
        {
            this.m_htNode[id].Clear();
            foreach (TreeNode parentNode in trv.Nodes)
            {
                ArrayList cNode = new ArrayList();
                DBMain.SearchTagsInNode(parentNode, ref cNode);

                foreach (TreeNode cChild in cNode)
                {
                    // White and Black are the unselected colours used throughout this form,
                    // matching its white background.
                    cChild.BackColor = System.Drawing.Color.White;
                    cChild.ForeColor = System.Drawing.Color.Black;
                }
            }
        }

        private void KeyDownInControl(System.Windows.Forms.KeyEventArgs e, System.Windows.Forms.TreeView ctrl, int id)
        {
            // Ctrl+A selects every node SearchTagsInNode yields. m_strPressed is cleared
            // afterwards, so the next click is not treated as a Ctrl click.
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.A)
            {
                this.m_strPressed = "All";
                // 쓰던 노드는 비우고
                this.m_htNode[id].Clear();

                // 모두 선택하는 작업을 해준다
                foreach (TreeNode parentNode in ctrl.Nodes)
                {
                    ArrayList cNode = new ArrayList();
                    DBMain.SearchTagsInNode(parentNode, ref cNode);

                    foreach (TreeNode cChild in cNode)
                    {
                        cChild.BackColor = System.Drawing.SystemColors.Highlight;
                        cChild.ForeColor = System.Drawing.SystemColors.HighlightText;

                        if (!this.m_htNode[id].ContainsKey(cChild.FullPath))
                            this.m_htNode[id].Add(cChild.FullPath, cChild);
                    }
                }

                // Ctrl A를 누르고 눌렀던 상태를 해제하기 위해
                m_strPressed = string.Empty;
            }
            else if (e.Shift)
            {
                this.m_strPressed = "Shift";
            }
            else if (e.Control)
            {
                this.m_strPressed = "Ctrl";
            }
        }

        private void BeforeSelectInControl(System.Windows.Forms.TreeViewCancelEventArgs e)
        {
            // Selection is kept in m_htNode and shown by colours instead. This is what lets
            // several nodes be selected at once.
            e.Cancel = true;
        }

        private void NodeMouseClick(System.Windows.Forms.TreeNodeMouseClickEventArgs e, System.Windows.Forms.TreeView ctrl, int id)
        {
            string rangeState = string.Empty;

            // 눌렀던 키가 없을 때 선택된 항목은 검정으로 해제
            if (m_strPressed == "")
            {
                foreach (TreeNode parentNode in ctrl.Nodes)
                {
                    ArrayList cNode = new ArrayList();
                    DBMain.SearchTagsInNode(parentNode, ref cNode);

                    foreach (TreeNode cChild in cNode)
                    {
                        if (cChild.FullPath != e.Node.FullPath && this.m_htNode[id].ContainsKey(cChild.FullPath))
                        {
                            this.m_htNode[id].Remove(cChild.FullPath);
                            cChild.BackColor = System.Drawing.Color.White;
                            cChild.ForeColor = System.Drawing.Color.Black;
                        }
                    }
                }

                // 추가된 조건
                if (this.m_htNode[id].ContainsKey(e.Node.FullPath))
                {
                    this.m_htNode[id].Remove(e.Node.FullPath);
                    e.Node.BackColor = System.Drawing.Color.White;
                    e.Node.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    this.m_htNode[id].Add(e.Node.FullPath, e.Node);
                    e.Node.BackColor = System.Drawing.SystemColors.Highlight;
                    e.Node.ForeColor = System.Drawing.SystemColors.HighlightText;
                }
            }
            else
            {
                switch (m_strPressed)
                {
                    case "Ctrl":
                        // 추가된 조건
                        if (!this.m_htNode[id].Contains(e.Node.FullPath))
                        {
                            // 해당 노드 하위 테그 검색
                            ArrayList node = new ArrayList();
                            DBMain.SearchTagsInNode(e.Node, ref node);

                            foreach (TreeNode tNode in node)
                            {
                                this.m_htNode[id][string.Format("{0}", tNode.FullPath)] = tNode;
                                tNode.BackColor = System.Drawing.SystemColors.Highlight;
                                tNode.ForeColor = System.Drawing.SystemColors.HighlightText;
                            }
                        }
                        // 추가된 조건 끝
                        else
                        {
                            // 제거
                            ArrayList cNode = new ArrayList();
                            DBMain.SearchTagsInNode(e.Node, ref cNode);

                            foreach (TreeNode cChild in cNode)
                            {
                                // 해당 테그 있으면 제거
                                if (this.m_htNode[id].ContainsKey(cChild.FullPath))
                                    this.m_htNode[id].Remove(cChild.FullPath);
                                // 선택된 테그 해제하기 위해 색상 채움
                                cChild.BackColor = System.Drawing.Color.White;
                                cChild.ForeColor = System.Drawing.Color.Black;
                            }
                        }
                        break;
                    // The Shift range is first tried forward in tree order, from the anchor to the
                    // clicked node. rangeState carries across roots, so a range may span several
                    // roots. With order A,B,C,D, anchor B and a click on D, the pass adds B, C and
                    // D and ends in "END".
                    case "Shift":
                        // 선택된 노드 구해서
                        this.m_htNode[id].Clear();
                        foreach (TreeNode parentNode in ctrl.Nodes)
                        {
                            ArrayList cNode = new ArrayList();
                            DBMain.SearchTagsInNode(parentNode, ref cNode);

                            foreach (TreeNode cChild in cNode)
                            {
                                // 구해진 태그까지 선택~
                                if (cChild.FullPath == m_strLastNode[id] || rangeState == "Go On")
                                {
                                    // 별다른 처리 사항 없다면, 배경색 Set하고 리스트에 추가
                                    this.m_htNode[id].Add(cChild.FullPath, cChild);
                                    cChild.BackColor = System.Drawing.SystemColors.Highlight;
                                    cChild.ForeColor = System.Drawing.SystemColors.HighlightText;
                                    rangeState = "Go On";
                                }

                                // 마지막 태그 선택도 포함시키기 위한 처리
                                if (cChild.FullPath == e.Node.FullPath)
                                    rangeState = "END";
                            }
                        }

                        // 선택해제인가?
                        // Go On : 선택할 태그가 South에 있어서 모두 선택했는데도 Terminate가 안된 경우,
                        // END : 선택할 태그가 North에 있어서 모두 선택하고나서 Terminate 된 경우
                        if (rangeState != "END")
                        {
                            // 다시 모두 해제
                            this.m_htNode[id].Clear();
                            rangeState = string.Empty;

                            // 모두 해제하면서 전체 트리의 색을 기본색으로
                            foreach (TreeNode parentNode in ctrl.Nodes)
                            {
                                ArrayList cNode = new ArrayList();
                                DBMain.SearchTagsInNode(parentNode, ref cNode);

                                foreach (TreeNode cChild in cNode)
                                {
                                    if (cChild.FullPath != e.Node.FullPath)
                                    {
                                        cChild.BackColor = System.Drawing.Color.White;
                                        cChild.ForeColor = System.Drawing.Color.Black;
                                    }
                                }
                            }

                            // Roots are visited last to first, and each root's list is reversed.
                            // Together this walks the whole tree in reverse, so anchor C and a
                            // click on A selects C, B and A.
                            for (int i = ctrl.Nodes.Count - 1; i >= 0; i--)
                            {
                                // 선택된 태그가 TreeView 역방향으로 선택됐는지 확인
                                ArrayList cBackNode = new ArrayList();
                                DBMain.SearchTagsInNode(ctrl.Nodes[i], ref cBackNode);
                                cBackNode.Reverse();

                                foreach (TreeNode cChild in cBackNode)
                                {
                                    if (cChild.FullPath == m_strLastNode[id] || rangeState == "Go On")
                                    {
                                        // 별다른 처리 사항 없다면, 배경색 Set하고 리스트에 추가
                                        cChild.BackColor = System.Drawing.SystemColors.Highlight;
                                        cChild.ForeColor = System.Drawing.SystemColors.HighlightText;
                                        this.m_htNode[id].Add(cChild.FullPath, cChild);
                                        rangeState = "Go On";
                                    }

                                    // 마지막 태그 선택도 포함시키기 위한 처리
                                    if (cChild.FullPath == e.Node.FullPath)
                                        rangeState = "END";
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }


            }

            // The modifier applies to one click only. Every click also becomes the new Shift
            // anchor for its tree.
            this.m_strPressed = string.Empty;
            this.m_strLastNode[id] = e.Node.FullPath;
        }

        private void KeyUpInControl()
        {
            // 눌렀던 상태 있으면 제거
            this.m_strPressed = string.Empty;
        }
        #endregion

        /// <summary>
        /// 탭키 & ESC키 선택 가능하게끔
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // ESC 키 처리
            try
            {
                // For key messages, WParam is the virtual key code. Enter sets OK even while a
                // tree has focus. Esc goes through the Cancel path and FormClosing.
                if (msg.WParam.ToInt32() == (int)(System.Windows.Forms.Keys.Escape))
                {
                    this.DialogResult = DialogResult.Cancel;
                }
                else if (msg.WParam.ToInt32() == (int)(System.Windows.Forms.Keys.Enter))
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch (System.Exception)
            {
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region VisualStudio 자동 코드

        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 이 메서드의 내용을 
        /// 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRegTag));
            this.btnTagAdd = new System.Windows.Forms.Button();
            this.btnTagRemove = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblWelrozaXTagList = new System.Windows.Forms.Label();
            this.lblMDTagList = new System.Windows.Forms.Label();
            this.trWelrozaXTagList = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.trMDTagList = new System.Windows.Forms.TreeView();
            this.btnUseOLE = new System.Windows.Forms.Button();
            this.btnUseFEP = new System.Windows.Forms.Button();
            this.txtClick = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnTagAdd
            // 
            this.btnTagAdd.AccessibleDescription = null;
            this.btnTagAdd.AccessibleName = null;
            resources.ApplyResources(this.btnTagAdd, "btnTagAdd");
            this.btnTagAdd.BackColor = System.Drawing.Color.AliceBlue;
            this.btnTagAdd.BackgroundImage = null;
            this.btnTagAdd.Font = null;
            this.btnTagAdd.Name = "btnTagAdd";
            this.btnTagAdd.UseVisualStyleBackColor = false;
            this.btnTagAdd.Click += new System.EventHandler(this.btnTagAdd_Click);
            // 
            // btnTagRemove
            // 
            this.btnTagRemove.AccessibleDescription = null;
            this.btnTagRemove.AccessibleName = null;
            resources.ApplyResources(this.btnTagRemove, "btnTagRemove");
            this.btnTagRemove.BackColor = System.Drawing.Color.AliceBlue;
            this.btnTagRemove.BackgroundImage = null;
            this.btnTagRemove.Font = null;
            this.btnTagRemove.Name = "btnTagRemove";
            this.btnTagRemove.UseVisualStyleBackColor = false;
            this.btnTagRemove.Click += new System.EventHandler(this.btnTagRemove_Click);
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblWelrozaXTagList
            // 
            this.lblWelrozaXTagList.AccessibleDescription = null;
            this.lblWelrozaXTagList.AccessibleName = null;
            resources.ApplyResources(this.lblWelrozaXTagList, "lblWelrozaXTagList");
            this.lblWelrozaXTagList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblWelrozaXTagList.Font = null;
            this.lblWelrozaXTagList.Name = "lblWelrozaXTagList";
            // 
            // lblMDTagList
            // 
            this.lblMDTagList.AccessibleDescription = null;
            this.lblMDTagList.AccessibleName = null;
            resources.ApplyResources(this.lblMDTagList, "lblMDTagList");
            this.lblMDTagList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblMDTagList.Font = null;
            this.lblMDTagList.Name = "lblMDTagList";
            // 
            // trWelrozaXTagList
            // 
            this.trWelrozaXTagList.AccessibleDescription = null;
            this.trWelrozaXTagList.AccessibleName = null;
            resources.ApplyResources(this.trWelrozaXTagList, "trWelrozaXTagList");
            this.trWelrozaXTagList.BackgroundImage = null;
            this.trWelrozaXTagList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trWelrozaXTagList.Font = null;
            this.trWelrozaXTagList.ImageList = this.imageList;
            this.trWelrozaXTagList.ItemHeight = 16;
            this.trWelrozaXTagList.Name = "trWelrozaXTagList";
            this.trWelrozaXTagList.PathSeparator = ".";
            this.trWelrozaXTagList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trWelrozaXTagList_NodeMouseDoubleClick);
            this.trWelrozaXTagList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trWelrozaXTagList_KeyUp);
            this.trWelrozaXTagList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trWelrozaXTagList_NodeMouseClick);
            this.trWelrozaXTagList.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trWelrozaXTagList_BeforeSelect);
            this.trWelrozaXTagList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trWelrozaXTagList_KeyDown);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "open.bmp");
            this.imageList.Images.SetKeyName(1, "tag.bmp");
            // 
            // trMDTagList
            // 
            this.trMDTagList.AccessibleDescription = null;
            this.trMDTagList.AccessibleName = null;
            resources.ApplyResources(this.trMDTagList, "trMDTagList");
            this.trMDTagList.BackgroundImage = null;
            this.trMDTagList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.trMDTagList.Font = null;
            this.trMDTagList.ImageList = this.imageList;
            this.trMDTagList.Name = "trMDTagList";
            this.trMDTagList.PathSeparator = ".";
            this.trMDTagList.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trMDTagList_NodeMouseDoubleClick);
            this.trMDTagList.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trMDTagList_KeyUp);
            this.trMDTagList.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.trMDTagList_NodeMouseClick);
            this.trMDTagList.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trMDTagList_BeforeSelect);
            this.trMDTagList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trMDTagList_KeyDown);
            // 
            // btnUseOLE
            // 
            this.btnUseOLE.AccessibleDescription = null;
            this.btnUseOLE.AccessibleName = null;
            resources.ApplyResources(this.btnUseOLE, "btnUseOLE");
            this.btnUseOLE.BackgroundImage = null;
            this.btnUseOLE.Font = null;
            this.btnUseOLE.Name = "btnUseOLE";
            this.btnUseOLE.UseVisualStyleBackColor = true;
            this.btnUseOLE.Click += new System.EventHandler(this.btnUseOLE_Click);
            // 
            // btnUseFEP
            // 
            this.btnUseFEP.AccessibleDescription = null;
            this.btnUseFEP.AccessibleName = null;
            resources.ApplyResources(this.btnUseFEP, "btnUseFEP");
            this.btnUseFEP.BackgroundImage = null;
            this.btnUseFEP.Font = null;
            this.btnUseFEP.Name = "btnUseFEP";
            this.btnUseFEP.UseVisualStyleBackColor = true;
            this.btnUseFEP.Click += new System.EventHandler(this.btnUseFEP_Click);
            // 
            // txtClick
            // 
            this.txtClick.AccessibleDescription = null;
            this.txtClick.AccessibleName = null;
            resources.ApplyResources(this.txtClick, "txtClick");
            this.txtClick.BackgroundImage = null;
            this.txtClick.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtClick.Font = null;
            this.txtClick.Name = "txtClick";
            // 
            // FormRegTag
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = null;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtClick);
            this.Controls.Add(this.btnUseFEP);
            this.Controls.Add(this.btnUseOLE);
            this.Controls.Add(this.trMDTagList);
            this.Controls.Add(this.trWelrozaXTagList);
            this.Controls.Add(this.lblMDTagList);
            this.Controls.Add(this.lblWelrozaXTagList);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnTagRemove);
            this.Controls.Add(this.btnTagAdd);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRegTag";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormRegTag_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRegTag_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private object client;
        private string m_strPressed;
        private string searchedTag;
        private System.Windows.Forms.Button btnUseOLE;
        private System.Windows.Forms.Button btnUseFEP;
        private System.Windows.Forms.TextBox txtClick;

        private void btnUseOLE_Click(object sender, EventArgs e)
        {
            ModuleWelrozaX welroza = ModuleWelrozaX.getInstance();

            if (welroza.m_comObject != null)
            {
                // The tag list is queried only while the COM object exists.
                string[] Tags = (string[])welroza.GetTagList("*");
                AddWelrozaXTagList(Tags);
            }

            // The disconnect runs after every click, including when no COM object was present.
            welroza.WelrozaXDisconnection();  
        }

        private void btnUseFEP_Click(object sender, EventArgs e)
        {
            FepClientRun run = new FepClientRun();
            // Each click creates a fresh client and keeps it in client.
            this.client = run;

            ReadingTagLists dlg = new ReadingTagLists((FepClientRun)this.client);
            // ShowDialog blocks until the reading dialog closes, and only then is the list read. A
            // null or empty list leaves the left tree unchanged.
            dlg.ShowDialog();

            SortedList list = ((FepClientRun)this.client).GetTagLists;
            if (list != null && list.Count > 0)
            {
                string[] Tags = new string[list.Count];
                // SortedList keys come out in sorted order, which becomes the order of the tree.
                list.Keys.CopyTo(Tags, 0);
                AddWelrozaXTagList(Tags);
            }
        }
    }
}
