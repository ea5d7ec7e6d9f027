/*
 * Starts the server unless another server process is already running. With no other process (-1
 * from Common.isServerRun), it shows LogoForm and then MobileServer. Otherwise it locates the
 * running server's window by title and brings it to the front.
 */
using System;
using System.Windows.Forms;
using NSCommon;
using System.Diagnostics;

namespace NSServer
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Boolean bRun = false;

            int unCurProcessId = Process.GetCurrentProcess().Id;
            int pid = Common.isServerRun(unCurProcessId);
            if (pid == -1)
            {
                bRun = true;
            }
            
            if (bRun)
            {
                Application.Run(new LogoForm());

                // Application.Run blocks until LogoForm closes, so the server window opens only
                // afterwards.
                Application.Run(new MobileServer());
            }
            else
            {
                // pid is the running server process, whose main window title is used to locate its
                // window.
                Process process = Process.GetProcessById(pid);

                string currentRunTitle = null;

                currentRunTitle = process.MainWindowTitle;

                // Mono answers "null" for another process's window title: there the title is the one
                // updateUI gives the server window.
                if (Type.GetType("Mono.Runtime") != null)
                    currentRunTitle = string.Format("{0}{1}", ResourceClass.rcManager.GetString("MAIN_TITLE"), Common.getProgramVersion());

                IntPtr hWnd = Common.FindWindow(null, currentRunTitle);

                Common.ShowWindow(hWnd, 1);

                Common.SetForegroundWindow(hWnd);

                process = null;
            }
        }
    }

}
