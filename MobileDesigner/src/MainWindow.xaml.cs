/*
 * Provides the main ribbon window and the static commands that the ribbon, menus and shortcuts
 * call to open and save projects and pages, edit the current page and open configuration forms.
 * Every static method works through the one `mainWindow` instance, which the constructor sets, and
 * treats `workSpace.Content` as the current `PageView`. Project work goes through
 * `ModuleProject.moduleCommand`, while page storage, undo and the clipboard go through the
 * `PageViewManager` singleton. Formatting commands walk the selected figures, push one undo step
 * before the first real change, and repaint. Startup and shutdown read and write an ini file next
 * to the executable that holds the project location, language, quick menu, auto-run flag and
 * recent files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;
using Microsoft.Windows.Controls.Ribbon;
using NSCommon;
using NSSharedEdit;
using System.Resources;
using System.Globalization;

namespace MobileDesigner
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : RibbonWindow
    {
        /// <summary>
        /// Activates the ribbon for the main window and gives the window keyboard focus. Most
        /// commands end with this call, so focus comes back to the window after a dialog or module
        /// form closes.
        /// </summary>
        public static void SetFocus() { RibbonBar.SetActive(mainWindow); mainWindow.Focus(); }
        /// <summary>
        /// A non-null argument is used as given, with no extension check; null shows a file dialog.
        /// Nothing loads if the dialog is cancelled or the name is rejected, but SetFocus still
        /// runs.
        /// </summary>
        public static void OpenProject(string toOpenfile) 
        {
            string fileName = null;
            if (toOpenfile != null)
            {
                fileName = toOpenfile;
            } 
            else
            {
                System.Windows.Forms.OpenFileDialog openDialog = new System.Windows.Forms.OpenFileDialog();
                openDialog.Filter = "Mobile Designer Project Files (*.pml)|*.pml|All Files (*.*)|*.*";
                openDialog.FileName = "";
                openDialog.DefaultExt = ".pml";
                openDialog.CheckFileExists = true;
                openDialog.CheckPathExists = true;
                System.Windows.Forms.DialogResult result = openDialog.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {

                    // Accepts .pml or .XML in any letter case. Any other pick shows a message and
                    // leaves fileName null.
                    if (!openDialog.FileName.EndsWith(".pml", StringComparison.CurrentCultureIgnoreCase) &&
                        !openDialog.FileName.EndsWith(".XML", StringComparison.CurrentCultureIgnoreCase))
                    {
                        System.Windows.Forms.MessageBox.Show("Unexpected file format", "MobileDesigner",
                                                                            System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        fileName = openDialog.FileName;
                    }
                }
            }

            if (fileName != null)
            {
                // The project file must sit in a folder of the same name. For
                // C:\Work\Plant\plant.pml, the title becomes "PLANT" and the directory
                // "C:\WORK\PLANT". That ends with "PLANT", so removing from LastIndexOf leaves the
                // root "C:\WORK\", and the project is read as root "C:\WORK\" with name "PLANT",
                // both upper-cased.
                string titleName = System.IO.Path.GetFileNameWithoutExtension(fileName);
                string directoryName = System.IO.Path.GetDirectoryName(fileName);
                titleName = titleName.ToUpper();
                directoryName = directoryName.ToUpper();
                if (directoryName.EndsWith(titleName))
                {
                    int idx = directoryName.LastIndexOf(titleName);
                    directoryName = directoryName.Remove(idx);
                    object[] paras = new object[2];
                    paras[0] = directoryName;
                    paras[1] = titleName;
                    int result = 0;
                    ModuleProject mp = ModuleProject.getInstance();
                    // Only results 1 and 2 count as a successful read. Any other value refreshes
                    // nothing and shows no message.
                    result = (int)mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.ReadProject, paras);
                    if (result == 1 || result == 2)
                    {
                        SharedEdit.notiProjectLoaded();
                        ExploreBar.Reload();
                        Status.Update();
                        // Result 2 additionally raises the saved notification and saves every page
                        // held by the manager.
                        if (result == 2)
                        {
                            SharedEdit.notiSaved();
                            SaveAll();
                        }
                        // After a successful project read, page data held by the manager from
                        // before is cleared.
                        PageViewManager pvm = PageViewManager.GetInstance;
                        pvm.ClearPageData();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_MISMATCH_PROJECT_NAME_AND_FOLDER"));
                }
                // Runs whether or not the project loaded, and refreshes the ribbon title from the
                // page that is currently shown.
                PageView pageView = mainWindow.workSpace.Content as PageView;
                if (pageView != null)
                {
                    RibbonBar.SetTitle(pageView.pageData.FileName);
                }
            }
            SetFocus();
        }
        /// <summary>
        /// The project module returns a bool here. Only true refreshes the shared modules, explorer
        /// and status bar, the same way a successful project read does.
        /// </summary>
        public static void NewProject() 
        {
            ModuleProject mp = ModuleProject.getInstance();
            if ((bool)mp.moduleCommand((int)PARAM_CODE_PROJECT.NewProject, null))
            {
                SharedEdit.notiProjectLoaded();
                ExploreBar.Reload();
                Status.Update();
            }
            SetFocus();
        }
        /// <summary>
        /// Replaces whatever the workspace shows with a blank PageView and never returns null. No
        /// save check happens here; Open does that check before calling it.
        /// </summary>
        public static PageView NewView() 
        {
            PageView pageView = new PageView();
            mainWindow.workSpace.Content = pageView;
            PageData pageData = pageView.pageData;
            RibbonBar.SetTitle(pageData.FileName);
            return pageView; 
        }
        /// <summary>
        /// Same flow as OpenProject but for .pgl page files. A non-null path skips the dialog and
        /// the extension check, which is how SaveAs reopens the file it just wrote.
        /// </summary>
        public static void Open(string toOpenfile) 
        {
            string fileName = null;
            if (toOpenfile != null) 
            {
                fileName = toOpenfile;
            }
            else
            {
                System.Windows.Forms.OpenFileDialog openDialog = new System.Windows.Forms.OpenFileDialog();
                openDialog.Filter = "Mobile Designer Files (*.pgl)|*.pgl|All Files (*.*)|*.*";
                openDialog.FileName = "";
                openDialog.DefaultExt = ".pgl";
                openDialog.CheckFileExists = true;
                openDialog.CheckPathExists = true;

                ModuleProject mp = ModuleProject.getInstance();
                string rootProjectPath = (string)mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetRootProjectPath, null);
                string projectName = (string)mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetProjectName, null);
                if ((rootProjectPath != null && rootProjectPath.Length > 0) || (projectName != null && projectName.Length > 0))
                {
                    // The root and project name are joined with no separator, so the folder is
                    // valid only when the root ends in one, as the root that OpenProject derives
                    // does. Because the test uses OR, a single non-empty part is enough.
                    openDialog.InitialDirectory = rootProjectPath + projectName;
                }
                System.Windows.Forms.DialogResult result = openDialog.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {

                    if (!openDialog.FileName.EndsWith(".pgl", StringComparison.CurrentCultureIgnoreCase) &&
                        !openDialog.FileName.EndsWith(".XML", StringComparison.CurrentCultureIgnoreCase))
                    {
                        System.Windows.Forms.MessageBox.Show("Unexpected file format", "MobileDesigner", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        fileName = openDialog.FileName;
                    }
                }
            }

            if (fileName != null)
            {
                PageViewManager pvm = PageViewManager.GetInstance;
                PageView oldPageView = mainWindow.workSpace.Content as PageView;
                // Only a page that PageViewManager does not hold by file name is checked for
                // unsaved changes. When CheckSaved returns false, the open is abandoned before a
                // new view is made, and SetFocus is skipped.
                if (oldPageView != null)
                {
                    if (pvm.GetPageData(oldPageView.pageData.FileName) == null)
                    {
                        if (!pvm.CheckSaved(oldPageView.pageData, false))
                        {
                            return;
                        }
                    }
                }
                // The new view goes into the workspace before loading, so a failed open leaves a
                // blank view shown. If the manager already holds data for this file, that data is
                // reused with rtn 1 and the file is not read again.
                PageView pageView = NewView();
                PageData pageData = pvm.GetPageData(fileName);
                int rtn = 1;
                if (pageData == null)
                {
                    pageData = pageView.pageData;
                    rtn = (int)pageData.OpenPage(fileName, null);
                }
                switch (rtn)
                {
                    // On success the page is registered with the manager, attached to the view and
                    // painted, then added to the recent-file list, and the title and explorer are
                    // refreshed.
                    case 1: 
                        {
                            pvm.AddPageData(pageData);
                            pageView.pageData = pageData;
                            pageView.Paint();
                            RibbonBar.RegistFileName(fileName, false);
                            RibbonBar.SetTitle(fileName);
                            ExploreBar.Reload();
                        } break;
                    // Negative codes from OpenPage each show their own resource message. Codes not
                    // listed here do nothing.
                    case -1:
                        {
                            System.Windows.Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_INVALID_FILE_FORMAT"));
                        } break;
                    case -2:
                        {
                            System.Windows.Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_CANNOT_READ_PROJECT"));
                        } break;
                    case -3:
                        {
                            System.Windows.Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_READ_ERROR_OBJECT"));
                        } break;
                    case -4:
                        {
                            System.Windows.Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_HIGHER_PAGE_VERSION")); 
                        } break;
                }
            }
            SetFocus();
        }

        /// <summary>
        /// Returns false when no project root or name is set (after a message) or when no page is
        /// shown. Otherwise it returns the result of saving the current page under its own file
        /// name.
        /// </summary>
        public static bool Save() 
        {
            bool result = false;
            ModuleProject mp = ModuleProject.getInstance();
            String rootProjectPath = (String)mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetRootProjectPath, null);
            String projectName = (String)mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetProjectName, null);
            if ((rootProjectPath != null && rootProjectPath.Length > 0) || (projectName != null && projectName.Length > 0))
            {
                PageView pageView = mainWindow.workSpace.Content as PageView;
                if (pageView == null)
                {
                    result = false;
                }
                else
                {
                    PageViewManager pvm = PageViewManager.GetInstance;
                    string fileName = pageView.pageData.FileName;
                    result = pvm.SavePageView(fileName);
                    RibbonBar.SetTitle(fileName);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_MUST_SETTING_PROJECT"));
                result = false;
            }
            SetFocus();
            return result;
        }
        /// <summary>
        /// After a successful save under the new name, the file is reopened through Open, so the
        /// workspace then shows the page as loaded from that file. Returning early when no page is
        /// shown also skips SetFocus.
        /// </summary>
        public static void SaveAs() 
        {
            ModuleProject mp = ModuleProject.getInstance();
            String rootProjectPath = (String)mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetRootProjectPath, null);
            String projectName = (String)mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetProjectName, null);
            if ((rootProjectPath != null && rootProjectPath.Length > 0) || (projectName != null && projectName.Length > 0))
            {
                System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
                saveDialog.Filter = "Mobile Designer Files (*.pgl)|*.pgl|All Files (*.*)|*.*";
                saveDialog.DefaultExt = ".pgl";
                saveDialog.InitialDirectory = rootProjectPath + projectName;
                // The proposed file name is the resource default page name, upper-cased.
                saveDialog.FileName = ResourceClass.rcManager.GetString("DEFAULT_PAGE_NAME");
                saveDialog.FileName = saveDialog.FileName.ToUpper();
                System.Windows.Forms.DialogResult result = saveDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    PageView pageView = mainWindow.workSpace.Content as PageView;
                    if (pageView == null)
                    {
                        return;
                    }
                    PageViewManager pvm = PageViewManager.GetInstance;
                    if (pvm.SavePageView(saveDialog.FileName) == true)
                    {
                        Open(saveDialog.FileName);
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_MUST_SETTING_PROJECT"));
            }
            SetFocus();
        }
        public static void SaveAll() 
        {
            PageViewManager pvm = PageViewManager.GetInstance;
            pvm.SaveAllPages();
            SetFocus();
        }
        /// <summary>
        /// Does nothing when no page is shown; UpdateView then repaints the page that the manager
        /// changed.
        /// </summary>
        public static void Undo() 
        {
            PageView pageView = mainWindow.workSpace.Content as PageView;
            if (pageView == null)
            {
                return;
            }
            PageViewManager pvm = PageViewManager.GetInstance;
            pvm.Undo();
            UpdateView();
        }
        public static void Redo()
        {
            PageView pageView = mainWindow.workSpace.Content as PageView;
            if (pageView == null)
            {
                return;
            }
            PageViewManager pvm = PageViewManager.GetInstance;
            pvm.Redo();
            UpdateView();
        }
        /// <summary>
        /// The mode flag is passed to the manager unchanged, together with the page's drawing area.
        /// </summary>
        public static void Cut(bool mode)
        {
            PageView pageView = mainWindow.workSpace.Content as PageView;
            if (pageView == null)
            {
                return;
            }
            PageViewManager pvm = PageViewManager.GetInstance;
            pvm.Cut(pageView.PageArea, mode);
        }
        public static void Copy()
        {
            PageView pageView = mainWindow.workSpace.Content as PageView;
            if (pageView == null)
            {
                return;
            }
            PageViewManager pvm = PageViewManager.GetInstance;
            pvm.Copy();
        }
        public static void Paste()
        {
            PageView pageView = mainWindow.workSpace.Content as PageView;
            if (pageView == null)
            {
                return;
            }
            PageViewManager pvm = PageViewManager.GetInstance;
            pvm.Paste(pageView.PageArea);
        }
        /// <summary>
        /// The bar's height goes to 0 along with Collapsed, and showing it again restores the fixed
        /// height of 23. The explore bar (width 200) and drawing bar (width 32) below follow the
        /// same pattern.
        /// </summary>
        public static void ShowStatusBar(bool isShow)
        {
            if (isShow)
            {
                mainWindow.statusBar.Height = 23;
                mainWindow.statusBar.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                mainWindow.statusBar.Height = 0;
                mainWindow.statusBar.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        public static void ShowExploreBar(bool isShow)
        {
            if (isShow)
            {
                mainWindow.exploreBar.Width = 200;
                mainWindow.exploreBar.Visibility = System.Windows.Visibility.Visible;
            } 
            else
            {
                mainWindow.exploreBar.Width = 0;
                mainWindow.exploreBar.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        public static void ShowDrawingBar(bool isShow)
        {
            if (isShow)
            {
                mainWindow.drawingBar.Width = 32;
                mainWindow.drawingBar.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                mainWindow.drawingBar.Width = 0;
                mainWindow.drawingBar.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Has no null check, so callers must make sure a PageView is shown; Undo and Redo check
        /// before calling it.
        /// </summary>
        public static void UpdateView() 
        {
            PageView pageView = mainWindow.workSpace.Content as PageView;
            pageView.Paint();
        }
        /// <summary>
        /// The null check covers only the page data. The PageArea size and repaint that follow also
        /// need a PageView to be shown.
        /// </summary>
        public static void SetViewSize(int w, int h)
        {
            PageView pageView = mainWindow.workSpace.Content as PageView;
            if (pageView != null)
            {
                PageData pageData = pageView.pageData;
                pageData.SetPageSize(w, h);
            }
            pageView.PageArea.Width = w;
            pageView.PageArea.Height = h;
            pageView.Paint();
        }
        public static void SetViewCursor(System.Windows.Input.Cursor c)
        {
            PageView pageView = mainWindow.workSpace.Content as PageView;
            pageView.Cursor = c;
        }

        /// <summary>
        /// The ini file is written first and the current page saved next, then the server module's
        /// execute command runs whatever Save returned.
        /// </summary>
        public static void ServerExecute() 
        {
            mainWindow.SaveInitFile();
            Save();
            ModuleNetwork mn = ModuleNetwork.getInstance();
            mn.moduleCommand((int)NSSharedEdit.PARAM_CODE_NETWORK.ExecServer, null);
            SetFocus();
        }
        /// <summary>
        /// Each configuration command wraps its argument in a one-element array for the module and
        /// then restores focus; the methods down to SMSConfiguration differ only in module and
        /// command code.
        /// </summary>
        public static void ProjectConfiguration(object resultPara) 
        {
            ModuleProject mp = ModuleProject.getInstance();
            mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.ConfProject, new object[]{resultPara});
            SetFocus();
        }
        public static void ShowPageConfigurationForm()
        {
            PageView pageView = mainWindow.workSpace.Content as PageView;
            if (pageView != null)
            {
                pageView.PageConfigurationMenu(null, null);
            }
            SetFocus();
        }
        public static void TagRegistration(object resultPara)
        {
            ModuleDB mdb = ModuleDB.getInstance();
            mdb.moduleCommand((int)NSSharedEdit.PARAM_CODE_DB.MainForm, new object[]{resultPara});
            SetFocus();
        }
        public static void NetworkConfiguration(object resultPara) 
        {
            ModuleNetwork mn = ModuleNetwork.getInstance();
            mn.moduleCommand((int)NSSharedEdit.PARAM_CODE_NETWORK.ConfNetwork, new object[] { resultPara });
            SetFocus();
        }
        public static void UserConfiguration(object resultPara)
        {
            ModuleUser mu = ModuleUser.getInstance();
            mu.moduleCommand((int)NSSharedEdit.PARAM_CODE_USER.MainForm, new object[]{resultPara});
            SetFocus();
        }
        public static void SecurityConfiguration(object resultPara)
        {
            ModuleSecurity ms = ModuleSecurity.getInstance();
            ms.moduleCommand((int)NSSharedEdit.PARAM_CODE_SECURITY.ConfSecurity, new object[]{resultPara});
            SetFocus();
        }
        public static void AlarmConfiguration(object resultPara) 
        {
            ModuleAlarm ma = ModuleAlarm.getInstance();
            ma.moduleCommand((int)NSSharedEdit.PARAM_CODE_ALARM.MainForm, new object[]{resultPara});
            SetFocus();
        }
        public static void TrendConfiguration(object resultPara)
        {
            ModuleTrend mt = ModuleTrend.getInstance();
            mt.moduleCommand((int)NSSharedEdit.PARAM_CODE_TREND.ConfTrend, new object[]{resultPara});
            SetFocus();
        }
        public static void SMSConfiguration(object resultPara)
        {
            ModuleMsgSender mm = ModuleMsgSender.getInstance();
            mm.moduleCommand((int)NSSharedEdit.PARAM_CODE_MSG_SENDER.MainForm, new object[] { resultPara });
            SetFocus();
        }
        /// <summary>
        /// Close raises Window_Closing, which may cancel the close when unsaved pages are not
        /// confirmed.
        /// </summary>
        public static void Exit() 
        {
            mainWindow.Close();
        }

        /// <summary>
        /// These two cultures are the only languages the window switches between. LoadInitFile
        /// compares the saved language text with koreanCulture's name, "ko-KR".
        /// </summary>
        public static CultureInfo englishCulture = new CultureInfo("en-US");
        public static CultureInfo koreanCulture = new CultureInfo("ko-KR");
        /// <summary>
        /// Sets both the UI culture used for resource lookup and the formatting culture, then
        /// rebuilds every displayed text.
        /// </summary>
        public static void ChangeLang(System.Globalization.CultureInfo lang) 
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = lang;
            System.Threading.Thread.CurrentThread.CurrentCulture = lang;
            mainWindow.updateUI(lang);
        }
        /// <summary>
        /// Starts a help viewer only when IsHelpRun reports none. The .chm is picked by the UI
        /// culture name and opened through the shell from the executable's folder; any failure,
        /// such as a missing file, is swallowed without a message.
        /// </summary>
        public static void OpenHelp()
        {
            if (IsHelpRun() == false)
            {
                string path = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                if (System.Globalization.CultureInfo.CurrentUICulture.Name == "ko-KR")
                {
                    try
                    {
                        string helpFileName = string.Format("{0}\\{1}", path, "MobileDesigner.ko-KR.chm");
                        Process.Start(helpFileName);
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    try
                    {
                        string helpFileName = string.Format("{0}\\{1}", path, "MobileDesigner.chm");
                        Process.Start(helpFileName);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// True only when exactly one process named "hh" exists. With none, or two or more, it
        /// returns false.
        /// </summary>
        public static bool IsHelpRun()
        {
            Process[] processes = Process.GetProcessesByName("hh");
            bool result = false;
            if (processes != null && 1 == processes.Length)
            {
                result = true;
            }
            processes = null;
            return result;
        }

        public static void OpenAbout()
        {
            Logo showLogo = new Logo(true);
            showLogo.Owner = mainWindow;
            showLogo.ShowDialog();
            SetFocus();
        }

        /// <summary>
        /// Alignment needs an anchor plus at least one other figure, so the tools are enabled only
        /// when more than one figure is selected.
        /// </summary>
        public static void EnableObjectAlignTool()
        {
            PageView page = mainWindow.workSpace.Content as PageView;
            if (page == null)
            {
                return;
            }
            PageViewManager pvm = PageViewManager.GetInstance;
            ArrayList al = page.pageData.SelectedFigures;
            if ((al != null) && (al.Count > 1))
            {
                RibbonBar.ObjectAlignEnable(true);
            }
            else
            {
                RibbonBar.ObjectAlignEnable(false);
            }
        }
        /// <summary>
        /// Font tools stay enabled only if every selected figure implements IFontStyle, and a null
        /// selection disables them. The ribbon controls are updated only when all figures share the
        /// same style, alignments and size. For example, two text figures at sizes 12 and 14 leave
        /// the tools enabled but the ribbon values unchanged; an empty selection keeps the tools
        /// enabled and changes nothing.
        /// </summary>
        public static void EnableFontTool()
        {
            bool isEnable = true;
            PageView page = mainWindow.workSpace.Content as PageView;
            if (page == null)
            {
                return;
            }
            PageViewManager pvm = PageViewManager.GetInstance;
            bool allSame = true;
            ArrayList al = page.pageData.SelectedFigures;
            // -1 marks that no figure has been read yet; the first figure with a font interface
            // seeds all four values.
            int currFontStyle = -1;
            int currVAlign = -1;
            int currAlign = -1;
            int currTextSize = -1;
            if (al != null)
            {
                foreach (object obj in al)
                {
                    Figure fig = (Figure)obj;
                    IFontStyle fs = fig as IFontStyle;
                    if (fs == null)
                    {
                        isEnable = false;
                        allSame = false;
                        break;
                    }
                    int style = (int)(fs).getFontStyle();
                    int valign = (int)(fs).getVAlignment();
                    int align = (int)(fs).getAlignment();
                    int size = (fs).getTextSize();
                    if (currFontStyle == -1)
                    {
                        currFontStyle = style;
                        currVAlign = valign;
                        currAlign = align;
                        currTextSize = size;
                    }
                    else
                    {
                        if (style != currFontStyle || valign != currVAlign || align != currAlign || size != currTextSize)
                        {
                            allSame = false;
                            break;
                        }
                    }
                }
                if (al.Count > 0 && allSame)
                {
                    Figure fig = (Figure)al[0];
                    FONTSTYLE style = ((IFontStyle)fig).getFontStyle();
                    RibbonBar.ChangeFontStyle(style);
                    ALIGNMENT align = ((IFontStyle)fig).getAlignment();
                    RibbonBar.ChangeFontAlignment(align);
                    VALIGNMENT valign = ((IFontStyle)fig).getVAlignment();
                    RibbonBar.ChangeFontVAlignment(valign);
                    int size = ((IFontStyle)fig).getTextSize();
                    RibbonBar.TextSize = size;
                }
            }
            else
            {
                isEnable = false;
            }
            RibbonBar.FontEnable(isEnable);
        }
        /// <summary>
        /// Figures that do not implement IColorable are skipped. One undo step is pushed, through
        /// the manager, just before the first figure whose colour really changes, so a click that
        /// changes nothing leaves the undo stack alone. Each colorable figure triggers a repaint.
        /// </summary>
        public static void ChangePenColor(System.Windows.Media.Color color)
        {
            PageView page = mainWindow.workSpace.Content as PageView;
            if (page == null)
            {
                return;
            }
            PageViewManager pvm = PageViewManager.GetInstance;
            ArrayList al = page.pageData.SelectedFigures;
            if (al != null)
            {
                bool isFirst = true;
                foreach (object obj in al)
                {
                    Figure fig = (Figure)obj;
                    IColorable fgc = fig as IColorable;
                    if (fgc != null)
                    {
                        System.Windows.Media.Color oldColor = fgc.GetPenColor();
                        if (oldColor != color)
                        {
                            if (isFirst)
                            {
                                pvm.PushUndoStack();
                                isFirst = false;
                            }
                            fgc.SetPenColor(color);
                        }
                        page.Paint();
                    }
                }
            }

        }
        /// <summary>
        /// Same pattern as ChangePenColor for the background colour, except that the undo step is
        /// pushed on the page data directly.
        /// </summary>
        public static void ChangeBackColor(System.Windows.Media.Color color)
        {
            PageView page = mainWindow.workSpace.Content as PageView;
            if (page == null)
            {
                return;
            }
            ArrayList al = page.pageData.SelectedFigures;
            if (al != null)
            {
                bool isFirst = true;
                foreach (object obj in al)
                {
                    Figure fig = (Figure)obj;
                    IColorable fgc = fig as IColorable;
                    if (fgc != null)
                    {
                        System.Windows.Media.Color oldColor = fgc.GetBackColor();
                        if (oldColor != color)
                        {
                            if (isFirst)
                            {
                                page.pageData.PushUndoStack();
                                isFirst = false;
                            }
                            fgc.SetBackColor(color);
                        }
                        page.Paint();
                    }
                }
            }
        }
        /// <summary>
        /// Sets the font style on each IFontStyle figure, pushing undo once before the first real
        /// change and repainting per figure.
        /// </summary>
        public static void ChangeFontStyle(FONTSTYLE style)
        {
            PageView page = mainWindow.workSpace.Content as PageView;
            if (page == null)
            {
                return;
            }
            ArrayList al = page.pageData.SelectedFigures;
            if (al != null)
            {
                bool isFirst = true;
                foreach (object obj in al)
                {
                    Figure fig = (Figure)obj;
                    IFontStyle fs = fig as IFontStyle;
                    if (fs != null)
                    {
                        FONTSTYLE oldStyle = (fs).getFontStyle();
                        if (oldStyle != style)
                        {
                            if (isFirst)
                            {
                                page.pageData.PushUndoStack();
                                isFirst = false;
                            }
                            (fs).setFontStyle(style);
                        }
                        page.Paint();
                    }
                }
            }

        }
        /// <summary>
        /// Moves every selected figure sideways to line up with the most recently selected figure,
        /// keeping each width. The undo step is pushed before any check of whether something will
        /// move. Take an anchor spanning 100–200 and a figure spanning 130–180: with RIGHT, diff =
        /// 180 − 200 = −20 and the figure becomes 150–200; any other value aligns the left edges,
        /// so diff = 30 and the figure becomes 100–150.
        /// </summary>
        public static void ChangeObjectAlignment(ALIGNMENT align)
        {
            PageView page = mainWindow.workSpace.Content as PageView;
            if (page == null)
            {
                return;
            }
            ArrayList al = page.pageData.SelectedFigures;
            if ((al != null) && (al.Count > 1))
            {
                Figure mainfig = page.pageData.LastestSelectedFigure;
                if (mainfig != null)
                {
                    int mainPos = 0;
                    int mainEnd = 0;
                    page.pageData.PushUndoStack();
                    Rect mainRect = mainfig.getObjectArea();
                    mainPos = mainRect.getLeft();
                    mainEnd = mainRect.getRight();

                    // The anchor is in the selection too, and its diff works out to 0, so it stays
                    // put.
                    for (int i = 0; i < al.Count; i++)
                    {
                        Figure fig = (Figure)al[i];
                        Rect objRect = fig.getObjectArea();
                        int left = objRect.getLeft();
                        int right = objRect.getRight();
                        int diff = 0;
                        ALIGNMENT fa = align;
                        switch (fa)
                        {
                            case ALIGNMENT.RIGHT:
                                diff = right - mainEnd;
                                break;
                            default:
                                diff = left - mainPos;
                                break;
                        }
                        objRect.setLeft(left - diff);
                        objRect.setRight(right - diff);
                        fig.setObjectArea(objRect);
                    }
                    page.Paint();
                }
            }
        }
        /// <summary>
        /// The vertical counterpart: BOTTOM lines up bottom edges with the anchor and any other
        /// value lines up top edges. For an anchor spanning 50–90 and a figure spanning 70–100,
        /// BOTTOM gives diff 10 and moves the figure to 60–90; the default gives diff 20 and moves
        /// it to 50–80.
        /// </summary>
        public static void ChangeObjectVAlignment(VALIGNMENT valign)
        {
            PageView page = mainWindow.workSpace.Content as PageView;
            if (page == null)
            {
                return;
            }
            ArrayList al = page.pageData.SelectedFigures;
            if ((al != null) && (al.Count > 1))
            {
                Figure mainfig = page.pageData.LastestSelectedFigure;
                if (mainfig != null)
                {
                    int mainPos = 0;
                    int mainEnd = 0;
                    page.pageData.PushUndoStack();
                    Rect mainRect = mainfig.getObjectArea();
                    mainPos = mainRect.getTop();
                    mainEnd = mainRect.getBottom();

                    for (int i = 0; i < al.Count; i++)
                    {
                        Figure fig = (Figure)al[i];
                        Rect objRect = fig.getObjectArea();
                        int top = objRect.getTop();
                        int bottom = objRect.getBottom();
                        int diff = 0;
                        VALIGNMENT fva = valign;
                        switch (fva)
                        {
                            case VALIGNMENT.BOTTOM:
                                diff = bottom - mainEnd;
                                break;
                            default:
                                diff = top - mainPos;
                                break;
                        }
                        objRect.setTop(top - diff);
                        objRect.setBottom(bottom - diff);
                        fig.setObjectArea(objRect);
                    }
                    page.Paint();
                }
            }
        }
        /// <summary>
        /// Text alignment inside each font-capable figure, with undo pushed once before the first
        /// change. The page repaints once after the loop, even when nothing changed.
        /// </summary>
        public static void ChangeFontAlignment(ALIGNMENT align)
        {
            PageView page = mainWindow.workSpace.Content as PageView;
            if (page == null)
            {
                return;
            }
            ArrayList al = page.pageData.SelectedFigures;
            if (al != null)
            {
                bool isFirst = true;
                foreach (object obj in al)
                {
                    Figure fig = (Figure)obj;
                    IFontStyle fs = fig as IFontStyle;
                    if (fs != null)
                    {
                        ALIGNMENT oldAlign = (fs).getAlignment();
                        if (oldAlign != align)
                        {
                            if (isFirst)
                            {
                                page.pageData.PushUndoStack();
                                isFirst = false;
                            }
                            (fs).setAlignment(align);
                        }
                    }
                }
                page.Paint();
            }
        }
        /// <summary>
        /// Same as ChangeFontAlignment for vertical text alignment.
        /// </summary>
        public static void ChangeFontVAlignment(VALIGNMENT valign)
        {
            PageView page = mainWindow.workSpace.Content as PageView;
            if (page == null)
            {
                return;
            }
            ArrayList al = page.pageData.SelectedFigures;
            if (al != null)
            {
                bool isFirst = true;
                foreach (object obj in al)
                {
                    Figure fig = (Figure)obj;
                    IFontStyle fs = fig as IFontStyle;
                    if (fs != null)
                    {
                        VALIGNMENT oldValign = (fs).getVAlignment();
                        if (oldValign != valign)
                        {
                            if (isFirst)
                            {
                                page.pageData.PushUndoStack();
                                isFirst = false;
                            }
                            (fs).setVAlignment(valign);
                        }
                    }
                }
                page.Paint();
            }

        }
        /// <summary>
        /// Returns without effect while the main window has not been constructed. Otherwise it
        /// applies the size like the other font setters, with a single repaint at the end.
        /// </summary>
        public static void ChangeTextSize(int nSize)
        {
            if (mainWindow == null)
            {
                return;
            }
            PageView page = mainWindow.workSpace.Content as PageView;
            if (page == null)
            {
                return;
            }
            ArrayList al = page.pageData.SelectedFigures;
            if (al != null)
            {
                bool isFirst = true;
                foreach (object obj in al)
                {
                    Figure fig = (Figure)obj;
                    IFontStyle fs = fig as IFontStyle;
                    if (fs != null)
                    {
                        int oldSize = (fs).getTextSize();
                        if (oldSize != nSize)
                        {
                            if (isFirst)
                            {
                                page.pageData.PushUndoStack();
                                isFirst = false;
                            }
                            (fs).setTextSize(nSize);
                        }
                    }
                }
                page.Paint();
            }
        }
        /// <summary>
        /// Writes the flag as "True" or "False" to the ini file in the executable's folder;
        /// LoadInitFile reads it back with bool.TryParse. The ribbon state is updated to match.
        /// </summary>
        public static void SetAutoRunWelrozaX(bool isAutoRunWelrozaX)
        {
            string path = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            string fileName = string.Format("{0}\\{1}", path, Common.getInitFileName());

            Common.WritePrivateProfileString(Common.StartSection, Common.AutoRunWelrozaXKey, isAutoRunWelrozaX.ToString(), fileName);

            RibbonBar.AutoRunWelrozaX(isAutoRunWelrozaX);
        }
        /////////////////////////////// MainWindow ///////////////////////////////////////////
        public MainWindow()
        {
            // The static field must be set before the bars are built, because every static command
            // reads it.
            InitializeComponent();
            mainWindow = this;
            // The bars keep static instances that every part uses; the ribbon comes first.
            standardBar.Child = new RibbonBar();
            statusBar.Child = new Status();
            drawingBar.Child = new DrawingBar();
            exploreBar.Child = new ExploreBar();
            // The ScrollViewer marks the left press handled when it takes the focus, so the
            // handler also takes presses already handled.
            mainWindow.workSpace.AddHandler(System.Windows.UIElement.MouseDownEvent, new System.Windows.Input.MouseButtonEventHandler(workSpace_MouseDown), true);
            // Move and release use normal subscriptions; only the press needs the handled-events
            // registration.
            mainWindow.workSpace.MouseMove += new System.Windows.Input.MouseEventHandler(workSpace_MouseMove);
            mainWindow.workSpace.MouseUp += new System.Windows.Input.MouseButtonEventHandler(workSpace_MouseUp);
        }
        /// <summary>
        /// The shared modules are initialised before LoadInitFile, because reading a saved project
        /// issues module commands. Shortcuts are then bound, and a blank first page is created and
        /// painted.
        /// </summary>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            NSSharedEdit.SharedEdit.initModule();
            LoadInitFile();
            RibbonBar.SetShotcut(this);
            PageView pageView = NewView();
            if (pageView != null)
            {
                pageView.Paint();
            }
        }
        /// <summary>
        /// Sets both thread cultures, then reloads the window title, ribbon, page title, explorer,
        /// status bar and shared module texts from the resources of that culture.
        /// </summary>
        private void updateUI(System.Globalization.CultureInfo lang) 
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = lang;
            System.Threading.Thread.CurrentThread.CurrentUICulture = lang;
            this.Title = ResourceClass.rcManager.GetString("MAIN_TITLE");
            RibbonBar.UpdateUI();
            PageView page = CurrentView;
            if (page != null)
            {
                RibbonBar.SetTitle(page.pageData.FileName);
            }
            ExploreBar.UpdateUI();
            Status.Update();
            SharedEdit.updateUI(lang);
        }
        /// <summary>
        /// Reads settings from the ini file next to the executable into 255-character buffers. With
        /// no file, it uses English and auto-run on. With a file but no directory value, it uses
        /// English only. Otherwise it goes on to read the rest.
        /// </summary>
        public void LoadInitFile() 
        {
            string path = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            string fileName = string.Format("{0}\\{1}", path, Common.getInitFileName());
            ModuleProject mp = ModuleProject.getInstance();
            if (System.IO.File.Exists(fileName))
            {
                StringBuilder sb = new StringBuilder(255);
                int ret = Common.GetPrivateProfileString(Common.StartSection, Common.DirectoryKey, "", sb, 255, fileName);
                if (ret > 0)
                {
                    string drivePath = sb.ToString();
                    sb = new StringBuilder(255);
                    ret = Common.GetPrivateProfileString(Common.StartSection, Common.ProjectKey, "", sb, 255, fileName);
                    // A project is read only when both directory and project values are present;
                    // the rest of the settings are read either way.
                    if (ret > 0 && drivePath != null && drivePath.Length > 0)
                    {
                        object[] paras = new object[2];
                        paras[0] = drivePath;
                        paras[1] = sb.ToString();
                        int result = 0;
                        result = (int)mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.ReadProject, paras);
                        if (result == 1 || result == 2)
                        {
                            SharedEdit.notiProjectLoaded();
                            ExploreBar.Reload();
                            Status.Update();
                            if (result == 2)
                            {
                                SharedEdit.notiSaved();
                                SaveAll();
                            }
                        }
                    }
                    // English is applied first, then switched to Korean only when the saved
                    // language text is exactly "ko-KR".
                    updateUI(englishCulture);
                    RibbonBar.ChangeLanguage(false);

                    sb = new StringBuilder(255);
                    ret = Common.GetPrivateProfileString(Common.StartSection, Common.LanguageKey, "", sb, 255, fileName);
                    if (ret > 0 && sb.ToString() == koreanCulture.ToString())
                    {
                        updateUI(koreanCulture);
                        RibbonBar.ChangeLanguage(true);
                    }

                    sb = new StringBuilder(255);
                    ret = Common.GetPrivateProfileString(Common.StartSection, Common.QuickMenuKey, "", sb, 255, fileName);
                    if (ret > 0)
                    {
                        string list = sb.ToString();
                        char[] delimiter = new char[] { ',' };
                        // SaveInitFile ends the list with a comma, so Split yields a final empty
                        // item, which is passed on trimmed like the others.
                        string[] items = list.Split(delimiter);
                        foreach (string s in items)
                        {
                            RibbonBar.SetQuickMenu(s.Trim());
                        }
                    }

                    sb = new StringBuilder(255);
                    ret = Common.GetPrivateProfileString(Common.StartSection, Common.AutoRunWelrozaXKey, "", sb, 255, fileName);
                    if (ret > 0)
                    {
                        bool isAutoRunWelrozaX = true;
                        // TryParse sets the out value to false on failure, so unreadable text is
                        // mapped back to true explicitly.
                        if (bool.TryParse(sb.ToString(), out isAutoRunWelrozaX))
                        {
                            RibbonBar.AutoRunWelrozaX(isAutoRunWelrozaX);
                        }
                        else
                        {
                            RibbonBar.AutoRunWelrozaX(true);
                        }
                    }
                    
                    // Recent files are stored under keys "0" up to MaxFileListCount − 1 in the
                    // files section. Missing or empty keys are skipped, not treated as the end of
                    // the list.
                    for (int i = 0; i < Common.MaxFileListCount; i++)
                    {
                        sb = new StringBuilder(255);
                        ret = Common.GetPrivateProfileString(Common.FilesSection, i.ToString(), "", sb, 255, fileName);
                        if (ret > 0)
                        {
                            RibbonBar.RegistFileName(sb.ToString(), true);
                        }
                    }
                    return;
                }
                updateUI(englishCulture);
                RibbonBar.ChangeLanguage(false);
                return;
            }
            updateUI(englishCulture);
            RibbonBar.ChangeLanguage(false);
            RibbonBar.AutoRunWelrozaX(true);
        }

        /// <summary>
        /// Null whenever the workspace holds something other than a PageView, or nothing.
        /// </summary>
        public static PageView CurrentView
        {
            get { return mainWindow.workSpace.Content as PageView; }
            set { mainWindow.workSpace.Content = value;  }
        }
        /// <summary>
        /// Closing goes ahead only when CheckSaved returns true. It then kills the help viewer
        /// (only when exactly one "hh" process exists), writes the ini file and releases the shared
        /// modules. Otherwise the close is cancelled.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PageViewManager pvm = PageViewManager.GetInstance;
            if (pvm.CheckSaved(null, false))
            {
                Process[] processes = Process.GetProcessesByName("hh");
                if (processes != null && 1 == processes.Length)
                {
                    processes[0].Kill();
                }
                mainWindow.SaveInitFile();
                SharedEdit.releaseModules();
            }
            else
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Writes nothing unless both the project root and name are set, unlike Save, which needs
        /// only one of them. So the language, quick menu and recent files are saved only while a
        /// project is open.
        /// </summary>
        public void SaveInitFile() 
        {
            string path = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
            string fileName = string.Format("{0}\\{1}", path, Common.getInitFileName());
            
            ModuleProject mp = ModuleProject.getInstance();
            String rootProjectPath = (String)mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetRootProjectPath, null);
            String projectName = (String)mp.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetProjectName, null);
            // CultureInfo.ToString gives the culture name, such as "ko-KR", which is the form
            // LoadInitFile compares against.
            string lang = System.Threading.Thread.CurrentThread.CurrentCulture.ToString();

            if ((rootProjectPath != null && rootProjectPath.Length > 0) && (projectName != null && projectName.Length > 0))
            {
                Common.WritePrivateProfileString(Common.StartSection, Common.DirectoryKey, rootProjectPath, fileName);
                Common.WritePrivateProfileString(Common.StartSection, Common.ProjectKey, projectName, fileName);
                Common.WritePrivateProfileString(Common.StartSection, Common.LanguageKey, lang, fileName);
                string newList = "";
                ArrayList list = RibbonBar.getQuickMenuList();
                foreach (string s in list)
                {
                    // Each item is followed by a comma, including the last one.
                    newList += s + ",";
                }
                Common.WritePrivateProfileString(Common.StartSection, Common.QuickMenuKey, newList, fileName);

                ArrayList fileList = RibbonBar.getRecentFileList();

                // Entries are written by list position to the numbered keys that LoadInitFile
                // reads back.
                for (int i = 0; i < fileList.Count; i++)
                {
                    string fileFullPath = (string)fileList[i];
                    Common.WritePrivateProfileString(Common.FilesSection, i.ToString(), fileFullPath, fileName);
                }
            }
        }
        /// <summary>
        /// PreviewKeyDown runs before child controls see the key. Marking arrow keys handled routes
        /// them only to the page, for example to move the selection, and keeps the ScrollViewer
        /// from scrolling. Escape is left unhandled so it still reaches other elements.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Right ||
                e.Key == System.Windows.Input.Key.Left ||
                e.Key == System.Windows.Input.Key.Up ||
                e.Key == System.Windows.Input.Key.Down)
            {
                PageView pageView = mainWindow.workSpace.Content as PageView;
                if (pageView != null)
                {
                    pageView.ViewKeyAction(e);
                }
                e.Handled = true;
            } 
            else if (e.Key == System.Windows.Input.Key.Escape)
            {
                RibbonBar.AllSelect = false;
            }
        }
        private void workSpace_Drop(object sender, System.Windows.DragEventArgs e)
        {
            PageViewManager pvm = PageViewManager.GetInstance;
            pvm.DragDrop(sender, e);
        }

        /// <summary>
        /// A process-wide list that any code can reach through the class.
        /// </summary>
        public static ArrayList ClipboardFigure = new ArrayList();
        /// <summary>
        /// The single window that every static command acts on; null until the constructor runs.
        /// </summary>
        private static MainWindow mainWindow = null;
        private void workSpace_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A direct cast, so the workspace content must be a PageView or null. The mouse move
            // and mouse up handlers below follow the same rule and forward to the matching page
            // handler.
            PageView pageView = (PageView)mainWindow.workSpace.Content;
            if (pageView != null)
            {
                pageView.PageMouseDown(sender, e);
            }
        }
        private void workSpace_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            PageView pageView = (PageView)mainWindow.workSpace.Content;
            if (pageView != null)
            {
                pageView.PageMouseMove(sender, e);
            }
        }
        private void workSpace_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            PageView pageView = (PageView)mainWindow.workSpace.Content;
            if (pageView != null)
            {
                pageView.PageMouseUp(sender, e);
            }
        }

        private void RibbonWindow_StateChanged(object sender, EventArgs e)
        {
            this.ShowSystemMenu();
        }
    }
}
