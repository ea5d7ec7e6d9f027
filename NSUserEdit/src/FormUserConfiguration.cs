/*
 * Dialog for editing a project's users and groups as a tree. Load clones every GroupInfo from
 * UserMain.m_GroupList into groupList, keyed by group name, and mirrors them as a root node with
 * group children and user leaves; the users of the group at index 0 hang directly under the root.
 * Add, edit, remove and drag-and-drop handlers change groupList and the tree together, and
 * GetGroupList exposes that working list. User nodes carry their UserInfo in Tag while group and
 * root nodes have no Tag, which button state and dragging rely on; image indexes tell group nodes
 * from the root. Given a search hit, the matching node is selected and its edit dialog opens once
 * the form is shown.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using NSCommon;
using NSSharedEdit;

namespace NSUserEdit
{
	/// <summary>
	/// Summary description for FormUserConfiguration.
	/// </summary>
	public class FormUserConfiguration : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TreeView treeUserList;
		private System.Windows.Forms.Button btnAddUser;
		private System.Windows.Forms.ContextMenuStrip menuPopup;
		private System.Windows.Forms.ToolStripMenuItem menuItemAddGroup;
		private System.Windows.Forms.ToolStripMenuItem menuItemRemoveGroup;
		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.Button btnRemoveUser;
		private System.Windows.Forms.ToolStripSeparator menuItemBar1;
		private System.Windows.Forms.ToolStripMenuItem menuItemAddUser;
		private System.Windows.Forms.ToolStripMenuItem menuItemRemoveUser;
		private System.Windows.Forms.Button btnRemoveGroup;
		private System.Windows.Forms.Button btnAddGroup;
		private System.Windows.Forms.GroupBox gbGroup;
		private System.Windows.Forms.GroupBox gbUser;
		private System.Windows.Forms.Button btnEditGroup;
		private System.Windows.Forms.Button btnEditUser;
		private System.Windows.Forms.ToolStripMenuItem menuItemEditGroup;
		private System.Windows.Forms.ToolStripMenuItem menuItemEditUser;

		/// <summary>
		/// Working groups keyed and sorted by group name; Load fills it with clones, and a renamed
		/// group must be removed and re-added so its key matches its name.
		/// </summary>
		private SortedList groupList = new SortedList();

		public FormUserConfiguration()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// With no search target, Load skips the automatic select-and-edit step.
			searchedRef = null;
		}

		/// <summary>
		/// The item must be a SEARCH_AND_REPLACE_RESULT, of which only Ref is kept; a null item
		/// behaves like the parameterless constructor.
		/// </summary>
		public FormUserConfiguration(Object searchedItem) : this()
		{
			if (searchedItem != null)
			{
				SEARCH_AND_REPLACE_RESULT searchAndReplaceResult = (SEARCH_AND_REPLACE_RESULT)searchedItem;
				searchedRef = searchAndReplaceResult.Ref;
			}
		}

		/// <summary>
		/// Node pressed in MouseDown, read as the drag source by MouseMove and MouseUp; MouseUp
		/// resets it to null.
		/// </summary>
		private TreeNode sourceNode = null;
		private Object searchedRef;

		/// <summary>
		/// Returns the live working list itself, so it reflects every change made in this form.
		/// </summary>
		public SortedList GetGroupList()
		{
			return groupList;
		}

		private void FormUserConfiguration_Load(object sender, System.EventArgs e)
		{
            ModuleUser mUser = ModuleUser.getInstance();
            ModuleProject module = ModuleProject.getInstance();

            mUser.initModule();

			// Commands 0 and 1 of the project module give two strings, the second used as the root
			// node's text; if either is null or empty, no project counts as open.
			String name = (String)module.moduleCommand(0, null);
			String rootName = (String)module.moduleCommand(1, null);
			if(name == null || "".Equals(name) || 
                rootName == null || "".Equals(rootName))
			{
				MessageBox.Show(UserMain.resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
				// instead of closing, set result as cancel
				this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			}

			// A search hit refers to the object in UserMain.m_GroupList; its node, which shows the
			// clone, is the one edited.
			TreeNode searchedNode = null;
			TreeNode root = new TreeNode();
			root.Text = rootName;
			root.ImageIndex = UserMain.INDEX_ROOT; 
			root.SelectedImageIndex = UserMain.INDEX_ROOT;
			
			SortedList mainGrpList = UserMain.m_GroupList;
			for(int j = 0; j < mainGrpList.Count; j++)
			{
				GroupInfo mainGrp = (GroupInfo)mainGrpList.GetByIndex(j);
				// Each group goes into groupList as a clone, while the search matching below still
				// compares against the original mainGrp and its users.
				GroupInfo grp = (GroupInfo)(((CloneObject)mainGrp).Clone());
				groupList.Add(grp.getGroupName(), grp);
				// The group at index 0 gets no group node; its users are added straight under the
				// root after this loop.
				if(j > 0)
				{
					TreeNode groupNode = new TreeNode();
					groupNode.Text = grp.getGroupName();
					groupNode.ImageIndex = UserMain.INDEX_GROUP; 
					groupNode.SelectedImageIndex = UserMain.INDEX_GROUP;
					if (mainGrp == searchedRef)
						searchedNode = groupNode;
					SortedList list = grp.getUserList();
					foreach(UserInfo info in list.Values)
					{
						int id = info.getID();
						String uName = info.getName();
						String userTelNo = info.getTelNo();
						String gName = info.getGroup();
						String userDesc = info.getDesc();

						TreeNode treeNode = new TreeNode();
						treeNode.Text = uName;
						treeNode.Tag = info;
						treeNode.ImageIndex = UserMain.INDEX_USER; 
						treeNode.SelectedImageIndex = UserMain.INDEX_USER;
						// The original group's user with this user's ID is what the search hit can
						// equal, so the lookup goes through mainGrp by ID.
						if (mainGrp.getUserList()[id] == searchedRef)
							searchedNode = treeNode;
						groupNode.Nodes.Add(treeNode);
					}
					root.Nodes.Add(groupNode);
				}
			}

			// groupList must hold at least one group here; index 0 is the group skipped above, so
			// its users become direct children of the root.
			GroupInfo noGrp = (GroupInfo)groupList.GetByIndex(0);
			SortedList noGrpList = noGrp.getUserList();
			foreach(UserInfo info in noGrpList.Values)
			{
				TreeNode treeNode = new TreeNode();
				treeNode.Text = info.getName();
				treeNode.Tag = info;
				treeNode.ImageIndex = UserMain.INDEX_USER; 
				treeNode.SelectedImageIndex = UserMain.INDEX_USER;
				if (((GroupInfo)mainGrpList.GetByIndex(0)).getUserList()[info.getID()] == searchedRef)
					searchedNode = treeNode;
				root.Nodes.Add(treeNode);
			}
			
			treeUserList.Nodes.Add(root);
			// The tree is kept fully expanded; AfterCollapse re-expands it whenever a node
			// collapses.
			treeUserList.ExpandAll();

			// With no node selected yet, only the two add buttons end up enabled.
			enableMenu();

			if (searchedRef != null)
			{
				// BeginInvoke posts the edit, so its dialog opens after Load returns and this form
				// is on screen. It runs as the edit button on the selected node does.
				treeUserList.SelectedNode = searchedNode;
				// If no node matched, SelectedNode becomes null and the posted edit handler finds
				// nothing to edit.
				BeginInvoke(searchedRef is UserInfo ? (EventHandler)menuItemEditUser_Click : menuItemEditGroup_Click, new Object[] {this, EventArgs.Empty});
			}
		}

		private void btnAddGroup_Click(object sender, System.EventArgs e)
		{
			// Generate delegate for "menuItemAddGroup" if add group button
			// pressed instead of menu item
			menuItemAddGroup_Click(sender, e);
		}

		private void menuItemAddGroup_Click(object sender, System.EventArgs e)
		{
			// Add code for menu command "menuItemAddGroup".
			FormAddGroup oFormAddGroup = new FormAddGroup(null);
			// On OK a new empty GroupInfo is stored under the entered name and shown under the
			// root; SortedList.Add throws if that name is already a key.
			if(oFormAddGroup.ShowDialog() == DialogResult.OK)
			{
				String groupName = oFormAddGroup.getGroupName();
				GroupInfo group = new GroupInfo(groupName);
				groupList.Add(groupName, group);
				TreeNode groupNode = new TreeNode();
				groupNode.Text = groupName;
				groupNode.ImageIndex = UserMain.INDEX_GROUP; 
				groupNode.SelectedImageIndex = UserMain.INDEX_GROUP;
				treeUserList.Nodes[0].Nodes.Add(groupNode);
				treeUserList.ExpandAll();
			}
		}

		/// <summary>
		/// Shows the add dialog prefilled with the given UserInfo or GroupInfo, writes the entered
		/// values back into that same object on OK and returns the new display name for the node;
		/// returns null on cancel or for any other type.
		/// </summary>
		private String EditConfig(Object searchedRef)
		{
			if (searchedRef is UserInfo)
			{
				UserInfo info = (UserInfo)searchedRef;
				FormAddUser oFormAddUser = new FormAddUser(info);
			
				if(oFormAddUser.ShowDialog() == DialogResult.OK)
				{
					String uName = oFormAddUser.getUserName();
					String useTelNo = oFormAddUser.getTelNo();
					String userDesc = oFormAddUser.getDesc();
	
					// The user is edited in place, and the node's Tag and the group's user list
					// hold that same object, so nothing needs re-inserting.
					info.setName(uName);
					info.setTelNo(useTelNo);
					info.setDesc(userDesc);

					treeUserList.ExpandAll();
					return uName;
				}
			}
			else if (searchedRef is GroupInfo)
			{
				GroupInfo group = (GroupInfo)searchedRef;
				String gName = group.getGroupName();
				FormAddGroup oFormAddGroup = new FormAddGroup(group);
			
				if(oFormAddGroup.ShowDialog() == DialogResult.OK)
				{
					// Re-keys the group: renaming "A" to "C" removes key "A" and adds the same
					// object under "C", keeping the list sorted by name.
					groupList.Remove(gName);
					gName = oFormAddGroup.getGroupName();
					group.setGroupName(gName);
					groupList.Add(gName, group);
					treeUserList.ExpandAll();
					return gName;
				}
			}
			return null; // nothing edited
		}

		private void btnAddUser_Click(object sender, System.EventArgs e)
		{
			// Generate delegate for "menuItemAddUser" if add user button
			// pressed instead of menu item
			menuItemAddUser_Click(sender, e);
		}

		private void menuItemAddUser_Click(object sender, System.EventArgs e)
		{
			// Add code for menu command "menuItemAddUser".
			FormAddUser oFormAddUser = new FormAddUser(null);
			
			if(oFormAddUser.ShowDialog() == DialogResult.OK)
			{
				// The dialog supplies the ID too; insertNewUser then moves the next free ID past
				// it.
				int uid = oFormAddUser.getID();
				String uName = oFormAddUser.getUserName();
				String useTelNo = oFormAddUser.getTelNo();
				String gName = oFormAddUser.getGroup();
				String userDesc = oFormAddUser.getDesc();
	
				UserInfo info = new UserInfo(uid, uName, useTelNo, gName, userDesc);
				insertNewUser(info);
			}
		}

		/// <summary>
		/// Dispatches by image index, so double-clicking the root or empty space does nothing.
		/// </summary>
		private void treeUserList_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode currentNode;

			currentNode = treeUserList.SelectedNode;

			if( (currentNode != null) &&
				(currentNode.ImageIndex == UserMain.INDEX_GROUP) )
			{
				menuItemEditGroup_Click(sender, e);
			}
			else if( (currentNode != null) && 
				(currentNode.ImageIndex == UserMain.INDEX_USER) )
			{
				menuItemEditUser_Click(sender, e);
			}
		}

		private void btnEditGroup_Click(object sender, System.EventArgs e)
		{
			// Generate delegate for "menuItemEditGroup" if edit group button
			// pressed instead of menu item
			menuItemEditGroup_Click(sender, e);
		}

		private void menuItemEditGroup_Click(object sender, System.EventArgs e)
		{
			TreeNode currentNode;

			currentNode = treeUserList.SelectedNode;
			if( (currentNode != null ) &&
				(currentNode.ImageIndex == UserMain.INDEX_GROUP) )
			{
				// The group node's text is its key in groupList.
				String gName = currentNode.Text;
				if(groupList.ContainsKey(gName))
				{
					GroupInfo group = (GroupInfo)groupList[gName];
					// Invoke waits for EditConfig and returns its string result (Mono blocks forever
					// in EndInvoke on the control's own thread).
					Object resObj = Invoke(new EditConfigDelegate(EditConfig), new Object[] {group});
					if (resObj != null)
					{
						currentNode.Text = (String)resObj;
					}
				}
			}
		}

		private delegate String EditConfigDelegate(Object searchedRef);

		private void btnEditUser_Click(object sender, System.EventArgs e)
		{
			// Generate delegate for "menuItemEditUser" if edit user button
			// pressed instead of menu item
			menuItemEditUser_Click(sender, e);
		}

		private void menuItemEditUser_Click(object sender, System.EventArgs e)
		{
			TreeNode currentNode;

			currentNode = treeUserList.SelectedNode;

			if( (currentNode != null) &&
				(currentNode.ImageIndex == UserMain.INDEX_USER) )
			{
				// User nodes carry their UserInfo in Tag, so the edit applies directly to that
				// object.
				UserInfo info = (UserInfo)currentNode.Tag;
				int id = info.getID();
				Object resObj = Invoke(new EditConfigDelegate(EditConfig), new Object[] {info});
				if (resObj != null)
				{
					currentNode.Text = (String)resObj;
				}
			}
		}

		/// <summary>
		/// Files the user in its group in groupList and adds a node under the root or the matching
		/// group node, then sets the next ID one past this user's. Example: ID 7 with group "A"
		/// joins groupList["A"], appears under node "A", and the next ID becomes 8. A group name
		/// missing from groupList adds nothing.
		/// </summary>
		private void insertNewUser(UserInfo userInfo)
		{
			if(userInfo != null)
			{
				String gName = userInfo.getGroup();
				String uName = userInfo.getName();
				int id = userInfo.getID();
				// An empty group or the root text means no group: the user is stored under the
				// root text key, which must exist in groupList, and shown directly under the root.
				if( (gName == "") || (gName == UserMain.getRootText) )
				{
					gName = UserMain.getRootText;
					userInfo.setGroup(gName);
					GroupInfo group = (GroupInfo)groupList[gName];
					group.addUser(userInfo);

					UserMain.setNextID(++id);
					TreeNode newNode = new TreeNode();
					newNode.Text = uName;
					newNode.Tag = userInfo;
					newNode.ImageIndex = UserMain.INDEX_USER; 
					newNode.SelectedImageIndex = UserMain.INDEX_USER;
					treeUserList.Nodes[0].Nodes.Add(newNode);
				}
				else if(groupList.ContainsKey(gName))
				{
					GroupInfo group = (GroupInfo)groupList[gName];
					group.addUser(userInfo);
					TreeNode root = treeUserList.Nodes[0];
					// The group node is found by matching its text to the group name; setNextID
					// runs only when it is found.
					foreach(TreeNode node in root.Nodes)
					{
						if(node.Text == gName)
						{
							UserMain.setNextID(++id);
							TreeNode newNode = new TreeNode();
							newNode.Text = uName;
							newNode.Tag = userInfo;
							newNode.ImageIndex = UserMain.INDEX_USER; 
							newNode.SelectedImageIndex = UserMain.INDEX_USER;
							node.Nodes.Add(newNode);
							break;
						}
					}
				}
				treeUserList.ExpandAll();
			}
		}

		private void btnRemoveUser_Click(object sender, System.EventArgs e)
		{
			// Generate delegate for "menuItemRemoveUser" if remove user button
			// pressed instead of menu item
			menuItemRemoveUser_Click(sender, e);
		}

		private void menuItemRemoveUser_Click(object sender, System.EventArgs e)
		{
			TreeNode currentNode;

			currentNode = treeUserList.SelectedNode;
			if( (currentNode != null) &&
				(currentNode.ImageIndex == UserMain.INDEX_USER) )
			{
				UserInfo info = (UserInfo)currentNode.Tag;
				String gName = info.getGroup();
				// The user leaves the group named in its own group field, by ID; with no group or
				// an unknown one, both the user and its node stay.
				if( (gName != null) &&
					(gName.Length > 0) &&
					(groupList.ContainsKey(gName)) )
				{
					GroupInfo group = (GroupInfo)groupList[gName];
					group.removeUser(info.getID());
					currentNode.Remove();
				}
			}
		}

		private void btnRemoveGroup_Click(object sender, System.EventArgs e)
		{
			// Generate delegate for "menuItemRemoveGroup" if remove group button
			// pressed instead of menu item
			menuItemRemoveGroup_Click(sender, e);
		}

		private void menuItemRemoveGroup_Click(object sender, System.EventArgs e)
		{
			TreeNode currentNode;

			currentNode = treeUserList.SelectedNode;
			if( (currentNode != null) &&
				(currentNode.ImageIndex == UserMain.INDEX_GROUP) )
			{
				// After a Yes, the group is emptied and dropped from groupList, and removing its
				// node also removes its user nodes; the users are not moved to the root.
				String msg = UserMain.resourceManager.GetString("MSG_REMOVE_GROUP");
				if(MessageBox.Show(msg, "Remove Group", MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					String gName = currentNode.Text;
					if(groupList.ContainsKey(gName))
					{
						GroupInfo group = (GroupInfo)groupList[gName];
						group.removeAll();
						groupList.Remove(gName);
						currentNode.Remove();
					}
				}
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// btnOK already carries DialogResult.OK; setting it here too closes the modal form
			// with OK.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// While a user node is dragged with the left button, the selection follows the group under
		/// the pointer: a hovered user selects its parent, a hovered group or root selects itself.
		/// Dragging a group or the root shows the No cursor.
		/// </summary>
		private void treeUserList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left && sourceNode != null)
			{
				// The cursor is loaded from a resource named user.cur next to this type, anew on
				// every move event.
				Cursor myCursor = new Cursor(this.GetType(), "user.cur");
				if(sourceNode.Tag != null)
				{
					TreeNode destinationNode = treeUserList.GetNodeAt(e.X, e.Y);
					if(destinationNode != null)
					{
						if(destinationNode.Tag != null)
						{
							treeUserList.SelectedNode = destinationNode.Parent;
						}
						else
						{
							treeUserList.SelectedNode = destinationNode;
						}
					}

					Cursor.Current = myCursor;
				}
				else
				{
					Cursor.Current = System.Windows.Forms.Cursors.No;
				}
			}
		}

		/// <summary>
		/// Drop target is the selected node set during MouseMove and must have no Tag (a group or
		/// the root). Example: dragging a user from group "A" over a user in "B" selects "B";
		/// releasing moves the user from groupList["A"] to groupList["B"] and rebuilds its node
		/// under "B".
		/// </summary>
		private void treeUserList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode destinationNode = treeUserList.SelectedNode;
			if(sourceNode != null && 
			sourceNode.Tag != null && 
			destinationNode != null &&
			destinationNode.Tag == null)
			{
				ModuleProject module = ModuleProject.getInstance();
				String name = (String)module.moduleCommand(1, null);
				String destName = destinationNode.Text;
				// The root node's text is the project's root name; dropping there, or on empty
				// text, files the user under UserMain.getRootText, the key for ungrouped users.
				if(destName == "" ||
					destName == name)
				{
					destName = UserMain.getRootText;
				}
				UserInfo userInfo = (UserInfo)sourceNode.Tag;
				String gName = userInfo.getGroup();
				// Dropping onto the user's own group changes nothing.
				if(gName != destName)
				{
					((GroupInfo)groupList[gName]).removeUser(userInfo.getID());
					userInfo.setGroup(destName);
					((GroupInfo)groupList[destName]).addUser(userInfo);
					// A fresh node is built under the target and the old node removed, rather than
					// reparenting sourceNode.
					TreeNode newNode = new TreeNode();
					newNode.Text = sourceNode.Text;
					newNode.Tag = userInfo;
					newNode.ImageIndex = UserMain.INDEX_USER; 
					newNode.SelectedImageIndex = UserMain.INDEX_USER;
					sourceNode.Remove();
					destinationNode.Nodes.Add(newNode);
					treeUserList.ExpandAll();
				}
			}
			// Cleared on every release so a later move without a new press starts no drag.
			sourceNode = null;
		}

		private void treeUserList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Pressing on empty space keeps the previous selection.
			TreeNode selectedNode = treeUserList.GetNodeAt(e.X, e.Y);
			if(selectedNode != null)
			{
				sourceNode = selectedNode;
				treeUserList.SelectedNode = selectedNode;			
			}

			enableMenu();
		}

		/// <summary>
		/// Enables buttons by the selected node's kind: a user node (Tag set) enables user edit and
		/// remove, a group or the root (no Tag) enables group edit and remove, no selection enables
		/// only the add buttons. Group handlers also check the image index, so the root is ignored
		/// there.
		/// </summary>
		private void enableMenu()
		{
			TreeNode selectedNode = treeUserList.SelectedNode;
			if(selectedNode != null)
			{
				if(selectedNode.Tag != null)
				{
					btnAddGroup.Enabled = true;
					btnEditGroup.Enabled = false;
					btnRemoveGroup.Enabled = false;
					btnAddUser.Enabled = true;
					btnEditUser.Enabled = true;
					btnRemoveUser.Enabled = true;
				}
				else
				{
					btnAddGroup.Enabled = true;
					btnEditGroup.Enabled = true;
					btnRemoveGroup.Enabled = true;
					btnAddUser.Enabled = true;
					btnEditUser.Enabled = false;
					btnRemoveUser.Enabled = false;
				}
			}
			else
			{
				btnAddGroup.Enabled = true;
				btnEditGroup.Enabled = false;
				btnRemoveGroup.Enabled = false;
				btnAddUser.Enabled = true;
				btnEditUser.Enabled = false;
				btnRemoveUser.Enabled = false;
			}
		}

		private void treeUserList_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Any collapse is undone at once, so the tree stays fully open.
			treeUserList.ExpandAll();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) 
		{
			try 
			{
				// Escape sets DialogResult to Cancel, which closes the modal form, and then also
				// reaches the base handler below; other keys go straight to the base. Exceptions
				// are swallowed and the base handler still runs.
				if( msg.WParam.ToInt32() == (int)Keys.Escape)
					this.DialogResult = DialogResult.Cancel;
				else
					return base.ProcessCmdKey(ref msg, keyData);
			} 
			catch(Exception) 
			{
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns the context menu and image list, so disposing it
			// releases both.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUserConfiguration));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.treeUserList = new System.Windows.Forms.TreeView();
			this.menuPopup = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemAddGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEditGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRemoveGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemBar1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemAddUser = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemEditUser = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRemoveUser = new System.Windows.Forms.ToolStripMenuItem();
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.btnAddUser = new System.Windows.Forms.Button();
			this.btnRemoveUser = new System.Windows.Forms.Button();
			this.btnRemoveGroup = new System.Windows.Forms.Button();
			this.btnAddGroup = new System.Windows.Forms.Button();
			this.gbGroup = new System.Windows.Forms.GroupBox();
			this.btnEditGroup = new System.Windows.Forms.Button();
			this.gbUser = new System.Windows.Forms.GroupBox();
			this.btnEditUser = new System.Windows.Forms.Button();
			this.menuPopup.SuspendLayout();
			this.gbGroup.SuspendLayout();
			this.gbUser.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// treeUserList
			// 
			this.treeUserList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeUserList.ContextMenuStrip = this.menuPopup;
			resources.ApplyResources(this.treeUserList, "treeUserList");
			this.treeUserList.ImageList = this.imgList;
			this.treeUserList.Name = "treeUserList";
			this.treeUserList.PathSeparator = ".";
			this.treeUserList.ShowRootLines = false;
			this.treeUserList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeUserList_MouseDoubleClick);
			this.treeUserList.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeUserList_AfterCollapse);
			this.treeUserList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeUserList_MouseUp);
			this.treeUserList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeUserList_MouseMove);
			this.treeUserList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeUserList_MouseDown);
			// 
			// menuPopup
			// 
			this.menuPopup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemAddGroup,
            this.menuItemEditGroup,
            this.menuItemRemoveGroup,
            this.menuItemBar1,
            this.menuItemAddUser,
            this.menuItemEditUser,
            this.menuItemRemoveUser});
			this.menuPopup.Name = "menuPopup";
			this.menuPopup.ShowImageMargin = false;
			this.menuPopup.ShowItemToolTips = false;
			resources.ApplyResources(this.menuPopup, "menuPopup");
			// 
			// menuItemAddGroup
			// 
			this.menuItemAddGroup.Name = "menuItemAddGroup";
			resources.ApplyResources(this.menuItemAddGroup, "menuItemAddGroup");
			this.menuItemAddGroup.Click += new System.EventHandler(this.menuItemAddGroup_Click);
			// 
			// menuItemEditGroup
			// 
			this.menuItemEditGroup.Name = "menuItemEditGroup";
			resources.ApplyResources(this.menuItemEditGroup, "menuItemEditGroup");
			this.menuItemEditGroup.Click += new System.EventHandler(this.menuItemEditGroup_Click);
			// 
			// menuItemRemoveGroup
			// 
			this.menuItemRemoveGroup.Name = "menuItemRemoveGroup";
			resources.ApplyResources(this.menuItemRemoveGroup, "menuItemRemoveGroup");
			this.menuItemRemoveGroup.Click += new System.EventHandler(this.menuItemRemoveGroup_Click);
			// 
			// menuItemBar1
			// 
			this.menuItemBar1.Name = "menuItemBar1";
			resources.ApplyResources(this.menuItemBar1, "menuItemBar1");
			// 
			// menuItemAddUser
			// 
			this.menuItemAddUser.Name = "menuItemAddUser";
			resources.ApplyResources(this.menuItemAddUser, "menuItemAddUser");
			this.menuItemAddUser.Click += new System.EventHandler(this.menuItemAddUser_Click);
			// 
			// menuItemEditUser
			// 
			this.menuItemEditUser.Name = "menuItemEditUser";
			resources.ApplyResources(this.menuItemEditUser, "menuItemEditUser");
			this.menuItemEditUser.Click += new System.EventHandler(this.menuItemEditUser_Click);
			// 
			// menuItemRemoveUser
			// 
			this.menuItemRemoveUser.Name = "menuItemRemoveUser";
			resources.ApplyResources(this.menuItemRemoveUser, "menuItemRemoveUser");
			this.menuItemRemoveUser.Click += new System.EventHandler(this.menuItemRemoveUser_Click);
			// 
			// imgList
			// 
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList.Images.SetKeyName(0, "root.bmp");
			this.imgList.Images.SetKeyName(1, "open.bmp");
			this.imgList.Images.SetKeyName(2, "user.bmp");
			// 
			// btnAddUser
			// 
			resources.ApplyResources(this.btnAddUser, "btnAddUser");
			this.btnAddUser.Name = "btnAddUser";
			this.btnAddUser.UseVisualStyleBackColor = true;
			this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
			// 
			// btnRemoveUser
			// 
			resources.ApplyResources(this.btnRemoveUser, "btnRemoveUser");
			this.btnRemoveUser.Name = "btnRemoveUser";
			this.btnRemoveUser.UseVisualStyleBackColor = true;
			this.btnRemoveUser.Click += new System.EventHandler(this.btnRemoveUser_Click);
			// 
			// btnRemoveGroup
			// 
			resources.ApplyResources(this.btnRemoveGroup, "btnRemoveGroup");
			this.btnRemoveGroup.Name = "btnRemoveGroup";
			this.btnRemoveGroup.UseVisualStyleBackColor = true;
			this.btnRemoveGroup.Click += new System.EventHandler(this.btnRemoveGroup_Click);
			// 
			// btnAddGroup
			// 
			resources.ApplyResources(this.btnAddGroup, "btnAddGroup");
			this.btnAddGroup.Name = "btnAddGroup";
			this.btnAddGroup.UseVisualStyleBackColor = true;
			this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
			// 
			// gbGroup
			// 
			this.gbGroup.Controls.Add(this.btnEditGroup);
			this.gbGroup.Controls.Add(this.btnAddGroup);
			this.gbGroup.Controls.Add(this.btnRemoveGroup);
			this.gbGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			resources.ApplyResources(this.gbGroup, "gbGroup");
			this.gbGroup.Name = "gbGroup";
			this.gbGroup.TabStop = false;
			// 
			// btnEditGroup
			// 
			resources.ApplyResources(this.btnEditGroup, "btnEditGroup");
			this.btnEditGroup.Name = "btnEditGroup";
			this.btnEditGroup.UseVisualStyleBackColor = true;
			this.btnEditGroup.Click += new System.EventHandler(this.btnEditGroup_Click);
			// 
			// gbUser
			// 
			this.gbUser.Controls.Add(this.btnEditUser);
			this.gbUser.Controls.Add(this.btnAddUser);
			this.gbUser.Controls.Add(this.btnRemoveUser);
			this.gbUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			resources.ApplyResources(this.gbUser, "gbUser");
			this.gbUser.Name = "gbUser";
			this.gbUser.TabStop = false;
			// 
			// btnEditUser
			// 
			resources.ApplyResources(this.btnEditUser, "btnEditUser");
			this.btnEditUser.Name = "btnEditUser";
			this.btnEditUser.UseVisualStyleBackColor = true;
			this.btnEditUser.Click += new System.EventHandler(this.btnEditUser_Click);
			// 
			// FormUserConfiguration
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.treeUserList);
			this.Controls.Add(this.gbGroup);
			this.Controls.Add(this.gbUser);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormUserConfiguration";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.FormUserConfiguration_Load);
			this.menuPopup.ResumeLayout(false);
			this.gbGroup.ResumeLayout(false);
			this.gbUser.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
