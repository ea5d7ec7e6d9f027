/*
 * Drives the splash and About window. Loading the window shows the version and a key-lock message,
 * then starts Run on a thread-pool thread. Run reads the key-lock state and posts each label
 * change back to the UI thread through the Dispatcher. As a splash screen, it also converts or
 * reads the settings file in the program folder, may start the WelrozaX runtime, and loads the
 * shared edit module. Finally it opens MainWindow on the UI thread and closes itself. As an About
 * box it stops after the key-lock label and closes on any key or mouse press.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Resources;
using System.Threading;
using System.IO;
using Microsoft.Win32;
using System.Diagnostics;
using NSCommon;

namespace MobileDesigner
{
    public partial class Logo : System.Windows.Window
    {
        /// <summary>
        /// When true the window is the About box: user input closes it and Run skips startup work.
        /// When false it is the splash screen, which closes itself.
        /// </summary>
        bool isAbout = false;

        private delegate void Run_Delegate();
        private delegate void UpdateUI_Delegate(String msg);
        private delegate void Close_Delegate();

        Run_Delegate runDelegate;
        UpdateUI_Delegate updateUIDelegate;
        

        private Logo()
        {
            InitializeComponent();

            this.runDelegate = new Run_Delegate(this.Run);
            this.updateUIDelegate = new UpdateUI_Delegate(this.UpdateUI);
        }

        /// <summary>
        /// Passing true opens the window as the About box.
        /// </summary>
        public Logo(bool a)
        {
            InitializeComponent();

            this.runDelegate = new Run_Delegate(this.Run);
            this.updateUIDelegate = new UpdateUI_Delegate(this.UpdateUI);

            isAbout = a;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if(isAbout == true)
                this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            String a = Common.getCompanyName();
            a = a + ResourceClass.rcManager.GetString("MSG_CHK_KEYLOCK");
			
            lblVersion.Text = Common.getProgramVersion();
            lblKeyLock.Text = a;
            // Calling BeginInvoke on the delegate runs Run asynchronously on a thread-pool thread,
            // so the UI stays responsive during its sleeps and file and registry work.
            this.runDelegate.BeginInvoke(null, null);
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if(isAbout == true)
                this.Close();
        }

        private void UpdateUI(string msg)
        {
            this.lblKeyLock.Text = msg;
        }

        private void Run()
        {
            // Sets the culture only on this worker thread. It may later switch to Korean if the
            // settings file asks for it.
            Thread.CurrentThread.CurrentUICulture = MainWindow.englishCulture;
            Thread.CurrentThread.CurrentCulture = MainWindow.englishCulture;
            
            // Each of the three one-second sleeps keeps the splash visible, so splash mode lasts
            // at least about three seconds.
            Thread.Sleep(1000);

            String strLabel = Common.getCompanyName();
			
            NSServer.ModuleKeyLock kl = NSServer.ModuleKeyLock.getInstance();
            if (kl.readKeylockInfo() == true)
                strLabel = strLabel + " - KEY : MOBILE OPTION";
            else
                strLabel = strLabel + " - KEY : NONE";

            // WPF controls can only be changed on their owning thread, so label updates from this
            // worker go through the Dispatcher.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(() =>
            {
                this.lblKeyLock.Text = strLabel;
            }));

            Thread.Sleep(1000);

            if (isAbout == false)
            {
                Boolean blnAutoStart = true;

                // 환경파일에 저장되어 있는 경로 확인.
                String strCurrentPath = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                String strProjectFile = String.Format("{0}\\{1}", strCurrentPath, Common.getInitFileName());

                if (System.IO.File.Exists(strProjectFile))
                {
                    System.Text.StringBuilder lpReturnedString = new System.Text.StringBuilder(255);

                    // GetPrivateProfileString returns the number of characters copied. A result of
                    // 0 means the Directory key is missing or empty, and the file is then treated
                    // as the older line-based format and rewritten as an INI file.
                    int nResult = Common.GetPrivateProfileString(Common.StartSection, Common.DirectoryKey, "", lpReturnedString, 255, strProjectFile);

                    if (nResult == 0)
                    {
                        // If opening fails, a message is shown and sr stays null. The file is
                        // still deleted and rewritten below, with empty values.
                        StreamReader sr = null;
                        try
                        {
                            sr = new StreamReader(strProjectFile);
                        }
                        catch (Exception exp)
                        {
                            string strMessage = string.Format("{0}({1})"
                               , exp.Message, NSSharedEdit.EXCEPTION_CODE.ReadInitFile);
                            System.Windows.Forms.MessageBox.Show(strMessage);
                            MainWindow.SetFocus();
                        }

                        string lastPath = "";
                        string lastFile = "";
                        string lastLanguage = "";
                        string lastQuickMenu = "";

                        System.Collections.ArrayList alRecent = new System.Collections.ArrayList();

                        if (sr != null)
                        {
                            try
                            {
                                lastPath = sr.ReadLine();
                                lastFile = sr.ReadLine().ToUpper();
                                lastLanguage = sr.ReadLine();
                            }
                            catch (Exception exp)
                            {
                                lastLanguage = MainWindow.englishCulture.ToString();
                            }

                            try
                            {
                                lastQuickMenu = sr.ReadLine();
                            }
                            catch { }

                            // Recent File List
                            try
                            {
                                string strTemp = sr.ReadLine();
                                if (strTemp == "[Recent File Lists]")
                                {
                                    // Reads at most MaxFileListCount lines after the marker. Blank
                                    // or missing lines are skipped but still count toward that
                                    // limit.
                                    for (int nIndex = 0; nIndex < Common.MaxFileListCount; nIndex++)
                                    {
                                        string sItem = sr.ReadLine();
                                        if (sItem != null && sItem.Trim().Length > 0)
                                        {
                                            alRecent.Add(sItem);
                                        }
                                    }
                                }
                            }
                            catch (Exception exp)
                            {
                            }
                        }

                        if (sr != null)
                        {
                            // The reader is closed before the file is deleted, so the delete does
                            // not fail on an open handle.
                            sr.Close();
                            sr.Dispose();
                        }

                        // 파일을 지워야 한다.
                        System.IO.File.Delete(strProjectFile);

                        Common.WritePrivateProfileString(Common.StartSection, Common.DirectoryKey, lastPath, strProjectFile);
                        Common.WritePrivateProfileString(Common.StartSection, Common.ProjectKey, lastFile, strProjectFile);
                        Common.WritePrivateProfileString(Common.StartSection, Common.LanguageKey, lastLanguage, strProjectFile);
                        Common.WritePrivateProfileString(Common.StartSection, Common.QuickMenuKey, lastQuickMenu, strProjectFile);
                        Common.WritePrivateProfileString(Common.StartSection, Common.AutoRunWelrozaXKey, blnAutoStart.ToString(), strProjectFile);
                        // Recent File List
                        for (int nIndex = 0; nIndex < alRecent.Count; nIndex++)
                        {
                            string sValue = (string)alRecent[nIndex];
                            // Recent files are stored under keys 0, 1, 2 and so on. Skipped blank
                            // lines leave no gaps, so three kept entries become keys 0 to 2.
                            Common.WritePrivateProfileString(Common.FilesSection, nIndex.ToString(), sValue, strProjectFile);
                        }
                    }
                    else
                    {
                        // PROJECT LASY LANGUAGE
                        lpReturnedString = new System.Text.StringBuilder(255);
                        // The file is already in INI form here. Only a stored value equal to the
                        // Korean culture name switches this thread's culture; any other value
                        // stays English.
                        nResult = Common.GetPrivateProfileString(Common.StartSection, Common.LanguageKey, "", lpReturnedString, 255, strProjectFile);

                        if (nResult > 0)
                        {
                            if (lpReturnedString.ToString() == MainWindow.koreanCulture.ToString())
                            {
                                Thread.CurrentThread.CurrentUICulture = MainWindow.koreanCulture;
                                Thread.CurrentThread.CurrentCulture = MainWindow.koreanCulture;
                            }
                        }

                        lpReturnedString = new System.Text.StringBuilder(255);
                        nResult = Common.GetPrivateProfileString(Common.StartSection, Common.AutoRunWelrozaXKey, "", lpReturnedString, 255, strProjectFile);
                        if (nResult > 0)
                        {
                            // An unparsable value means True. A missing key is written back as
                            // "True", so later runs find it.
                            if (Boolean.TryParse(lpReturnedString.ToString(), out blnAutoStart) == false)                                
                                blnAutoStart = true;                            
                        }
                        else
                        {
                            Common.WritePrivateProfileString(Common.StartSection, Common.AutoRunWelrozaXKey, blnAutoStart.ToString(), strProjectFile);
                        }
                    }
                }

                if (blnAutoStart == true)
                {
                    Process[] prcs = Process.GetProcessesByName("WelrozaX");
                    // The runtime is launched whenever the number of WelrozaX processes is
                    // anything other than exactly one, so a count of two or more also triggers a
                    // launch.
                    if (prcs == null || prcs.Length != 1)
                    {
                        Boolean result = false;
                        String path = null;
                        // Looks up the CLSID registered under the program's registry name. It then
                        // reads the default value of that CLSID's LocalServer32 key as the
                        // executable path. The path is used only if it is non-empty and the file
                        // exists.
                        RegistryKey clsidkey = (RegistryKey)Registry.ClassesRoot.OpenSubKey(String.Format("{0}\\CLSID", Common.getProgramRegName()));
                        if (clsidkey != null)
                        {	
							object o = clsidkey.GetValue("");					
							String clsid = "";
							if(o != null)
							{
								clsid = o.ToString();
								o = null;
								String subkey = String.Format("CLSID\\{0}\\LocalServer32", clsid);
								o = (RegistryKey)Registry.ClassesRoot.OpenSubKey(subkey);
								if (o != null)
								{
									path = (String)((RegistryKey)o).GetValue("");
									if (path != null && path.Length > 0)
									{
										result = true;
									}
								}
							}							
                        }

                        if (result == true && System.IO.File.Exists(path) == true)
                        {
                            try
                            {
                                Process.Start(path);
                            }
                            catch (System.Exception exp)
                            {
                                System.Windows.MessageBox.Show(exp.Message);
                            }

                            // This label update is posted after the launch attempt, whether or not
                            // Process.Start threw.
                            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(() =>
                            {
                                this.lblKeyLock.Text = String.Format(ResourceClass.rcManager.GetString("MSG_RUN_CIMONX"), NSCommon.Common.getProgramName()); 
                            }));
                        }
                    }
                }

                // The module is loaded before its version is read and passed to Common.
                NSSharedEdit.SharedEdit.loadModule();

                Common.setBinaryVersion(NSSharedEdit.SharedEdit.getVersion());

                Thread.Sleep(1000);

                // MainWindow is created and shown on the UI thread before the splash closes.
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Action(() =>
                {
                    MainWindow mw = new MainWindow();
                    mw.Show();

                    this.Close();
                }));
            }
        }
    }
}
