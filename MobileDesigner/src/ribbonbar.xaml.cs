/*
 * Ribbon control for the designer window that keeps the editor's shared tool state in static
 * fields and exposes it through static members, so other classes reach the one ribbon through the
 * static instance field that the constructor sets. Command handlers in the two regions at the
 * bottom turn ribbon clicks and keyboard shortcuts into calls on MainWindow, or into
 * SetCurrentTool, Hold and AllSelect, which update both the state and the matching ribbon button.
 * SetShotcut attaches the keyboard shortcuts to MainWindow, DrawingBar or ExploreBar. UpdateUI,
 * SetTitle and the Change methods redraw captions, the title and icons from resources.
 * RegistFileName keeps the recent-file list, getRecentFileList reads it back and OpenPageMenu
 * opens an entry. The setters and most static methods dereference instance, so a RibbonBar has to
 * be constructed before they are called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Microsoft.Windows.Controls.Ribbon;
using System.IO;

namespace MobileDesigner
{
    /// <summary>
    /// Interaction logic for RibbonBar.xaml
    /// </summary>
    public partial class RibbonBar : UserControl
    {
        /// <summary>
        /// The ribbon that every static member works on. The constructor assigns it, and it is null
        /// until then.
        /// </summary>
        private static RibbonBar instance = null;
        /// <summary>
        /// Active drawing tool, ARROW at start. Only SetCurrentTool writes it.
        /// </summary>
        private static FIGURE currentTool = FIGURE.ARROW;
        /// <summary>
        /// Backing flag of Hold. Only the Hold setter writes it, and that setter keeps btnHold in
        /// step with it.
        /// </summary>
        private static bool isHoldingSelecting = false;
        /// <summary>
        /// Backing flag of AllSelect. It only changes when a current view exists, because the
        /// setter ignores the assignment otherwise.
        /// </summary>
        private static bool isAllSelecting = false;
        /// <summary>
        /// Mirrors btnAutoRunWelrozaX.IsChecked. AutoRunWelrozaX(bool) writes both together.
        /// </summary>
        private static bool isAutoRunWelrozaX = false;
        /// <summary>
        /// Fallback text size, 11 at start. It changes only through the TextSize setter, and the
        /// two size handlers send it when the typed text is unusable.
        /// </summary>
        private static int nTextSize = 11;
        /// <summary>
        /// Colour buttons created in AddRibbonDrawingButton. While they are null, GetPenColor and
        /// GetBackColor return fixed colours instead of reading them.
        /// </summary>
        private static RibbonColorButton penColorBtn = null;
        private static RibbonColorButton backColorBtn = null;

        /// <summary>
        /// Reads only the static field, so it works even before a RibbonBar exists.
        /// </summary>
        public static FIGURE GetCurrentTool()
        {
            return currentTool;
        }

        /// <summary>
        /// Records the active tool and brings the rest of the UI in line. DrawingBar may be told
        /// about the change, the canvas cursor is switched through MainWindow.SetViewCursor, and
        /// the ribbon's object button shows the tool's icon. It writes to instance at the end, so a
        /// RibbonBar must already be constructed.
        /// </summary>
        public static void SetCurrentTool(FIGURE value, object sender)
        {
            currentTool = value;
            // A change that comes from a DrawingBar is not passed back through
            // DrawingBar.ChangeTool, so the bar that started it is not asked to apply it again.
            // The test compares the exact runtime type, so a subclass of DrawingBar counts as any
            // other caller.
            if (sender.GetType() != (typeof(DrawingBar)))
            {
                DrawingBar.ChangeTool(value);
            }

            Uri uri = null;
            // Each tool picks a cursor and an icon together. The ten cases from FREELINE to FAN,
            // IMAGE included, all use the cross cursor and differ only in their icon.
            switch (currentTool)
            {
                case FIGURE.FREELINE:
                    MainWindow.SetViewCursor(Cursors.Cross);
                    uri = new Uri("/MobileDesigner;component/Resources/multilinen.png", UriKind.Relative);
                    break;
                case FIGURE.IMAGE:
                    MainWindow.SetViewCursor(Cursors.Cross);
                    uri = new Uri("/MobileDesigner;component/Resources/image.png", UriKind.Relative);
                    break;
                case FIGURE.LINE:
                    MainWindow.SetViewCursor(Cursors.Cross);
                    uri = new Uri("/MobileDesigner;component/Resources/linen.png", UriKind.Relative);
                    break;
                case FIGURE.OVAL:
                    MainWindow.SetViewCursor(Cursors.Cross);
                    uri = new Uri("/MobileDesigner;component/Resources/circlen.png", UriKind.Relative);
                    break;
                case FIGURE.POLYLINE:
                    MainWindow.SetViewCursor(Cursors.Cross);
                    uri = new Uri("/MobileDesigner;component/Resources/polygon.png", UriKind.Relative);
                    break;
                case FIGURE.RECT:
                    MainWindow.SetViewCursor(Cursors.Cross);
                    uri = new Uri("/MobileDesigner;component/Resources/rect.png", UriKind.Relative);
                    break;
                case FIGURE.RNDRECT:
                    MainWindow.SetViewCursor(Cursors.Cross);
                    uri = new Uri("/MobileDesigner;component/Resources/round_rect.png", UriKind.Relative);
                    break;
                case FIGURE.ARC:
                    MainWindow.SetViewCursor(Cursors.Cross);
                    uri = new Uri("/MobileDesigner;component/Resources/arc.png", UriKind.Relative);
                    break;
                case FIGURE.CHORD:
                    MainWindow.SetViewCursor(Cursors.Cross);
                    uri = new Uri("/MobileDesigner;component/Resources/chord.png", UriKind.Relative);
                    break;
                case FIGURE.FAN:
                    MainWindow.SetViewCursor(Cursors.Cross);
                    uri = new Uri("/MobileDesigner;component/Resources/fan.png", UriKind.Relative);
                    break;
                // TAGVAL and TEXT both place text, so both get the I-beam cursor instead of the
                // cross.
                case FIGURE.TAGVAL:
                    MainWindow.SetViewCursor(Cursors.IBeam);
                    uri = new Uri("/MobileDesigner;component/Resources/tagval.png", UriKind.Relative);
                    break;
                case FIGURE.TEXT:
                    MainWindow.SetViewCursor(Cursors.IBeam);
                    uri = new Uri("/MobileDesigner;component/Resources/text.png", UriKind.Relative);
                    break;
                // ARROW and any FIGURE value without its own case land here and restore the arrow
                // cursor and arrow icon. currentTool still keeps the value that was passed in.
                default:
                    MainWindow.SetViewCursor(Cursors.Arrow);
                    uri = new Uri("/MobileDesigner;component/Resources/arrown.png", UriKind.Relative);
                    break;
            }

            // One BitmapImage, loaded from the assembly's Resources folder through the relative
            // pack URI, serves as both the small and large image of btnObject's RibbonCommand. The
            // button therefore shows the chosen tool at whichever size the ribbon draws it.
            BitmapImage image = new BitmapImage(uri);
            (instance.btnObject.Command as RibbonCommand).SmallImageSource = image;
            (instance.btnObject.Command as RibbonCommand).LargeImageSource = image;
        }
        
        /// <summary>
        /// Hold flag shared with the rest of the editor. Reading it needs no instance. Setting it
        /// also checks or unchecks btnHold, so the button always shows the flag.
        /// </summary>
        public static bool Hold
        {
            get {
                return isHoldingSelecting;
            }
            set
            {
                isHoldingSelecting = value;
                instance.btnHold.IsChecked = value;
            }
        }

        /// <summary>
        /// Select-all state. The setter only acts when MainWindow.CurrentView is not null. In that
        /// case it selects or deselects every figure in that view's pageData, stores the flag,
        /// checks btnSelectAll and asks MainWindow to redraw. With no open view the assignment is
        /// ignored, and the getter keeps returning the earlier value.
        /// </summary>
        public static bool AllSelect
        {
            get { return isAllSelecting; }
            set 
            { 
                PageView currentView = MainWindow.CurrentView;
                if (currentView != null)
                {
                    // The figures change first and UpdateView runs last, so the redraw already
                    // sees the new selection and the updated button.
                    currentView.pageData.SelectAllFigure(value);
                    isAllSelecting = value;
                    instance.btnSelectAll.IsChecked = value;
                    MainWindow.UpdateView();
                }
            }
        }

        /// <summary>
        /// Text size used as the fallback by TextSizeCommand_Executed and
        /// txtTextSize_PreviewTextInput. Setting it also writes the number into txtTextSize, so the
        /// box and the field agree afterwards.
        /// </summary>
        public static int TextSize
        {
            get { return nTextSize; }
            set
            {
                nTextSize = value;
                instance.txtTextSize.Text = value.ToString();
            }
        }

        /// <summary>
        /// Colour chosen in the pen colour button. It is black until the constructor has created
        /// that button.
        /// </summary>
        public static System.Windows.Media.Color GetPenColor()
        {
            if (penColorBtn != null)
                return penColorBtn.SelectedColor;
            else
                return Colors.Black;
        }

        /// <summary>
        /// Colour chosen in the background colour button. It is white until the constructor has
        /// created that button.
        /// </summary>
        public static System.Windows.Media.Color GetBackColor()
        {
            if (backColorBtn != null)
                return backColorBtn.SelectedColor;
            else
                return Colors.White;
        }

        /// <summary>
        /// Registers keyboard shortcuts on the object passed in and picks the set by the sender's
        /// exact runtime type. A MainWindow gets the whole set, a DrawingBar or ExploreBar gets
        /// only Ctrl+A, and any other type gets nothing. Each binding reuses the Command of an
        /// existing ribbon element, so a key press runs whatever that element runs when clicked.
        /// Every call adds new KeyBinding objects and nothing removes earlier ones, so two calls
        /// for one window register each shortcut twice.
        /// </summary>
        public static void SetShotcut(object sender)
        {
            KeyBinding binding = null;
            // The comparison uses GetType equality rather than is, so only these exact classes
            // match.
            if (sender.GetType() == (typeof(MainWindow)))
            {
                MainWindow window = sender as MainWindow;

                binding = new KeyBinding();
                binding.Key = Key.F1;
                binding.Command = instance.btnHelp.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.F2;
                binding.Command = instance.btnAbout.Command;
                window.InputBindings.Add(binding);

                // Ctrl+0 goes to btnHold. Ctrl+1 to Ctrl+9 below pick tools in this order: arrow,
                // multiline, line, circle, polygon, rect, text, tagval and image.
                binding = new KeyBinding();
                binding.Key = Key.D0;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.btnHold.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D1;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.itemArrow.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D2;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.itemMultiline.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D3;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.itemLine.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D4;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.itemCircle.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D5;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.itemPolygon.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D6;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.itemRect.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D7;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.itemText.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D8;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.itemTagval.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D9;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.itemImage.Command;
                window.InputBindings.Add(binding);

                // With Shift added, the digits 1 to 4 reach the remaining tools: rounded
                // rectangle, arc, chord and fan. They don't clash with Ctrl+1 to Ctrl+4 because a
                // KeyBinding matches its modifiers exactly.
                binding = new KeyBinding();
                binding.Key = Key.D1;
                binding.Modifiers = (ModifierKeys.Control | ModifierKeys.Shift);
                binding.Command = instance.itemRndRect.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D2;
                binding.Modifiers = (ModifierKeys.Control | ModifierKeys.Shift);
                binding.Command = instance.itemArc.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D3;
                binding.Modifiers = (ModifierKeys.Control | ModifierKeys.Shift);
                binding.Command = instance.itemChord.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.D4;
                binding.Modifiers = (ModifierKeys.Control | ModifierKeys.Shift);
                binding.Command = instance.itemFan.Command;
                window.InputBindings.Add(binding);

                // F3 to F12 without modifiers go to security, tag registration, network, user,
                // alarm, SMS, project, server execute, and the Korean and English language items,
                // in that order. F1 and F2 are bound at the top.
                binding = new KeyBinding();
                binding.Key = Key.F3;
                binding.Command = instance.btnSecurity.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.F4;
                binding.Command = instance.btnTagRegistration.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.F5;
                binding.Command = instance.btnNetwork.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.F6;
                binding.Command = instance.btnUser.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.F7;
                binding.Command = instance.btnAlarm.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.F8;
                binding.Command = instance.btnSMS.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.F9;
                binding.Command = instance.btnProject.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.F10;
                binding.Command = instance.btnServerExecute.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.F11;
                binding.Command = instance.itemKorean.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.F12;
                binding.Command = instance.itemEnglish.Command;
                window.InputBindings.Add(binding);

                // Same key as the plain F3 binding above, but the Control modifier sends it to
                // btnTrend instead of btnSecurity.
                binding = new KeyBinding();
                binding.Key = Key.F3;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.btnTrend.Command;
                window.InputBindings.Add(binding);

                // Ctrl+A, C, X, V, Z and Y reach select-all, copy, cut, paste, undo and redo
                // through the ribbon buttons' commands.
                binding = new KeyBinding();
                binding.Key = Key.A;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.btnSelectAll.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.C;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.btnCopy.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.X;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.btnCut.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.V;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.btnPaste.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.Z;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.btnUndo.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.Y;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.btnRedo.Command;
                window.InputBindings.Add(binding);

                // Delete has no modifier and runs btnRemove's command.
                binding = new KeyBinding();
                binding.Key = Key.Delete;
                binding.Command = instance.btnRemove.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.N;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.menuNewPage.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.O;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.menuOpenPage.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.T;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.menuNewProject.Command;
                window.InputBindings.Add(binding);

                // Modifiers separate pairs that share a key. Ctrl+R opens a project while
                // Ctrl+Shift+R goes to the auto-run button. Ctrl+S saves while Ctrl+Shift+S saves
                // as. Ctrl+A selects all while Ctrl+Shift+A saves all.
                binding = new KeyBinding();
                binding.Key = Key.R;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.menuOpenProject.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.G;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.mnPageProperty.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.S;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.menuSave.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.R;
                binding.Modifiers = ModifierKeys.Control | ModifierKeys.Shift;
                binding.Command = instance.btnAutoRunWelrozaX.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.S;
                binding.Modifiers = ModifierKeys.Control | ModifierKeys.Shift;
                binding.Command = instance.menuSaveAs.Command;
                window.InputBindings.Add(binding);

                binding = new KeyBinding();
                binding.Key = Key.A;
                binding.Modifiers = ModifierKeys.Control | ModifierKeys.Shift;
                binding.Command = instance.menuSaveAll.Command;
                window.InputBindings.Add(binding);
                return;
            }
            else if (sender.GetType() == (typeof(DrawingBar)))
            {
                // A DrawingBar gets only Ctrl+A, bound on its toolList, so that list also maps the
                // key to the ribbon's select-all command.
                DrawingBar bar = sender as DrawingBar;

                binding = new KeyBinding();
                binding.Key = Key.A;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.btnSelectAll.Command;
                bar.toolList.InputBindings.Add(binding);
            }
            else if (sender.GetType() == (typeof(ExploreBar)))
            {
                // An ExploreBar likewise gets only Ctrl+A, bound on its pageList and pointing to
                // btnSelectAll's command.
                ExploreBar explorer = sender as ExploreBar;

                binding = new KeyBinding();
                binding.Key = Key.A;
                binding.Modifiers = ModifierKeys.Control;
                binding.Command = instance.btnSelectAll.Command;
                explorer.pageList.InputBindings.Add(binding);
            }
        }

        /// <summary>
        /// Collects the Name of each quickBar item placed on the quick access toolbar, whether only
        /// there (QAT) or there and on the ribbon as well (Both). The strings have the same form
        /// that SetQuickMenu compares against. The foreach treats every entry of quickBar.Items as
        /// a RibbonButton.
        /// </summary>
        public static ArrayList getQuickMenuList()
        {
            ArrayList list = new ArrayList();
            foreach (RibbonButton item in instance.quickBar.Items)
            {
                RibbonQATPlacement place = RibbonQuickAccessToolBar.GetPlacement(item);
                // Items whose placement is neither QAT nor Both are left out of the list.
                if (RibbonQATPlacement.QAT == place || RibbonQATPlacement.Both == place)
                    list.Add(item.Name.ToString());
            }

            return list;
        }

        /// <summary>
        /// Returns the ToolTip of each recent-file entry, in the order shown in lstRecentItems with
        /// the top entry first. RegistFileName stores the full file name there.
        /// </summary>
        public static ArrayList getRecentFileList()
        {
            ArrayList list = new ArrayList();
            foreach (RibbonHighlightingListItem item in instance.lstRecentItems.Items)
            {
                list.Add(item.ToolTip);
            }
            return list;
        }

        /// <summary>
        /// Puts the first quickBar item whose Name equals strMenu, ignoring case, onto the quick
        /// access toolbar. A name with no match changes nothing.
        /// </summary>
        public static void SetQuickMenu(string strMenu)
        {
            foreach (RibbonButton item in instance.quickBar.Items)
            {
                if (item.Name.ToString().ToUpper() == strMenu.ToUpper())
                {
                    // Placement is set to QAT, so an item that getQuickMenuList reported as Both
                    // comes back as QAT only. The break stops after the first match.
                    RibbonQuickAccessToolBar.SetPlacement(item, RibbonQATPlacement.QAT);
                    break;
                }
            }
        }

        /// <summary>
        /// Adds fileName to the recent-file list of the application menu. An older entry for the
        /// same name, compared without case, is removed first so each file appears once. Then the
        /// list is trimmed to make room, and the new entry goes to the front, or to the end when
        /// insertingRear is true.
        /// </summary>
        public static void RegistFileName(String fileName, bool insertingRear)
        {
            RibbonHighlightingListItem item = new RibbonHighlightingListItem();
            // Only the bare name is shown, after a leading " - ". For a file ending in main.pgl
            // the entry reads " - main.pgl", and the directory part survives only in the ToolTip.
            String title = string.Format(" - {0}", System.IO.Path.GetFileName(fileName));
            item.ToolTip = (object)fileName;
            item.Content = (object)title;
            // OpenPageMenu is static and reads the path from the clicked item's ToolTip, so the
            // same handler serves every entry.
            item.MouseUp += new MouseButtonEventHandler(OpenPageMenu);

            // ToolTips are cast to string and compared in upper case. The loop stops right after
            // removing a match, because changing Items while enumerating it would break the
            // foreach.
            foreach (RibbonHighlightingListItem target in instance.lstRecentItems.Items)
            {
                if (((string)target.ToolTip).ToUpper() == ((string)item.ToolTip).ToUpper())
                {
                    instance.lstRecentItems.Items.Remove(target);
                    break;
                }
            }

            // Trimming runs after the duplicate removal, so at the limit a re-registered file only
            // loses its own old entry. Example with a limit of 5: five entries plus a new file
            // gives a count of 5, index 4 is removed, and the insert brings the list back to 5. If
            // the file was already listed, the removal leaves 4 and nothing is trimmed. At most
            // one entry is removed per call.
            int count = instance.lstRecentItems.Items.Count;
            if (count >= NSCommon.Common.MaxFileListCount)
            {
                instance.lstRecentItems.Items.RemoveAt(count - 1);
            }

            // With insertingRear true, entries registered one after another keep the order they
            // were registered in. Otherwise each new entry goes above all the others.
            if (insertingRear)
                instance.lstRecentItems.Items.Add(item);
            else
                instance.lstRecentItems.Items.Insert(0, item);
        }

        /// <summary>
        /// Click handler for recent-file entries. The item's ToolTip, the full file name stored by
        /// RegistFileName, is passed to MainWindow.Open. A sender that isn't a
        /// RibbonHighlightingListItem is ignored.
        /// </summary>
        private static void OpenPageMenu(object sender, MouseButtonEventArgs e)
        {
            RibbonHighlightingListItem target = sender as RibbonHighlightingListItem;
            if (target != null)
                MainWindow.Open((string)target.ToolTip);
        }

        /// <summary>
        /// Re-reads every ribbon caption from ResourceClass.rcManager by fixed keys, so one call
        /// relabels the whole ribbon after the culture changes. Tabs get Label, the two colour
        /// labels get Content and drop-down items get Header. Groups, buttons and application-menu
        /// entries keep their captions in the LabelTitle of their RibbonCommand. GROUP_OBJECT
        /// titles both object groups. The auto-run title is a format string that gets
        /// NSCommon.Common.getProgramName as its first argument.
        /// </summary>
        public static void UpdateUI()
        {
            instance.EditTab.Label = ResourceClass.rcManager.GetString("TAB_EDIT");
            instance.ViewTab.Label = ResourceClass.rcManager.GetString("TAB_VIEW");
            instance.AlignTab.Label = ResourceClass.rcManager.GetString("TAB_ALIGN");
            instance.ToolTab.Label = ResourceClass.rcManager.GetString("TAB_TOOL");
            instance.HelpTab.Label = ResourceClass.rcManager.GetString("TAB_HELP");

            (instance.ActionGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("GROUP_ACTION");
            (instance.EditObjectGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("GROUP_OBJECT");
            (instance.SelectGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("GROUP_SELECT");
            (instance.TextGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("GROUP_TEXT");
            (instance.ColorGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("GROUP_COLOR");
            (instance.ShowGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("GROUP_SHOW");
            (instance.AlignObjectGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("GROUP_OBJECT");
            (instance.ExecuteGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("GROUP_EXECUTE");
            (instance.ConfigurationGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("GROUP_CONFIGURATION");
            (instance.PageConfigurationGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_PROPERTY");
            (instance.AboutGroup.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("GROUP_ABOUT");

            (instance.btnUndo.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_UNDO");
            (instance.btnRedo.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_REDO");
            (instance.btnPaste.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_PASTE");
            (instance.btnCut.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_CUT");
            (instance.btnCopy.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_COPY");
            (instance.btnRemove.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_DELETE");
            (instance.btnObject.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_OBJECT");
            (instance.btnHold.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_HOLD");
            (instance.btnSelectAll.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_SELECT_ALL");

            (instance.btnObjectAlign.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_OBJECT_ALIGN");
            (instance.btnObjectVAlign.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_OBJECT_VALIGN");
            (instance.btnTextStyle.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_TEXT_STYLE");
            (instance.btnTextAlign.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_TEXT_ALIGN");
            (instance.btnTextVAlign.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_TEXT_VALIGN");
            (instance.txtTextSize.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_TEXT_SIZE");

            (instance.chkStatus.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_SHOW_STATUS");
            (instance.chkExplore.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_SHOW_EXPLORE");
            (instance.chkDrawing.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_SHOW_DRAWING");
            (instance.btnLanguage.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_LANGUAGE");

            (instance.btnServerExecute.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_EXECUTE");
            (instance.btnAutoRunWelrozaX.Command as RibbonCommand).LabelTitle = string.Format(ResourceClass.rcManager.GetString("LABEL_AUTO_RUN_CIMONX"), NSCommon.Common.getProgramName());
            (instance.btnProject.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_PROJECT");
            (instance.btnTagRegistration.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_TAG_REGISTRATION");
            (instance.btnNetwork.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_NETWORK");
            (instance.btnUser.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_USER");
            (instance.btnSecurity.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_SECURITY");
            (instance.btnAlarm.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_ALARM");
            (instance.btnTrend.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_TREND");
            (instance.btnSMS.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_SMS");

            (instance.btnPageConfiguration.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_PAGE_PROPERTY");
            (instance.btnHelp.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_HELP");
            (instance.btnAbout.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("LABEL_ABOUT");
            // lblPenColor and lblBackColor take the string as Content directly, not through a
            // RibbonCommand.
            instance.lblPenColor.Content = ResourceClass.rcManager.GetString("LABEL_PEN_COLOR");
            instance.lblBackColor.Content = ResourceClass.rcManager.GetString("LABEL_BACK_COLOR");

            (instance.menuNewPage.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("MENU_NEW_PAGE");
            (instance.menuOpenPage.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("MENU_OPEN_PAGE");
            (instance.menuNewProject.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("MENU_NEW_PROJECT");
            (instance.menuOpenProject.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("MENU_OPEN_PROJECT");
            (instance.menuSave.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("MENU_SAVE");
            (instance.menuSaveAs.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("MENU_SAVE_AS");
            (instance.menuSaveAll.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("MENU_SAVE_ALL");
            (instance.menuExit.Command as RibbonCommand).LabelTitle = ResourceClass.rcManager.GetString("MENU_EXIT");

            // Captions for the thirteen tool entries, the same items that SetShotcut binds to
            // Ctrl+digit and Ctrl+Shift+digit.
            instance.itemArrow.Header = ResourceClass.rcManager.GetString("ITEM_ARROW");
            instance.itemMultiline.Header = ResourceClass.rcManager.GetString("ITEM_MULTILINE");
            instance.itemLine.Header = ResourceClass.rcManager.GetString("ITEM_LINE");
            instance.itemCircle.Header = ResourceClass.rcManager.GetString("ITEM_CIRCLE");
            instance.itemArc.Header = ResourceClass.rcManager.GetString("ITEM_ARC");
            instance.itemChord.Header = ResourceClass.rcManager.GetString("ITEM_CHORD");
            instance.itemFan.Header = ResourceClass.rcManager.GetString("ITEM_FAN");
            instance.itemPolygon.Header = ResourceClass.rcManager.GetString("ITEM_POLYGON");
            instance.itemRect.Header = ResourceClass.rcManager.GetString("ITEM_RECT");
            instance.itemRndRect.Header = ResourceClass.rcManager.GetString("ITEM_RNDRECT");
            instance.itemText.Header = ResourceClass.rcManager.GetString("ITEM_TEXT");
            instance.itemTagval.Header = ResourceClass.rcManager.GetString("ITEM_TAGVAL");
            instance.itemImage.Header = ResourceClass.rcManager.GetString("ITEM_IMAGE");

            // The object alignment items reuse the ITEM_FONT_LEFT, RIGHT, TOP and BOTTOM strings
            // of the text alignment items, so both menus show the same words.
            instance.itemObjectLeft.Header = ResourceClass.rcManager.GetString("ITEM_FONT_LEFT");
            instance.itemObjectRight.Header = ResourceClass.rcManager.GetString("ITEM_FONT_RIGHT");
            instance.itemObjectTop.Header = ResourceClass.rcManager.GetString("ITEM_FONT_TOP");
            instance.itemObjectBottom.Header = ResourceClass.rcManager.GetString("ITEM_FONT_BOTTOM");

            instance.itemNormal.Header = ResourceClass.rcManager.GetString("ITEM_FONT_NORMAL");
            instance.itemBold.Header = ResourceClass.rcManager.GetString("ITEM_FONT_BOLD");
            instance.itemItalic.Header = ResourceClass.rcManager.GetString("ITEM_FONT_ITALIC");
            instance.itemUnderline.Header = ResourceClass.rcManager.GetString("ITEM_FONT_UNDERLINE");

            instance.itemLeft.Header = ResourceClass.rcManager.GetString("ITEM_FONT_LEFT");
            instance.itemCenter.Header = ResourceClass.rcManager.GetString("ITEM_FONT_CENTER");
            instance.itemRight.Header = ResourceClass.rcManager.GetString("ITEM_FONT_RIGHT");
            instance.itemTop.Header = ResourceClass.rcManager.GetString("ITEM_FONT_TOP");
            instance.itemMiddle.Header = ResourceClass.rcManager.GetString("ITEM_FONT_MIDDLE");
            instance.itemBottom.Header = ResourceClass.rcManager.GetString("ITEM_FONT_BOTTOM");

            instance.itemKorean.Header = ResourceClass.rcManager.GetString("ITEM_KOREAN");
            instance.itemEnglish.Header = ResourceClass.rcManager.GetString("ITEM_ENGLISH");
        }

        /// <summary>
        /// Makes the given window the CommandTarget of the application-menu commands: new and open
        /// page, new and open project, save, save as, save all and exit.
        /// </summary>
        public static void SetActive(object sender)
        {
            // The as conversion gives null for anything other than a MainWindow, and every target
            // is then set to null.
            MainWindow win = sender as MainWindow;
            instance.menuNewPage.CommandTarget = win;
            instance.menuOpenPage.CommandTarget = win;
            instance.menuNewProject.CommandTarget = win;
            instance.menuOpenProject.CommandTarget = win;
            instance.menuSave.CommandTarget = win;
            instance.menuSaveAs.CommandTarget = win;
            instance.menuSaveAll.CommandTarget = win;
            instance.menuExit.CommandTarget = win;
        }

        /// <summary>
        /// Writes the check box first and then the flag. No other code in this class assigns the
        /// flag, so the next press of the auto-run command asks for the opposite of whatever was
        /// passed here.
        /// </summary>
        public static void AutoRunWelrozaX(bool isVal)
        {
            instance.btnAutoRunWelrozaX.IsChecked = isVal;
            isAutoRunWelrozaX = isVal;
        }

        /// <summary>
        /// Switches MainWindow to the Korean or English culture and then shows korean.png or
        /// english.png on btnLanguage as both the small and large image. It does not call UpdateUI
        /// itself.
        /// </summary>
        public static void ChangeLanguage(bool isKorean)
        {
            Uri uri = null;
            if (isKorean)
            {
                MainWindow.ChangeLang(MainWindow.koreanCulture);
                uri = new Uri("/MobileDesigner;component/Resources/korean.png", UriKind.Relative);
            }
            else
            {
                MainWindow.ChangeLang(MainWindow.englishCulture);
                uri = new Uri("/MobileDesigner;component/Resources/english.png", UriKind.Relative);
            }
            BitmapImage image = new BitmapImage(uri);
            (instance.btnLanguage.Command as RibbonCommand).SmallImageSource = image;
            (instance.btnLanguage.Command as RibbonCommand).LargeImageSource = image;
        }

        /// <summary>
        /// Shows the icon for fontStyle on btnTextStyle, as both small and large image. It changes
        /// only the picture.
        /// </summary>
        public static void ChangeFontStyle(FONTSTYLE fontStyle)
        {
            Uri uri = null;
            switch (fontStyle)
            {
                case FONTSTYLE.Bold:
                    uri = new Uri("/MobileDesigner;component/Resources/font_strong.png", UriKind.Relative);
                    break;
                case FONTSTYLE.Italic:
                    uri = new Uri("/MobileDesigner;component/Resources/font_italic.png", UriKind.Relative);
                    break;
                case FONTSTYLE.Under:
                    uri = new Uri("/MobileDesigner;component/Resources/font_underline.png", UriKind.Relative);
                    break;
                // FONTSTYLE.None, which the Normal item sends, and any other value not listed
                // above get the normal-font icon.
                default:
                    uri = new Uri("/MobileDesigner;component/Resources/font_normal.png", UriKind.Relative);
                    break;
            }
            BitmapImage image = new BitmapImage(uri);
            (instance.btnTextStyle.Command as RibbonCommand).SmallImageSource = image;
            (instance.btnTextStyle.Command as RibbonCommand).LargeImageSource = image;
        }

        /// <summary>
        /// Shows the text alignment icon on btnTextAlign. CENTER and RIGHT have their own icons,
        /// while LEFT and any other value fall to the left-aligned icon.
        /// </summary>
        public static void ChangeFontAlignment(ALIGNMENT fontAlignment)
        {
            Uri uri = null;
            switch (fontAlignment)
            {
                case ALIGNMENT.CENTER:
                    uri = new Uri("/MobileDesigner;component/Resources/font_center.png", UriKind.Relative);
                    break;
                case ALIGNMENT.RIGHT:
                    uri = new Uri("/MobileDesigner;component/Resources/font_right.png", UriKind.Relative);
                    break;
                default:
                    uri = new Uri("/MobileDesigner;component/Resources/font_left.png", UriKind.Relative);
                    break;
            }
            BitmapImage image = new BitmapImage(uri);
            (instance.btnTextAlign.Command as RibbonCommand).SmallImageSource = image;
            (instance.btnTextAlign.Command as RibbonCommand).LargeImageSource = image;
        }

        /// <summary>
        /// Shows the vertical text alignment icon on btnTextVAlign. MIDDLE and BOTTOM have their
        /// own icons, while TOP and any other value show the top icon.
        /// </summary>
        public static void ChangeFontVAlignment(VALIGNMENT fontVAlignment)
        {
            Uri uri = null;
            switch (fontVAlignment)
            {
                case VALIGNMENT.MIDDLE:
                    uri = new Uri("/MobileDesigner;component/Resources/font_middle.png", UriKind.Relative);
                    break;
                case VALIGNMENT.BOTTOM:
                    uri = new Uri("/MobileDesigner;component/Resources/font_bottom.png", UriKind.Relative);
                    break;
                default:
                    uri = new Uri("/MobileDesigner;component/Resources/font_top.png", UriKind.Relative);
                    break;
            }
            BitmapImage image = new BitmapImage(uri);
            (instance.btnTextVAlign.Command as RibbonCommand).SmallImageSource = image;
            (instance.btnTextVAlign.Command as RibbonCommand).LargeImageSource = image;
        }

        /// <summary>
        /// Enables or disables the horizontal and vertical object alignment drop-downs together.
        /// </summary>
        public static void ObjectAlignEnable(bool isEnable)
        {
            instance.btnObjectAlign.IsEnabled = isEnable;
            instance.btnObjectVAlign.IsEnabled = isEnable;
        }

        /// <summary>
        /// Enables or disables the text style, text alignment, vertical alignment and text size
        /// controls as one group. It also swaps the size control's icon between its normal and
        /// disabled image.
        /// </summary>
        public static void FontEnable(bool isEnable)
        {
            instance.btnTextStyle.IsEnabled = isEnable;
            instance.btnTextAlign.IsEnabled = isEnable;
            instance.btnTextVAlign.IsEnabled = isEnable;
            instance.txtTextSize.IsEnabled = isEnable;

            Uri uri = null;
            if (isEnable)
            {
                uri = new Uri("/MobileDesigner;component/Resources/font_size.png", UriKind.Relative);
            }
            else
            {
                uri = new Uri("/MobileDesigner;component/Resources/font_size_disable.png", UriKind.Relative);
            }
            // Only SmallImageSource changes here, while the other icon methods in this class set
            // both sizes.
            BitmapImage image = new BitmapImage(uri);
            (instance.txtTextSize.Command as RibbonCommand).SmallImageSource = image;
        }

        /// <summary>
        /// Builds the title shown on menuBar from a page path. A null, empty or blank path gives
        /// just the MAIN_TITLE string and the program version. A page whose directory equals the
        /// folder joined from rootProjectPath and projectName shows only its name. Any other path
        /// is shown in full. Example: root D:\Work\ and project Plant give D:\Work\Plant, and
        /// strTitle D:\Work\Plant\main.xml has that directory, so the title starts "main.pgl - ".
        /// </summary>
        public static void SetTitle(String strTitle)
        {
            String strRealTitle = "";
            // Trim means a path made only of spaces counts as no path and takes the plain title
            // branch.
            if (strTitle != null && strTitle.Trim().Length > 0)
            {
                // Both moduleCommand results are cast straight to string and only used to build
                // the folder that the page directory is compared with.
                NSSharedEdit.ModuleProject mp = NSSharedEdit.ModuleProject.getInstance();
                string rootProjectPath = (string)mp.moduleCommand(0, null);
                string projectName = (string)mp.moduleCommand(1, null);
                // The root path and the project name joined form the folder that pages are
                // compared against.
                string str = string.Format(@"{0}{1}", rootProjectPath, projectName);

                // GetDirectoryName returns the folder without a trailing separator, for example
                // D:\Work\Plant for D:\Work\Plant\main.xml.
                string path = System.IO.Path.GetDirectoryName(strTitle);
                string fileName = System.IO.Path.GetFileNameWithoutExtension(strTitle);
                // The extension is replaced rather than checked, so main.xml is shown as main.pgl.
                fileName = fileName + ".pgl";

                // The folders must match exactly apart from case. So rootProjectPath has to end
                // with a separator for any page to match, and pages in subfolders of the project
                // folder fall to the full-path branch.
                if (path.ToUpper() == str.ToUpper())
                {
                    strRealTitle = string.Format("{0} - {1} {2}", fileName, ResourceClass.rcManager.GetString("MAIN_TITLE"), NSCommon.Common.getProgramVersion());
                }
                else
                {
                    strRealTitle = string.Format("{0} - {1} {2}", strTitle, ResourceClass.rcManager.GetString("MAIN_TITLE"), NSCommon.Common.getProgramVersion());
                }
            }
            else
            {
                // No page: the title is only the localized main title and the version.
                strRealTitle = string.Format("{0} {1}", ResourceClass.rcManager.GetString("MAIN_TITLE"), NSCommon.Common.getProgramVersion());
            }
            instance.menuBar.Title = strRealTitle;
        }

        /// <summary>
        /// Loads the XAML, records this object as the shared instance and adds the colour buttons.
        /// Constructing another RibbonBar replaces instance and both colour buttons, and from then
        /// on the static members act on the newest one.
        /// </summary>
        public RibbonBar()
        {
            InitializeComponent();
            // instance has to be set before AddRibbonDrawingButton runs, because that method
            // reaches the colour groups through the static field rather than this.
            instance = this;
            AddRibbonDrawingButton();
        }

        /// <summary>
        /// Creates the pen and background colour buttons in code and adds them to PenColorGroup and
        /// BackColorGroup. The static fields keep the references that GetPenColor and GetBackColor
        /// read.
        /// </summary>
        private void AddRibbonDrawingButton()
        {
            RibbonControlGroup group = instance.PenColorGroup;
            penColorBtn = new RibbonColorButton(COLOR_MODE.PEN);
            group.Controls.Add(penColorBtn);

            group = instance.BackColorGroup;
            backColorBtn = new RibbonColorButton(COLOR_MODE.BACK);
            group.Controls.Add(backColorBtn);
        }

        #region Command_CanExcute Methods
        /// <summary>
        /// Every CanExecute handler in this region sets CanExecute to true without checking any
        /// state, so none of them disables its command. Controls are switched off directly through
        /// IsEnabled instead, as ObjectAlignEnable and FontEnable do.
        /// </summary>
        private void CloseCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void SaveCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void SaveAsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void SaveAllCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void NewProjectCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OpenProjectCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void NewPageCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OpenPageCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void UndoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void RedoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CopyCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void CutCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void PasteCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void RemoveCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureArrowCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureMultilineCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureLineCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureCircleCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureArcCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureChordCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureFanCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigurePolygonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureRectCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureRndRectCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureTextCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureTagvalCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void FigureImageCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ObjectAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ObjectLeftAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ObjectRightAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ObjectVAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ObjectTopVAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ObjectBottomVAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextStyleDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextNormalStyleDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextBoldStyleDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextItalicStyleDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextUnderlineStyleDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextLeftAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextCenterAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextRightAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextVAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextTopVAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextMiddleVAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TextBottomVAlignDropDownButtonCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ShowStatusCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ShowExploreCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ShowDrawingCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void LanguageCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void LanguageKorCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void LanguageEngCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void StartServerCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ProjectConfigurationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TagRegistrationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void NetworkConfigurationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void UserConfigurationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void SecurityConfigurationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void AlarmConfigurationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void TrendConfigurationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void SMSConfigurationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void HelpCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void ShowLogoCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void PageConfigurationCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion

        #region Command_Executed Methods
        /// <summary>
        /// Each Executed handler in this region forwards to a static MainWindow method or to a
        /// static member of this class. Only the tool handlers use an argument, and they pass
        /// sender on.
        /// </summary>
        private void CloseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.Exit();
        }
        
        private void SaveCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.Save();
        }

        private void SaveAsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.SaveAs();
        }

        private void SaveAllCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // notiSaved is called before MainWindow.SaveAll, so it has already run whatever
            // SaveAll then does.
            NSSharedEdit.SharedEdit.notiSaved();
            MainWindow.SaveAll();
        }

        private void NewProjectCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.NewProject();
        }

        private void OpenProjectCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.OpenProject(null);
        }

        private void NewPageCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // NewView may return null, and then nothing is painted. Otherwise the new page is
            // painted at once.
            PageView pView = MainWindow.NewView();
            if (pView != null) pView.Paint();
        }

        private void OpenPageCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Open gets null here, while OpenPageMenu passes a concrete path from a recent-file
            // entry to the same method.
            MainWindow.Open(null);
        } 

        private void CopyCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.Copy();
        }

        private void CutCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Cut gets true here, and RemoveCommand_Executed below calls the same method with
            // false.
            MainWindow.Cut(true);
        }

        private void UndoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.Undo();
        }

        private void RedoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.Redo();
        }

        private void PasteCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.Paste();
        }

        private void RemoveCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.Cut(false);
        }

        private void FigureCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            
        }

        private void FigureArrowCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Tool handlers pass their sender on to SetCurrentTool, which compares its type with
            // DrawingBar to decide whether DrawingBar must be notified. The Multiline item maps to
            // FIGURE.FREELINE, Circle to OVAL and Polygon to POLYLINE.
            SetCurrentTool(FIGURE.ARROW, sender);
        }

        private void FigureMultilineCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.FREELINE, sender);
        }

        private void FigureLineCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.LINE, sender);
        }

        private void FigureCircleCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.OVAL, sender);
        }

        private void FigureArcCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.ARC, sender);
        }

        private void FigureChordCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.CHORD, sender);
        }

        private void FigureFanCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.FAN, sender);
        }

        private void FigurePolygonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.POLYLINE, sender);
        }

        private void FigureRectCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.RECT, sender);
        }

        private void FigureRndRectCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.RNDRECT, sender);
        }

        private void FigureTextCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.TEXT, sender);
        }

        private void FigureTagvalCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.TAGVAL, sender);
        }

        private void FigureImageCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            SetCurrentTool(FIGURE.IMAGE, sender);
        }

        private void FigureHoldCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Toggles hold through the Hold setter, so btnHold is updated together with the flag.
            if (isHoldingSelecting)
                Hold = false;
            else
                Hold = true;
        }

        private void SelectAllCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Toggles select-all through the AllSelect setter. With no current view the setter
            // does nothing, so the flag stays as it was and the next press asks for the same value
            // again.
            if (isAllSelecting)
                AllSelect = false;
            else
                AllSelect = true;
        }

        private void ObjectAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            
        }

        private void ObjectLeftAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Each object alignment item passes a fixed ALIGNMENT or VALIGNMENT value to
            // MainWindow. Only left and right, and top and bottom, have handlers here.
            MainWindow.ChangeObjectAlignment(ALIGNMENT.LEFT);
        }

        private void ObjectRightAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeObjectAlignment(ALIGNMENT.RIGHT);
        }

        private void ObjectVAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            
        }

        private void ObjectTopVAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeObjectVAlignment(VALIGNMENT.TOP);
        }

        private void ObjectBottomVAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeObjectVAlignment(VALIGNMENT.BOTTOM);
        }

        private void TextStyleDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            
        }

        private void TextNormalStyleDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The Normal item sends FONTSTYLE.None, which ChangeFontStyle in this class shows with
            // the normal-font icon.
            MainWindow.ChangeFontStyle(FONTSTYLE.None);
        }

        private void TextBoldStyleDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeFontStyle(FONTSTYLE.Bold);
        }

        private void TextItalicStyleDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeFontStyle(FONTSTYLE.Italic);
        }

        private void TextUnderlineStyleDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeFontStyle(FONTSTYLE.Under);
        }

        private void TextAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            
        }

        private void TextLeftAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeFontAlignment(ALIGNMENT.LEFT);
        }

        private void TextCenterAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeFontAlignment(ALIGNMENT.CENTER);
        }

        private void TextRightAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeFontAlignment(ALIGNMENT.RIGHT);
        }

        private void TextVAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            
        }

        private void TextTopVAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeFontVAlignment(VALIGNMENT.TOP);
        }

        private void TextMiddleVAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeFontVAlignment(VALIGNMENT.MIDDLE);
        }

        private void TextBottomVAlignDropDownButtonCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ChangeFontVAlignment(VALIGNMENT.BOTTOM);
        }

        private void TextSizeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Applies the size typed in txtTextSize. A positive integer goes to
            // MainWindow.ChangeTextSize, and text that doesn't parse or a value of zero or less
            // sends nTextSize instead. Example with the starting value: "14" sends 14, and "0" or
            // "abc" sends 11.
            String strText = instance.txtTextSize.Text;
            int nSize = 0;

            // The parsed size is only passed on and never stored in nTextSize, so the fallback
            // stays whatever the TextSize setter last wrote.
            if (Int32.TryParse(strText, out nSize) && nSize > 0)
                MainWindow.ChangeTextSize(nSize);
            else
                MainWindow.ChangeTextSize(nTextSize);
        }

        private void ShowStatusCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The check box's current state is passed as the show flag, and the explore and
            // drawing handlers below do the same with their own check boxes.
            bool bShow = (bool)instance.chkStatus.IsChecked;
            MainWindow.ShowStatusBar(bShow);
        }

        private void ShowExploreCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bool bShow = (bool)instance.chkExplore.IsChecked;
            MainWindow.ShowExploreBar(bShow);
        }

        private void ShowDrawingCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            bool bShow = (bool)instance.chkDrawing.IsChecked;
            MainWindow.ShowDrawingBar(bShow);
        }

        private void LanguageCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            
        }

        private void PageConfigurationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.ShowPageConfigurationForm();
        }

        private void LanguageKorCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The Korean and English items call ChangeLanguage with true and false. SetShotcut
            // binds F11 and F12 to these items' commands.
            ChangeLanguage(true);
        }

        private void LanguageEngCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ChangeLanguage(false);
        }

        private void StartServerCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // F10 is bound in SetShotcut to btnServerExecute's command.
            MainWindow.ServerExecute();
        }

        /// <summary>
        /// Requests the opposite of the current auto-run state. The flag itself changes only
        /// through AutoRunWelrozaX.
        /// </summary>
        private void AutoRunWelrozaXCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.SetAutoRunWelrozaX(!isAutoRunWelrozaX);
        }

        private void ProjectConfigurationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Each configuration handler passes null as the argument of its MainWindow method.
            MainWindow.ProjectConfiguration(null);
        }

        private void TagRegistrationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.TagRegistration(null);
        }

        private void NetworkConfigurationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.NetworkConfiguration(null);
        }

        private void UserConfigurationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.UserConfiguration(null);
        }

        private void SecurityConfigurationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.SecurityConfiguration(null);
        }

        private void AlarmConfigurationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.AlarmConfiguration(null);
        }

        private void TrendConfigurationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.TrendConfiguration(null);
        }

        private void SMSConfigurationCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
             MainWindow.SMSConfiguration(null);  
        }

        private void HelpCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.OpenHelp();
        }

        private void ShowLogoCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            MainWindow.OpenAbout();
        }
        #endregion

        /// <summary>
        /// Applies the text size box's contents by the same rule as TextSizeCommand_Executed: a
        /// positive integer is sent as is, and anything else sends nTextSize.
        /// </summary>
        private void txtTextSize_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The box is reached through sender cast to RibbonTextBox, not through
            // instance.txtTextSize as in TextSizeCommand_Executed.
            String strText = (sender as RibbonTextBox).Text;
            int nSize = 0;

            if (Int32.TryParse(strText, out nSize) && nSize > 0)
                MainWindow.ChangeTextSize(nSize);
            else
                MainWindow.ChangeTextSize(nTextSize);
        }
    }
}
