/*
 * Drives a side panel with two tabs: a list of the project's page files and a search/replace form.
 * The constructor stores the control in a static field so that the static UpdateUI and Reload can
 * reach it from elsewhere. Reload fills the page list from PageViewManager, and UpdateUI reapplies
 * localized strings from ResourceClass.rcManager. Double-clicking a page opens it through
 * MainWindow, and a right-click menu deletes the selected page file and reloads the list. A search
 * saves all pages, collects page and optional configuration results into lstResult, and
 * double-clicking a result sends it to the editor chosen by its module code.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MobileDesigner;
using System.Collections.Generic;
using NSSharedEdit;

namespace MobileDesigner
{
	/// <summary>
	/// ExploreBar.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class ExploreBar : UserControl
	{
        /// <summary>
        /// Set by the constructor to the most recently created control. Every static member and
        /// handler here reaches the panel's controls through it, so UpdateUI and Reload need a
        /// constructed ExploreBar first.
        /// </summary>
        private static ExploreBar instance = null;
 
        /// <summary>
        /// Relabels every visible text from the resource manager. The action button's caption
        /// follows whichever radio button is checked, the same rule SearchOrReplaceChecked applies.
        /// </summary>
        public static void UpdateUI()
        {
            instance.tabItemPages.Header = ResourceClass.rcManager.GetString("TAB_PAGES");
            instance.tabItemSearch.Header = ResourceClass.rcManager.GetString("TAB_SEARCH");

            instance.rbSearch.Content = ResourceClass.rcManager.GetString("LABEL_SEARCH");
            instance.rbReplace.Content = ResourceClass.rcManager.GetString("LABEL_REPLACE");
            if (instance.rbReplace.IsChecked.Value)
            {
                instance.btnSearch.Content = ResourceClass.rcManager.GetString("LABEL_REPLACE");
            }
            else
            {
                instance.btnSearch.Content = ResourceClass.rcManager.GetString("LABEL_SEARCH");
            }
            instance.lblFindStr.Text = ResourceClass.rcManager.GetString("LABEL_FIND_STR");
            instance.lblChangeStr.Text = ResourceClass.rcManager.GetString("LABEL_REPLACE_STR");
            instance.grpOpt.Header = ResourceClass.rcManager.GetString("LABEL_SEARCH_OPTION");
            // The combo items are addressed by position: 0 is no page search, 1 is the current
            // page, 2 is all pages. These are the same indexes the search switch and
            // UserControl_Loaded use.
            ComboBoxItem opt1 = (ComboBoxItem)instance.cbOption.Items.GetItemAt(0);
            opt1.Content = ResourceClass.rcManager.GetString("ITEM_NONE_SEARCH");
            ComboBoxItem opt2 = (ComboBoxItem)instance.cbOption.Items.GetItemAt(1);
            opt2.Content = ResourceClass.rcManager.GetString("ITEM_CURRENT_PAGE");
            ComboBoxItem opt3 = (ComboBoxItem)instance.cbOption.Items.GetItemAt(2);
            opt3.Content = ResourceClass.rcManager.GetString("ITEM_ALL_PAGE");
            instance.chkMatchCase.Content = ResourceClass.rcManager.GetString("LABEL_MATCH_CASE");
            instance.chkIncludeConfig.Content = ResourceClass.rcManager.GetString("LABEL_INC_CONFIG");
            // A single string entry in the results is treated as the no-result placeholder,
            // because real results are SEARCH_AND_REPLACE_RESULT values. It is swapped for the
            // message in the current language, and real result lists are left untouched.
            if (instance.lstResult.Items.Count == 1)
            {
                string obj = instance.lstResult.Items[0] as string;
                if (obj != null)
                {
                    instance.lstResult.Items.Clear();
                    instance.lstResult.Items.Add(ResourceClass.rcManager.GetString("MSG_NO_RESULT"));
                }
            }
        }

        /// <summary>
        /// Rebinds the page list to a fresh collection from the project, so added or deleted files
        /// show up. A search over all pages later reads this same ItemsSource back as an ArrayList.
        /// </summary>
        public static void Reload()
        {
            PageViewManager mgrPageView = PageViewManager.GetInstance;
            instance.pageList.ItemsSource = mgrPageView.GetPageFilesInProject();
        }

        public ExploreBar()
		{
			this.InitializeComponent();
            instance = this;
		}

        /// <summary>
        /// Opens the double-clicked page, but only when both the project root path and the project
        /// name are non-empty.
        /// </summary>
        private void pageList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ModuleProject mp = ModuleProject.getInstance();
            String projPath = (String)mp.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            String projName = (String)mp.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            if (projPath != null && projPath.Length > 0 && projName != null && projName.Length > 0)
            {
                string strFileName = (string)(pageList.SelectedItem);
                if (strFileName == null)
                    return;
                // Strips the " * " marker so the name matches the file on disk. A double-click can
                // land on the list without selecting an item, and then nothing is opened.
                strFileName = strFileName.Replace(" * ", "");
                // The root path and the project name are joined with no separator, so the root is
                // expected to end in one. For example, root D:\Work\, name Demo and page Main give
                // D:\Work\Demo\Main.pgl.
                string filePath = string.Format("{0}{1}\\{2}.pgl", projPath, projName, strFileName);
                MainWindow.Open(filePath);
            }
        }

        /// <summary>
        /// The position is taken relative to pageList so that ShowPopupMenu can convert it to
        /// screen coordinates. The menu appears only when a page is selected.
        /// </summary>
        private void UserControl_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point p = e.GetPosition(pageList);
            int x = (int)p.X;
            int y = (int)p.Y;
            string strFileName = (string)(pageList.SelectedItem);
            if (strFileName != null)
            {
                ShowPopupMenu(x, y, strFileName);
            }
        }

        /// <summary>
        /// Starts in search mode with the all-pages scope (combo index 2).
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            RibbonBar.SetShotcut(this);
            instance.rbSearch.IsChecked = true;
            instance.cbOption.SelectedIndex = 2;
        }

        private void ShowPopupMenu(int x, int y, string strFileName)
        {
            // A new menu with one delete entry is built on each right-click and placed from the
            // click's screen position, with a 10-pixel offset on each axis.
            System.Windows.Point p = pageList.PointToScreen(new System.Windows.Point(x, y));
            ContextMenu contextMenu = new ContextMenu();
            contextMenu.PlacementRectangle = new System.Windows.Rect(p, new System.Windows.Size(100, 100));
            contextMenu.Placement = PlacementMode.RelativePoint;
            contextMenu.HorizontalOffset = 10;
            contextMenu.VerticalOffset = 10;
            MenuItem mi1 = new MenuItem();
            mi1.Header = ResourceClass.rcManager.GetString("MENU_FILE_DELETE");
            mi1.Click += PageDeleteMenu;
            contextMenu.Items.Add(mi1);

            contextMenu.IsOpen = true;
        }

        /// <summary>
        /// Deletes the selected page's .pgl file, using the same path rule as the double-click
        /// handler, then reloads the list so that the page disappears.
        /// </summary>
        public void PageDeleteMenu(object sender, EventArgs e)
        {
            ModuleProject mp = ModuleProject.getInstance();
            String projPath = (String)mp.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            String projName = (String)mp.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            if (projPath != null && projPath.Length > 0 && projName != null && projName.Length > 0)
            {
                string strFileName = (string)(pageList.SelectedItem);
                if (strFileName != null)
                    strFileName = strFileName.Replace(" * ", "");
                string filePath = string.Format("{0}{1}\\{2}.pgl", projPath, projName, strFileName);

                File.Delete(filePath);
                Reload();
            }
        }
        /// <summary>
        /// Shared Checked handler for both radio buttons. In replace mode the replacement box is
        /// white and editable; in search mode it is grey and read-only. The button caption follows
        /// the mode.
        /// </summary>
        private void SearchOrReplaceChecked(object sender, RoutedEventArgs e)
        {
            if (sender == null)
                return;
            if (instance.rbReplace.IsChecked.Value)
            {
                instance.txtChangeStr.Background = new SolidColorBrush(Colors.White);
                instance.txtChangeStr.IsReadOnly = false;
                instance.btnSearch.Content = ResourceClass.rcManager.GetString("LABEL_REPLACE");
            }
            else
            {
                instance.txtChangeStr.Background = new SolidColorBrush(Colors.LightGray);
                instance.txtChangeStr.IsReadOnly = true;
                instance.btnSearch.Content = ResourceClass.rcManager.GetString("LABEL_SEARCH");
            }
        }

        /// <summary>
        /// Runs a search or a replace over the chosen scope. Replace mode is carried only by a
        /// non-null change string, which also selects the operation code.
        /// </summary>
        private void SearchOrReplaceButton_Clicked(object sender, RoutedEventArgs e)
        {
            ModuleProject mp = ModuleProject.getInstance();
            String projPath = (String)mp.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            String projName = (String)mp.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            if (projPath == null || projPath.Length <= 0 || projName == null || projName.Length <= 0)
                return;

            string findstr = instance.txtFindStr.Text;
            string changestr = instance.rbReplace.IsChecked.Value ? instance.txtChangeStr.Text : null;
            // Nothing runs unless the user confirms with OK.
            if (MessageBox.Show(ResourceClass.rcManager.GetString("MSG_WARNING_REPLACE"), "Search/Replace", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                return;

            PageViewManager mgrPage = PageViewManager.GetInstance;
            mgrPage.SaveAllPages();

            ArrayList arrResult = new ArrayList();
            SEARCH_AND_REPLACE_INFO infoStruct = new SEARCH_AND_REPLACE_INFO();
            infoStruct.Operation = changestr == null ? (int)SEARCH_AND_REPLACE_OPERATION.Search : (int)SEARCH_AND_REPLACE_OPERATION.Replace;
            infoStruct.FindString = findstr;
            infoStruct.ChangeString = changestr;
            infoStruct.MatchCase = instance.chkMatchCase.IsChecked.Value;

            // Index 0 matches no case, so only configuration is searched, and only when that box
            // is ticked. Index 1 passes null as the file list; index 2 passes every name in the
            // page list.
            switch (instance.cbOption.SelectedIndex)
            {
                case 1: // current page
                    ArrayList curFileResultList = mgrPage.SearchAndReplace(null, infoStruct) as ArrayList;
                    if (curFileResultList != null && curFileResultList.Count > 0)
                    {
                        arrResult.AddRange(curFileResultList);
                    }
                    break;
                case 2: // all page
                    ArrayList arr = instance.pageList.ItemsSource as ArrayList;
                    if (arr != null)  
                    {
                        ArrayList arrFileResultList = mgrPage.SearchAndReplace(arr, infoStruct) as ArrayList;
                        if (arrFileResultList != null && arrFileResultList.Count > 0)
                        {
                            arrResult.AddRange(arrFileResultList);
                        }
                    }
                    break;
            }
            // Configuration results are appended after the page results, so they appear below
            // them.
            if (instance.chkIncludeConfig.IsChecked.Value)
            {
                ArrayList arrConfigList = SharedEdit.SearchAndReplace(infoStruct) as ArrayList;
                if (arrConfigList != null && arrConfigList.Count > 0)
                {
                    arrResult.AddRange(arrConfigList);
                }
            }
            // Results are added as the raw result objects. With none, a single localized string is
            // added, which UpdateUI and the result double-click handler recognise by its string
            // type.
            instance.lstResult.Items.Clear();
            if (arrResult.Count > 0)
            {
                foreach (var item in arrResult)
                {
                    instance.lstResult.Items.Add(item);
                }
            }
            else
            {
                instance.lstResult.Items.Add(ResourceClass.rcManager.GetString("MSG_NO_RESULT"));
            }
        }

        /// <summary>
        /// Jumps to the source of a result. String entries, such as the no-result message, are
        /// ignored; any other entry is cast to SEARCH_AND_REPLACE_RESULT.
        /// </summary>
        private void lstResult_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            object item = instance.lstResult.SelectedItem;
            if (item != null && item.GetType() != typeof(string))
            {
                SEARCH_AND_REPLACE_RESULT rstStruct = (SEARCH_AND_REPLACE_RESULT)item;
                String strFile = rstStruct.FileName;
                ModuleProject mp = ModuleProject.getInstance();
                String projPath = (String)mp.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
                String projName = (String)mp.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
                if ((projPath == null || projPath.Length <= 0) && (projName == null || projName.Length <= 0))
                    return;

                string filePath = string.Format("{0}{1}", projPath, projName);
                string fileName = string.Format("{0}\\{1}", filePath, strFile);
                // Module -1 marks a figure on a page, which FreeLineFigure sets when it reports a
                // match. For it, the page is opened, RibbonBar.AllSelect is turned off, the stored
                // figure is selected, and its configuration menu opens at the recorded location.
                // Other codes hand the result to the matching module's configuration in
                // MainWindow, and unlisted codes do nothing.
                switch (rstStruct.Module)
                {
                    case -1:
                        MainWindow.Open(fileName);
                        RibbonBar.AllSelect = false;
                        Figure fig = rstStruct.Ref as Figure;
                        if (fig != null)
                            fig.selected(true);
                        MainWindow.UpdateView();
                        PageView view = MainWindow.CurrentView;
                        view.ConfigurationMenu(rstStruct.Location, null);
                        break;
                    case (int)MODULES.Alarm:
                        MainWindow.AlarmConfiguration(rstStruct);
                        break;
                    case (int)MODULES.DB:
                        MainWindow.TagRegistration(rstStruct);
                        break;
                    case (int)MODULES.MsgSender:
                        MainWindow.SMSConfiguration(rstStruct);
                        break;
                    case (int)MODULES.Network:
                        MainWindow.NetworkConfiguration(rstStruct);
                        break;
                    case (int)MODULES.Trend:
                        MainWindow.TrendConfiguration(rstStruct);
                        break;
                    case (int)MODULES.Project:
                        MainWindow.ProjectConfiguration(rstStruct);
                        break;
                    case (int)MODULES.Security:
                        MainWindow.SecurityConfiguration(rstStruct);
                        break;
                    case (int)MODULES.User:
                        MainWindow.UserConfiguration(rstStruct);
                        break;
                }               
            }
        }
        }
}
