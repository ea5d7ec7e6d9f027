/*
 * Gathers shared static helpers: Win32 declarations for reading and writing INI files and for
 * finding and raising windows, fixed program strings and INI section and key names, a process-wide
 * binary version, a cached EUC-KR encoding, and checks for other running server or designer
 * processes. The INI and window functions are plain P/Invoke declarations with no wrapper logic.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace NSCommon
{
    public class Common
    {
        //--------------------------------------------------
        // Member variable
        //--------------------------------------------------
        //-- WelrozaAccess Window show attribute
        public const Int32 SW_SHOWNORMAL = 1;

        //-- ini file management
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern Int32 GetPrivateProfileString(
            String section,
            String key,
            String def,
            System.Text.StringBuilder retVal,
            Int32 size,
            String filepath
        );

        /// <summary>
        /// Win32 call that writes val under key in the given section of the INI file at filepath,
        /// and returns nonzero on success.
        /// </summary>
        [DllImport("kernel32.dll", CallingConvention = CallingConvention.Winapi)]
        public static extern Int32 WritePrivateProfileString(
            String section,
            String key,
            String val,
            String filepath
        );

        //-- WelrozaAccess Window non-attribute function
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr FindWindow(String strClassName, String strWindowName);

        [DllImport("user32")]
        public static extern int SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// nCmdShow takes a Win32 show command such as SW_SHOWNORMAL above; pairs with FindWindow
        /// to get the handle and SetForegroundWindow to raise it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)] 
        public static extern bool ShowWindow (IntPtr hWnd, Int32 nCmdShow);
        
        /// <summary>
        /// Static, so one value is shared by the whole process; it stays -1 until setBinaryVersion
        /// is called.
        /// </summary>
        private static Int32 m_BinaryVersion = -1;

        // Korean (EUC-KR) code page
        private static System.Text.Encoding m_euc_kr = System.Text.Encoding.GetEncoding(51949);

        //--------------------------------------------------
        // Member method
        //--------------------------------------------------
        public static String getProgramName() { return "WelrozaX"; }
        public static String getProgramRegName() { return "WelrozaX.Document"; }
        /// <summary>
        /// The returned name ends with CR and LF, so callers that print it get a line break after
        /// it.
        /// </summary>
        public static String getCompanyName() { return "WELROZA CO., LTD\r\n"; }
        public static String getProgramVersion() { return "V1.7.6"; }
        public static String getInitFileName() { return "WelrozaMobile.ini"; }
        public static Int32 getBinaryVersion() { return m_BinaryVersion; }
        public static void setBinaryVersion(Int32 nVersion) { m_BinaryVersion = nVersion; }
        public static String StartSection { get { return "Start"; } }
        public static String FilesSection { get { return "Files"; } }
        public static String DirectoryKey { get { return "Directory"; } }
        public static String ProjectKey { get { return "Project"; } }
        public static String LanguageKey { get { return "Language"; } }
        public static String QuickMenuKey { get { return "Quick"; } }
        public static String AutoRunWelrozaXKey { get { return "AutoRunWelrozaX"; } }
        /// <summary>
        /// Fixed limit of 10, returned as a constant rather than read from the INI file.
        /// </summary>
        public static Int32 MaxFileListCount { get { return 10; } }

        /// <summary>
        /// It provides the Korean (EUC-KR) CodePage.
        /// </summary>
        public static System.Text.Encoding getEUCKREncoding() { return m_euc_kr; }

        /// <summary>
        /// Server가 동작중인지 확인한다.
        /// </summary>
        public static int isServerRun(int nProcessID)
        {
            // GetProcessesByName returns an empty array when no process matches, in which case the
            // loop does not run and the method returns -1.
            Process[] myArray = Process.GetProcessesByName("MobileServer");
            if (myArray != null)
            {
                foreach (Process p in myArray)
                {
                    // Returns the Id of the first MobileServer process whose Id differs from
                    // nProcessID, so a running server can pass its own Id to find another
                    // instance. Example: processes 100 and 200 running, caller passes 100, the
                    // result is 200; only 100 running gives -1.
                    if (p.Id != nProcessID)
                    {
                        return p.Id;
                    }
                }

                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Designer가 동작중인지 확인한다.
        /// </summary>
        public static int isDesignerRun(int nProcessID)
        {
            // Same search as isServerRun, but for processes named MobileDesigner.
            Process[] myArray = Process.GetProcessesByName("MobileDesigner");
            if (myArray != null)
            {
                foreach (Process p in myArray)
                {
                    if (p.Id != nProcessID)
                    {
                        return p.Id;
                    }
                }

                return -1;
            }
            return -1;
        }
    }
}
