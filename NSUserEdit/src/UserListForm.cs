// UserListForm.cs
// class UserListForm(); user list form

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using NSSharedEdit;

using NSCommon;

namespace NSUserEdit
{
	/// <summary>
	/// A dialog that shows the open project's users in a tree and lets the caller pick one user or
	/// check a set of users. The constructor sets the mode: in single mode selectedUser starts from
	/// a boxed int, and in multi mode selectedList keeps only the IDs from the passed SortedList
	/// for which UserMain.existedUserByID is true. Load builds the tree from UserMain.m_GroupList,
	/// putting the users of entry 0 straight under the project node and every other entry under its
	/// own group node. In multi mode AfterCheck keeps selectedList in step with the checkboxes; in
	/// single mode AfterSelect records the chosen user's ID.
	/// </summary>
	public class UserListForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// -1 means no user is chosen; AfterSelect sets it back to -1 whenever a node that is not a
		/// user is selected.
		/// </summary>
		int selectedUser = -1;
		/// <summary>
		/// Guard that is off while the AfterCheck handler changes other nodes' Checked, so the
		/// events those changes raise are skipped.
		/// </summary>
		bool isEntrance = true;
		private bool shouldSelectOne = false;
		/// <summary>
		/// Keys are user IDs and values are only labels; it stays null in single mode.
		/// </summary>
		private System.Collections.SortedList selectedList;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView treeUserList;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public UserListForm()
		{
			InitializeComponent();
		}

		public UserListForm(Object param, bool shouldSelectOne) : this()
		{
			if (shouldSelectOne)
			{
				// In this mode param must be a boxed int; a null would throw here.
				int Param = (int) param;
				this.shouldSelectOne = shouldSelectOne;
				this.selectedUser = Param;
			}
			else
			{
				if (param != null)
				{
					this.selectedList = new System.Collections.SortedList();

					// In multi mode a non-null param must be a SortedList whose keys are ints.
					foreach (int userID in ((System.Collections.SortedList)(param)).Keys)
					{
						if (UserMain.existedUserByID(userID))
						{
							selectedList.Add (userID, "");
						}
					}
				}
				else
				{
					this.selectedList = new System.Collections.SortedList();
				}
			}
		}

		public System.Collections.SortedList getSelectedList()
		{
			return this.selectedList;
		}


		public int getSelectedUser()
		{
			return this.selectedUser;
		}

		private void UserListForm_Load(object sender, System.EventArgs e)
		{
			ModuleUser userModule = ModuleUser.getInstance();
			ModuleProject projectModule = ModuleProject.getInstance();
			userModule.initModule();

			string projectPath = (String) projectModule.moduleCommand(0, null);
			string projectName = (String) projectModule.moduleCommand(1, null);
			
			if (projectPath == null ||
				projectPath == "" ||
				projectName == null ||
				projectName == "")
			{
				MessageBox.Show(UserMain.resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
				// The tree is still built below after this message.
				this.DialogResult = DialogResult.Cancel;
			}

			TreeNode setRootNode = null;

			if (this.shouldSelectOne == true)
			{
				// Single mode hides the checkboxes, so only the selected node counts.
				this.treeUserList.CheckBoxes = false;
			}

			TreeNode rootNode = new TreeNode(); 
			rootNode.Text = projectName;
			rootNode.ImageIndex = UserMain.INDEX_ROOT;
			rootNode.SelectedImageIndex = UserMain.INDEX_ROOT;

			// Starts at 1 because the users of entry 0 are added below, straight under the project
			// node.
			for (int i=1; i< UserMain.m_GroupList.Count; i++)
			{
				NSCommon.GroupInfo group = (GroupInfo)UserMain.m_GroupList.GetByIndex(i);

				TreeNode theGroupNode = new TreeNode();
				theGroupNode.Text = group.getGroupName();
				theGroupNode.ImageIndex = UserMain.INDEX_GROUP;
				theGroupNode.SelectedImageIndex = UserMain.INDEX_GROUP;

				SortedList user_list = group.getUserList();
			
				foreach (UserInfo user in user_list.Values)
				{
					int userID = user.getID();
					String userName = user.getName();
					String phoneNumber = user.getTelNo();
					String groupName = user.getGroup();
					String desc = user.getDesc();

					TreeNode theUserNode = new TreeNode();
					theUserNode.Text = userName;
					theUserNode.Tag = user;
					theUserNode.ImageIndex = UserMain.INDEX_USER;
					theUserNode.SelectedImageIndex = UserMain.INDEX_USER;
	
					if (this.shouldSelectOne == false)
					{
						if (selectedList.ContainsKey(userID))
						{
							theUserNode.Checked = true;
						}
					}
					else
					{
						if (user.getID() == this.selectedUser)
						{
							// Kept so the node can be selected once the whole tree exists.
							setRootNode = theUserNode;
						}
					}

					
					theGroupNode.Nodes.Add(theUserNode);
				}

				rootNode.Nodes.Add(theGroupNode);
			}

			this.treeUserList.Nodes.Add(rootNode);

			// These users are added after the group nodes, so they come after the groups under the
			// project node.
			GroupInfo group0 = (GroupInfo)UserMain.m_GroupList.GetByIndex(0);
			SortedList user_list0 = group0.getUserList();

			foreach (UserInfo user in user_list0.Values)
			{
				int userID = user.getID();

				TreeNode theUserNode = new TreeNode();
				theUserNode.Text = user.getName();
				theUserNode.Tag = user;
				theUserNode.ImageIndex = UserMain.INDEX_USER;
				theUserNode.SelectedImageIndex = UserMain.INDEX_USER;

				if (this.shouldSelectOne == false)
				{
					if (selectedList.ContainsKey(userID))
					{
						theUserNode.Checked = true;
					}
				}
				else
				{
					if (user.getID() == this.selectedUser)
					{
						setRootNode = theUserNode;
					}
				}

				rootNode.Nodes.Add(theUserNode);
			}

			// Together with the AfterCollapse handler, this keeps the tree fully expanded.
			this.treeUserList.ExpandAll();

			if (this.shouldSelectOne == true && setRootNode != null)
			{
				this.treeUserList.SelectedNode = setRootNode;
				this.treeUserList.Select();
			}			


		}
		
		// children nodes have checked, or not
		bool isChildChecked(TreeNode StartNode)
		{
			// A node with no children gives true, because the loop never runs.
			bool temp = true; 

			foreach (TreeNode checkChildNode in StartNode.Nodes)
			{
				if (checkChildNode.Checked == false)
				{
					temp = false;
				}
			}

			return temp;
		}

		public void parentNodeCheck(TreeNode selectNode)
		{
			// Only the direct parent is recomputed. Its change raises AfterCheck while the guard
			// is off, so a grandparent is not updated.
			TreeNode nodeParent = selectNode.Parent;

			if (nodeParent != null)
			{
				nodeParent.Checked = isChildChecked( nodeParent);
			}
		}

		// if parent node checked, all children node have checked.
		private void childNodeCheck(TreeNode StartNode)
		{
			// A user is a leaf without the root or group image. An empty group also has no
			// children, but its group image keeps it out of this branch.
			if (StartNode.ImageIndex != UserMain.INDEX_ROOT &&
				StartNode.ImageIndex != UserMain.INDEX_GROUP &&
				StartNode.Nodes.Count == 0)				
			{
				NSCommon.UserInfo theUser = (NSCommon.UserInfo) StartNode.Tag;
				int userID = theUser.getID();

				if (StartNode.Checked == true)
				{
					if (!this.selectedList.ContainsKey(userID))
					{
						// The node text is stored as the value.
						this.selectedList.Add(userID, StartNode.Text);
					}
				}
				else if (StartNode.Checked == false)
				{
					if (this.selectedList.ContainsKey(userID))
					{
						this.selectedList.Remove(userID);
					}
				}
			}
			else
			{
				foreach (TreeNode tn in StartNode.Nodes)
				{
					// For the root or a group, the check state is pushed down and the children are
					// handled one by one, so every user below updates selectedList.
					tn.Checked = StartNode.Checked;
					childNodeCheck(tn);
				}
			}
		}

		private void treeUserList_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if (this.isEntrance)
			{
				this.isEntrance = false;
				// if somenode checked, set children node.
				childNodeCheck(e.Node);
				// Runs after the children are set, so the parent's state reflects its children's
				// new states.
				parentNodeCheck(e.Node);
				this.isEntrance = true;
			}
		}

		private void treeUserList_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.treeUserList.ExpandAll();
		}

		private void treeUserList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode theNode = e.Node;

			// Only a user leaf in single mode sets a real ID.
			if (this.shouldSelectOne == true &&
				theNode.ImageIndex != UserMain.INDEX_ROOT &&
				theNode.ImageIndex != UserMain.INDEX_GROUP &&
				theNode.Nodes.Count == 0)				
			{
				NSCommon.UserInfo theUser = (NSCommon.UserInfo) e.Node.Tag;
				this.selectedUser = theUser.getID();
			}
			else
			{
				// Selecting the root or a group clears the choice, so OK then leaves -1.
				this.selectedUser = -1;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserListForm));
			this.treeUserList = new System.Windows.Forms.TreeView();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// treeUserList
			// 
			this.treeUserList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeUserList.CheckBoxes = true;
			this.treeUserList.ItemHeight = 16;
			resources.ApplyResources(this.treeUserList, "treeUserList");
			this.treeUserList.Name = "treeUserList";
			this.treeUserList.PathSeparator = ".";
			this.treeUserList.ShowRootLines = false;
			this.treeUserList.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeUserList_AfterCheck);
			this.treeUserList.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeUserList_AfterCollapse);
			this.treeUserList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeUserList_AfterSelect);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// UserListForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.treeUserList);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "UserListForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.UserListForm_Load);
			this.ResumeLayout(false);

		}
	}
}
