/*
 * Exercises the tag registration dialog against a local FEP server on port 61, then the tag picker
 * that lists the registered tags. The helpers call the dialog's private event handlers by
 * reflection instead of real mouse input. DoubleClick invokes a tree's double-click handler on the
 * first node with the given name. Click sends a key-down with the modifier before a single click,
 * so the click is handled with Shift or Control in effect. DoubleClick is also used by the server
 * run test.
 */
using System.Windows.Forms;
using EditHost;
using NSSharedEdit;
using Xunit;

namespace Tests.Edit
{
    [Collection("Edit")]
    public class TagsTest
    {
        internal static void DoubleClick(Form f, string tree, string name)
        {
            TreeView tv = Ui.Get<TreeView>(f, tree);
            // Find searches every level and the first match is taken, so names must be unique in
            // the tree; a name that is not found throws on the [0] index.
            TreeNode node = tv.Nodes.Find(name, true)[0];
            // The handler name is the tree name plus _NodeMouseDoubleClick, and the event args
            // carry two left-button clicks.
            f.GetType().GetMethod(tree + "_NodeMouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(f, new object[] { tv, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });
        }

        static void Click(Form f, string name, Keys modifier)
        {
            TreeView tv = Ui.Get<TreeView>(f, "trWelrozaXTagList");
            System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            f.GetType().GetMethod("trWelrozaXTagList_KeyDown", flags).Invoke(f, new object[] { tv, new KeyEventArgs(modifier) });
            f.GetType().GetMethod("trWelrozaXTagList_NodeMouseClick", flags)
                .Invoke(f, new object[] { tv, new TreeNodeMouseClickEventArgs(tv.Nodes.Find(name, true)[0], MouseButtons.Left, 1, 0, 0) });
        }

        // Registration reads WelrozaX's list over FEP, tags are added and removed, and the tag
        // picker offers those kept and returns a full name.
        [Fact]
        public void RegisterTagsOverFep()
        {
            WelrozaX.FepServer wx = new WelrozaX.FepServer();
            wx.SetValue("PLANT.TEMP", "20");
            wx.SetValue("PLANT.LEVEL", "3");
            wx.SetValue("ALARM1", "0");
            wx.Start("127.0.0.1", 61);
            Host.Open(Prj.Make("TAGS"));
            ModuleNetwork net = ModuleNetwork.getInstance();
            // The network module is set directly rather than through its dialog, pointing the FEP
            // connection at the local server, with 61 passed as SetFepPortOffset.
            net.moduleCommand((int)PARAM_CODE_NETWORK.SetIPAddress, new object[] { "127.0.0.1" });
            net.moduleCommand((int)PARAM_CODE_NETWORK.SetFepPortOffset, new object[] { 61 });
            net.moduleCommand((int)PARAM_CODE_NETWORK.SetDownIPAddress, new object[] { "127.0.0.1" });
            try
            {
                Ui.Run(() => Host.ShowDialog("db", null),
                    f => Ui.Click(f, "btnUseFEP"),
                    f => ((NSDBEdit.FepClientRun)Ui.Get<object>(f, "client")).CompleteEvent.WaitOne(10000), // ReadingTagLists
                    f =>
                    {
                        Assert.Equal(2, Ui.Get<TreeView>(f, "trWelrozaXTagList").Nodes.Count); // ALARM1, PLANT
                        Click(f, "TEMP", Keys.None);
                        Click(f, "LEVEL", Keys.Shift);                          // the tag above: both
                        // m_htNode[0] holds the selected nodes keyed by full tag name, and sorting
                        // the keys gives a fixed order to compare.
                        Assert.Equal(new[] { "PLANT.LEVEL", "PLANT.TEMP" }, new System.Collections.SortedList(Ui.Get<System.Collections.Hashtable[]>(f, "m_htNode")[0]).Keys);
                        Click(f, "PLANT", Keys.Control);                        // their group joins them
                        // TEMP and ALARM1 are double-clicked into the registered list, then ALARM1
                        // is double-clicked in that list, which takes it out again.
                        DoubleClick(f, "trWelrozaXTagList", "TEMP");
                        DoubleClick(f, "trWelrozaXTagList", "ALARM1");
                        DoubleClick(f, "trMDTagList", "ALARM1");
                        Ui.Click(f, "btnOK");
                    });
            }
            finally { wx.Stop(); }

            // The picker writes its choice into the text box it is given, and the last assert
            // shows that choice is the full dotted name.
            TextBox tb = new TextBox();
            Ui.Run(() => ModuleDB.getInstance().moduleCommand((int)PARAM_CODE_DB.ShowDBTagList, new object[] { tb }),
                f =>
                {
                    TreeView tv = Ui.Get<TreeView>(f, "trTagList");
                    // ALARM1 was removed before OK, so the picker does not offer it.
                    Assert.Empty(tv.Nodes.Find("ALARM1", true));
                    tv.SelectedNode = tv.Nodes.Find("TEMP", true)[0];
                    Ui.Click(f, "btnOK");
                });
            Assert.Equal("PLANT.TEMP", tb.Text);
        }
    }
}
