/*
 * Runs a UDP frame server in a Windows Forms window that logs to a list view and to LogMsgStorer.
 * The constructor reads the start-up file to set the project and UI language. On load the form
 * initialises the shared modules, binds one socket and starts four threads: they receive and
 * answer frames, recheck the key lock, drop idle tag clients and flush logs hourly. Each 1024-byte
 * frame is checksummed, passed through Communication.hasingCode, handed to a download or tag
 * handler that rewrites the shared buffer as the reply, and sent back. Tag clients live in a
 * static list keyed by IP text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Globalization;
using System.Threading;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Runtime.InteropServices;

using NSSharedRun;
using NSCommon;  

namespace NSServer
{
    #region MobilServer 클래스 정의
    /// <summary>
    /// The window owns the socket and the worker threads. FormLoad creates them and FormClosing
    /// tears them down, so no receiving happens before the form has loaded.
    /// </summary>
    public class MobileServer : System.Windows.Forms.Form
    {
        /* 상수 선언 */
        private const byte PROTOCOL_VER = 7;
        /// <summary>
        /// Every frame in and out uses this size. Bytes 0 to 1022 carry header and data, and byte
        /// 1023 holds the byte sum of the others. Replies reuse the request's received length, so a
        /// shorter datagram gets a shorter reply.
        /// </summary>
        private const int FRAME_TOTAL_BYTES = 1024;

        /// <summary>
        /// These are the two cultures updateUI switches between. The start-up file's language value
        /// is compared with the Korean culture's name, and any other value keeps English.
        /// </summary>
        public static CultureInfo m_EnglishCulture = new CultureInfo("en-US");
        public static CultureInfo m_KoreanCulture = new CultureInfo("ko-KR");

        /// <summary>
        /// Registered tag clients, keyed by the client's IP text alone; the port is stored in
        /// ClientInfo but is not part of the key, so two clients on one host share an entry. The
        /// list is static and synchronized because the receive thread adds and removes entries,
        /// threadClient removes stale ones and the static UpdateTagVal iterates it. Multi-step work
        /// takes the SyncRoot lock.
        /// </summary>
        static SortedList m_clientList = SortedList.Synchronized(new SortedList());
        /* UI 관련 변수 */
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ListView lstLog;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colTime;
        private System.Windows.Forms.ColumnHeader colMsg;
        private System.Windows.Forms.ColumnHeader colBlank;

        /// <summary>
        /// Bound once in initServer and then used by the receive thread for every ReceiveFrom and
        /// SendTo. It is closed in FormClosing, or in initServer when binding fails.
        /// </summary>
        private Socket m_UdpServerSocket = null;                        // UDP 통신 소켓
        /// <summary>
        /// Local address built from the down IP setting, with port DOWN_PORT_BASE plus the down
        /// port offset.
        /// </summary>
        private EndPoint m_LocalServerEP = null;                        // 로컬서버 EndPoint
        private int nRstCode = -1;                                   // UDP 접속 결과 코드

        /// <summary>
        /// These threads are started in FormLoad with the UI thread's culture. threadKeyLock also
        /// aborts and recreates the comm thread, so that field can be null while the server is
        /// suspended.
        /// </summary>
        private Thread m_CommThread = null;                             // 통신을 수행한는 스레드
        private Thread m_ChkClientThread = null;                        // 클라이언트를 관리하는 스레드
        private Thread m_KeyThread = null;                              // 키락 확인을 수행하는 스레드
        private Thread m_LogThread = null;                              // 로그를 정리하는 스레드
        
        /// <summary>
        /// Counts consecutive failed key-lock reads and is reset to 0 by the next successful read.
        /// threadKeyLock stops the comm thread once the count exceeds 49.
        /// </summary>
        private int m_KeyFailCount = 0;

        /// <summary>
        /// The single frame buffer that the receive thread fills and that each handler overwrites
        /// in place to become the reply. It holds one byte until initServer replaces it with
        /// FRAME_TOTAL_BYTES, so receiving must not start before initServer succeeds. Only the comm
        /// thread and the handlers it calls use it afterwards.
        /// </summary>
        private byte[] m_ReceiveBuffer = new byte[1];
        /// <summary>
        /// Stays true only while each start-up step succeeds: reading the start-up file,
        /// SharedRun.initModule and initServer. FormLoad starts the threads only if it is still
        /// true.
        /// </summary>
        private bool m_CanExecuteServer = true;
        /// <summary>
        /// True between Load and FormClosing. While it is set, addLogItem scrolls to the newest
        /// row.
        /// </summary>
        private bool m_IsFormLoaded = false;

        #region UI 코드
        /// <summary>
        /// Releases the designer components before the base form cleans up. The socket and threads
        /// are released separately in FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It builds a details-view list with a blank first column followed by
        /// type, time and message columns, applies texts and sizes from the form's resources, and
        /// attaches the Load and FormClosing handlers. updateUI later overwrites the column
        /// captions in the chosen language.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MobileServer));
            this.lstLog = new System.Windows.Forms.ListView();
            this.colBlank = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colTime = new System.Windows.Forms.ColumnHeader();
            this.colMsg = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lstLog
            // 
            this.lstLog.AccessibleDescription = null;
            this.lstLog.AccessibleName = null;
            resources.ApplyResources(this.lstLog, "lstLog");
            this.lstLog.BackColor = System.Drawing.Color.White;
            this.lstLog.BackgroundImage = null;
            this.lstLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colBlank,
            this.colType,
            this.colTime,
            this.colMsg});
            this.lstLog.Font = null;
            this.lstLog.FullRowSelect = true;
            this.lstLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstLog.Name = "lstLog";
            this.lstLog.ShowItemToolTips = true;
            this.lstLog.UseCompatibleStateImageBehavior = false;
            this.lstLog.View = System.Windows.Forms.View.Details;
            // 
            // colBlank
            // 
            resources.ApplyResources(this.colBlank, "colBlank");
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            // 
            // colTime
            // 
            resources.ApplyResources(this.colTime, "colTime");
            // 
            // colMsg
            // 
            resources.ApplyResources(this.colMsg, "colMsg");
            // 
            // MobileServer
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = null;
            this.Controls.Add(this.lstLog);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MobileServer";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.MobileServer_FormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MobileServer_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region 태그 값 갱신을 모든 클라이언트에 전달
        /// <summary>
        /// Passes a tag change on to every registered client. Holding the SyncRoot lock keeps other
        /// threads' adds and removals from changing the list while the index loop runs.
        /// </summary>
        public static void UpdateTagVal(object taginfo)
        {
            lock (m_clientList.SyncRoot)
            {
                for (int i = 0; i < m_clientList.Count; i++)
                {
                    ClientInfo client = (ClientInfo)m_clientList.GetByIndex(i);
                    client.UpdateTagVal(taginfo);
                }
            }
        }
        #endregion

        #region MobilServer 클래스 정의
        /// <summary>
        /// The order matters. The controls must exist before loadInitFile calls updateUI to set
        /// their captions, and the shared modules are loaded before their version is read and
        /// before the project path is stored in ModuleProject. A false result from loadInitFile is
        /// only acted on in FormLoad.
        /// </summary>
        public MobileServer()
        {
            InitializeComponent();
            SharedRun.loadModule();
            Common.setBinaryVersion(SharedRun.getVersion());
            m_CanExecuteServer = loadInitFile();
        }

        #region 초기 도담 파일을 읽는다.
        /// <summary>
        /// Reads the start-up file beside the executable to set ModuleProject's root path and
        /// project name and to choose the UI language. It returns true only when both a directory
        /// and a project name were found. If the directory key cannot be read as an INI value, the
        /// file is read as three plain lines: directory, project name, language. Otherwise the
        /// directory, project and language keys are used.
        /// </summary>
        public bool loadInitFile()
        {
            string path = Application.StartupPath;                     // 모바일 서버 실행 파일이 위치한 경로를 기억한다.
            string initFilePath = string.Format("{0}\\{1}", path, Common.getInitFileName());
            bool retVal = false;

            // ModuleProject is a shared instance. The path and name stored here are what
            // initServer and the file handlers read back later.
            ModuleProject moduleProject = ModuleProject.getInstance();

            if (File.Exists(initFilePath))
            {
                StringBuilder strBuffer = new StringBuilder(255);
                // GetPrivateProfileString returns the number of characters copied. A result of 0
                // means the key is absent or empty, and the file is then taken to be in the
                // line-based format.
                int nRetVal = Common.GetPrivateProfileString(Common.StartSection, Common.DirectoryKey, "", strBuffer, 255, initFilePath);
                if (nRetVal == 0)                                       // 파일이 이전 방식의 도담 파일일 경우
                {
                    StreamReader sr = null;
                    try
                    {
                        sr = new StreamReader(initFilePath);
                        string directory = sr.ReadLine();
                        // The project name is upper-cased here but not in the INI branch. If the
                        // file has fewer than two lines, ReadLine returns null and ToUpper throws;
                        // the catch then shows the message box and the method returns false.
                        string projectName = sr.ReadLine().ToUpper();
                        string language = sr.ReadLine();

                        if (directory != null && directory.Length > 0
                            && projectName != null && projectName.Length > 0)
                        {
                            string pmlPath = string.Format("{0}{1}\\{1}.pml", directory, projectName);
                            object[] param = new object[] { directory };

                            moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.SetRootProjectPath, param);
                            param = new object[] { projectName };
                            moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.SetProjectName, param);
                            // English is applied first so the captions are always set. It is
                            // replaced by Korean only when the third line is exactly the Korean
                            // culture's name, ko-KR.
                            updateUI(m_EnglishCulture);
                            if (language != null && language.Length > 0 && language == m_KoreanCulture.ToString())
                            {
                                updateUI(m_KoreanCulture);
                            }

                            retVal = true;
                        }
                    }
                    catch (Exception e)
                    {
                        string msg = string.Format("{0}({1})", e.Message, EXCEPTION_CODE.ReadInitFile);
                        MessageBox.Show(msg);
                    }
                    finally
                    {
                        // Close and Dispose run whether or not reading failed.
                        if (sr != null)
                        {
                            sr.Close();
                            sr.Dispose();
                        }
                    }
                }
                else                                                    // 간편 백업 도담 파일일 경우
                {
                    string directory = strBuffer.ToString();
                    strBuffer = new StringBuilder(255);
                    // The project key must also have a value. A directory without a project leaves
                    // retVal false and stores nothing in ModuleProject.
                    nRetVal = Common.GetPrivateProfileString(Common.StartSection, Common.ProjectKey, "", strBuffer, 255, initFilePath);
                    if (nRetVal > 0 && directory != null && directory.Length > 0)
                    {
                        string projectName = strBuffer.ToString();
                        string pmlPath = string.Format("{0}{1}\\{1}.pml", directory, projectName);
                        object[] param = new object[] { directory };

                        moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.SetRootProjectPath, param);
                        param = new object[] { projectName };
                        moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.SetProjectName, param);
                        updateUI(m_EnglishCulture);
                        strBuffer = new StringBuilder(255);
                        // If the language key is missing, the English captions set just above
                        // stay.
                        nRetVal = Common.GetPrivateProfileString(Common.StartSection, Common.LanguageKey, "", strBuffer, 255, initFilePath);
                        if (nRetVal > 0)
                        {
                            string language = strBuffer.ToString();
                            if ((language != null) && (language == m_KoreanCulture.ToString()))
                            {
                                updateUI(m_KoreanCulture);
                            }
                        }

                        retVal = true;
                    }
                }
            }
            else
            {
                // Without a start-up file the UI is English, the project path and name are
                // cleared, and false is returned. FormLoad then logs that the server is stopped
                // and never binds a socket.
                updateUI(m_EnglishCulture);
                object[] param = new object[] { "" };
                moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.SetRootProjectPath, param);
                param = new object[] { "" };
                moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.SetProjectName, param);                
            }

            return retVal;
        }
        #endregion

        #region UI 언어 설정
        /// <summary>
        /// Switches the calling thread's culture, so ResourceClass lookups here and in later
        /// insertLogMsg calls on this thread use that language. It then refreshes the title (title
        /// text followed by the program version) and the three captioned columns, and lets
        /// SharedRun update its own UI. FormLoad copies this culture to the worker threads, so
        /// their messages come out in the same language.
        /// </summary>
        private void updateUI(CultureInfo lang)
        {
            Thread.CurrentThread.CurrentCulture = lang;
            Thread.CurrentThread.CurrentUICulture = lang;            
            this.Text = string.Format("{0}{1}", ResourceClass.rcManager.GetString("MAIN_TITLE"), Common.getProgramVersion());
            colType.Text = ResourceClass.rcManager.GetString("COL_TYPE");
            colTime.Text = ResourceClass.rcManager.GetString("COL_TIME");
            colMsg.Text = ResourceClass.rcManager.GetString("COL_MSG");

            SharedRun.updateUI(lang);
        }
        #endregion

        #region 스레드 생성 Init 함수
        /// <summary>
        /// Creates and binds the UDP socket and sizes the frame buffer. It logs an alert and
        /// returns false when no project is set, an address does not parse or binding fails. The
        /// HMI address is checked only when the FEP port offset is not -1. The down address is
        /// always required because it is the one bound.
        /// </summary>
        public bool initServer()
        {
            ModuleProject moduleProject = ModuleProject.getInstance();
            string baseDir = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string projectName = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            if (projectName == null || projectName == "" || baseDir == null || baseDir == "")
            {
                insertLogMsg(ResourceClass.rcManager.GetString("NOT_OPEN_PROJECT"), (int)MSGTYPE.Alert);
                return false;
            }

            m_UdpServerSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // Setting ReuseAddress before Bind lets the bind succeed on an address another socket
            // already uses.
            m_UdpServerSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            try
            {
                ModuleNetwork moduleNetwork = ModuleNetwork.getInstance();
                // The HMI address and FEP port offset only gate the validation below. The down
                // address and down port offset decide where the socket binds.
                string hmiIpAddress = (string)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetIPAddress, null);
                int hmiPortNumber = (int)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);
                string selectIpAddress = (string)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetDownIPAddress, null);
                int mobilePortNumber = (int)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetDownPortOffset, null);

                IPAddress tryIpAddress = null;
                string msg = "";
                // IP주소의 유효성을 검사한다.
                if (hmiPortNumber != -1 && !IPAddress.TryParse(hmiIpAddress, out tryIpAddress))
                {
                    msg = string.Format(ResourceClass.rcManager.GetString("INVALID_IP_ADDRESS"), hmiIpAddress);
                    insertLogMsg(msg, (int)MSGTYPE.Alert);
                    return false;
                }

                IPAddress bindAddr = null;
                if (!IPAddress.TryParse(selectIpAddress, out bindAddr))
                {
                    msg = string.Format(ResourceClass.rcManager.GetString("INVALID_DOWN_IP_ADDRESS"), selectIpAddress);
                    insertLogMsg(msg, (int)MSGTYPE.Alert);
                    return false;
                }

                // The bound port is DOWN_PORT_BASE plus the configured down port offset.
                // threadComm uses the same sum when it builds its placeholder remote endpoint.
                m_LocalServerEP = (EndPoint)new IPEndPoint(bindAddr, (Communication.DOWN_PORT_BASE + mobilePortNumber));
                m_UdpServerSocket.Bind(m_LocalServerEP);

                // From here on the buffer is a full frame; until this point it holds a single
                // byte.
                m_ReceiveBuffer = new byte[FRAME_TOTAL_BYTES];

                return true;
            }
            catch (SocketException e)
            {
                insertLogMsg(e.Message + "(" + EXCEPTION_CODE.ServerSocket + ")", (int)MSGTYPE.Alert);
                // Shutdown is attempted only on a bound socket, and the socket is then closed.
                if (m_UdpServerSocket.IsBound) m_UdpServerSocket.Shutdown(SocketShutdown.Both);
                m_UdpServerSocket.Close();
                return false;
            }
        }
        #endregion     

        #region 폼의 로딩 이벤트 핸들러
        /// <summary>
        /// Registers this form with ModuleServer, then runs SharedRun.initModule and initServer in
        /// turn, each only if every earlier step succeeded. It starts the four worker threads with
        /// the UI thread's culture so their resource strings match the chosen language. If any step
        /// failed, only the stop message is logged and no thread is started.
        /// </summary>
        private void MobileServer_FormLoad(object sender, System.EventArgs e)
        {
            CheckForIllegalCrossThreadCalls = false;        // 스레드간의 컨트롤 객체의 호출을 허가한다.

            // This is set before any thread starts, so the log list scrolls for every message
            // logged from here on.
            m_IsFormLoaded = true;
            ModuleServer moduleServer = ModuleServer.getInstance();
            object[] param = new object[] { this };
            moduleServer.moduleCommand((int)PARAM_CODE_SERVER.SetMobileServer, param);

            if (m_CanExecuteServer == true)
                m_CanExecuteServer = SharedRun.initModule();

            if (m_CanExecuteServer == true)
                m_CanExecuteServer = initServer();

            string msg = "";
            if (m_CanExecuteServer == true)
            {
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // threadComm needs the socket and buffer prepared by initServer above.
                // threadKeyLock may later abort and restart it.
                ThreadStart threadStart = new ThreadStart(threadComm);
                m_CommThread = new Thread(threadStart);
                m_CommThread.CurrentCulture = culture;
                m_CommThread.CurrentUICulture = culture;
                m_CommThread.Start();

                threadStart = new ThreadStart(threadKeyLock);
                m_KeyThread = new Thread(threadStart);
                m_KeyThread.CurrentCulture = culture;
                m_KeyThread.CurrentUICulture = culture;
                m_KeyThread.Start();

                threadStart = new ThreadStart(threadClient);
                m_ChkClientThread = new Thread(threadStart);
                m_ChkClientThread.CurrentCulture = culture;
                m_ChkClientThread.CurrentUICulture = culture;
                m_ChkClientThread.Start();

                threadStart = new ThreadStart(threadLoging);
                m_LogThread = new Thread(threadStart);
                m_LogThread.CurrentCulture = culture;
                m_LogThread.CurrentUICulture = culture;
                m_LogThread.Start();
            }
            else
            {
                msg = ResourceClass.rcManager.GetString("SERVER_STOP");
                insertLogMsg(msg, (int)MSGTYPE.Alert);
            }
        }
        #endregion

        #region 폼이 닫히기 전 후로 스레드를 정지하는 처리
        /// <summary>
        /// Clearing m_IsFormLoaded first stops addLogItem from scrolling during shutdown. Modules
        /// are stopped and released, and pending log entries are written to file, before the
        /// threads are aborted; the socket is closed last. Each reference is checked and set to
        /// null, so a thread that was never started, or that threadKeyLock already cleared, is
        /// skipped.
        /// </summary>
        private void MobileServer_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            m_IsFormLoaded = false;
            SharedRun.stopModules();
            SharedRun.releaseModules();
            LogMsgStorer.writeFileForAllData();        

            if (m_CommThread != null)
            {
                m_CommThread.Abort();
                m_CommThread = null;
            }

            if (m_KeyThread != null)
            {
                m_KeyThread.Abort();
                m_KeyThread = null;
            }

            if (m_ChkClientThread != null)
            {
                m_ChkClientThread.Abort();
                m_ChkClientThread = null;
            }

            if (m_LogThread != null)
            {
                m_LogThread.Abort();
                m_LogThread = null;
            }

            if (m_UdpServerSocket != null)
            {
                if (m_UdpServerSocket.IsBound) m_UdpServerSocket.Shutdown(SocketShutdown.Both);
                m_UdpServerSocket.Close();
                m_UdpServerSocket = null;
            }
        }
        #endregion

        #region UI에 로그 메시지 추가
        /// <summary>
        /// Adds a message to the list and to LogMsgStorer, stamped with the local time as
        /// yyyy/MM/dd HH:mm:ss. The type code picks both the localized label and the color:
        /// Notification is black, Warming green and Alert red, and any other code gets an empty
        /// label in black. It is called from the UI thread and from every worker thread; the row is
        /// built on the caller's thread and then handed to addLogItem.
        /// </summary>
        public void insertLogMsg(string msg, int ntype)
        {
            DateTime dt = DateTime.Now;
            string strTime = dt.ToString("yyyy/MM/dd HH:mm:ss");
            Color fColor = Color.Black;
            string type = "";
            switch (ntype)
            {
                case (int)MSGTYPE.Notification:
                    type = ResourceClass.rcManager.GetString("NOTIFICATION");
                    break;
                case (int)MSGTYPE.Warming:
                    type = ResourceClass.rcManager.GetString("WARMMING");
                    fColor = Color.Green;
                    break;
                case (int)MSGTYPE.Alert:
                    type = ResourceClass.rcManager.GetString("ALERT");
                    fColor = Color.Red;
                    break;
            }
            ListViewItem item = new ListViewItem();
            item.SubItems.Add(type);
            item.SubItems.Add(strTime);
            item.SubItems.Add(msg);
            item.ToolTipText = msg;
            item.ForeColor = fColor;
            // The list is changed on the window's own thread (under Mono a ListView scrolled from
            // another thread waits forever); the calling thread does not wait for it.
            if (lstLog.InvokeRequired)
                lstLog.BeginInvoke(new AddLogItemDelegate(addLogItem), item);
            else
                addLogItem(item);
            
            // The message is stored for the hourly log file whatever happens to the list row, with
            // the same timestamp and label.
            LogMsgStorer.addItem(dt, type, msg);
        }

        private delegate void AddLogItemDelegate(ListViewItem item);

        /// <summary>
        /// Appends the row and refreshes the list. EnsureVisible targets the last item, which is
        /// the row just added, so the view follows new messages.
        /// </summary>
        private void addLogItem(ListViewItem item)
        {
            lstLog.Items.Add(item);
            lstLog.Refresh();            

            if (m_IsFormLoaded)
            {
                ListView.ListViewItemCollection itemCol = lstLog.Items;
                ListViewItem item2 = itemCol[itemCol.Count - 1];
                item2.EnsureVisible();
            }
        }
        #endregion 
        #endregion

        #region 스레드 함수 정의
        #region 라이센스 키를 검증하고, 통신 스레드를 정지한다.
        /// <summary>
        /// Reads the key lock every five minutes (300000 ms). The first failure logs an alert, and
        /// the count rises by one per failed check. At the 51st consecutive failure, when the count
        /// is 50 and so exceeds 49, about 250 minutes after the first, the comm thread is aborted
        /// and set to null. A successful read resets the count and starts the comm thread if none
        /// is running.
        /// </summary>
        private void threadKeyLock()
        {
            int check = -1;
            bool fExit = false;

            while (fExit == false)
            {
                try
                {
                	ModuleKeyLock moduleKeyLock = ModuleKeyLock.getInstance();
                    if (moduleKeyLock.readKeylockInfo() == false)
                    {
                        if (m_KeyFailCount == 0)
                        {
                            insertLogMsg(ResourceClass.rcManager.GetString("MSG_CANNOT_EXECUTE_SERVER_BECAUSE_CANNOT_READ_KEYLOCK"), (int)MSGTYPE.Alert);
                        }
                        else if (m_KeyFailCount > 49 && m_CommThread != null)
                        {
                            insertLogMsg(ResourceClass.rcManager.GetString("STOP_SERVER_FOR_KEY"), (int)MSGTYPE.Alert);
                            m_CommThread.Abort();
                            m_CommThread = null;                            
                        }
                        // check remembers the count reached by this failure, so the next pass can
                        // tell that the failure happened on the pass just before it.
                        check = ++m_KeyFailCount;
                    }
                    else
                    {
                        if (m_CommThread == null)
                        {
                            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                            ThreadStart threadStart = new ThreadStart(threadComm);
                            m_CommThread = new Thread(threadStart);
                            m_CommThread.CurrentCulture = culture;
                            m_CommThread.CurrentUICulture = culture;
                            m_CommThread.Start();
                        }
                        else if (check == m_KeyFailCount)
                        {
                            m_CommThread.Abort();
                            m_CommThread = null;                            
                            check = -1;
                        }
                        m_KeyFailCount = 0;
                    }
                }
                catch (ThreadAbortException)
                {
                    fExit = true;
                }
                catch (Exception e)
                {
                    string msg = e.Message + "(" + EXCEPTION_CODE.ReadKey + ")";
                    insertLogMsg(msg, (int)MSGTYPE.Alert);
                }
                Thread.Sleep(300000);
            }
        }
        #endregion 키락 확인 스레드

        #region 통신 스레드
        /// <summary>
        /// Receive loop. It starts the shared modules, logs the start message that applies (with or
        /// without an FEP port), then waits for one datagram at a time. Each frame is checked,
        /// passed through hasingCode and handed to a handler that rewrites m_ReceiveBuffer as the
        /// reply. Download handlers send their own replies; tag handlers return whether this loop
        /// should send one.
        /// </summary>
        private void threadComm()
        {
            // This runs on each start of the thread, including restarts by threadKeyLock.
            SharedRun.startModules();
            ModuleProject moduleProject = ModuleProject.getInstance();
            string baseDir = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string projectName = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
            bool fExit = false;
            string msg = "";
            ModuleNetwork moduleNetwork = ModuleNetwork.getInstance();           
            // The port offsets are read again here. hmiPortNumber only chooses which start message
            // is logged.
            int mobilePortNumber = (int)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetDownPortOffset, null);
            int hmiPortNumber = (int)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);
            if (hmiPortNumber != -1)
                insertLogMsg(ResourceClass.rcManager.GetString("SERVER_START_FEP"), (int)MSGTYPE.Notification);
            else
                insertLogMsg(ResourceClass.rcManager.GetString("SERVER_START"), (int)MSGTYPE.Notification);

            while (fExit == false)
            {
                try
                {
                    Encoding eucEncoding = Common.getEUCKREncoding();

                    // ReceiveFrom overwrites this endpoint with the sender's address and port. The
                    // values given here only supply an object of the right type.
                    EndPoint remoteEP = new IPEndPoint(IPAddress.None, (Communication.DOWN_PORT_BASE + mobilePortNumber));
                    // The same 1024-byte buffer is reused for every datagram. A datagram shorter
                    // than that leaves earlier bytes beyond recvSize in place, and the checksum
                    // below covers all 1023 bytes, not just those received.
                    int recvSize = m_UdpServerSocket.ReceiveFrom(m_ReceiveBuffer, ref remoteEP);
                    byte chkSum = 0;
                    int i;
                    // Byte arithmetic wraps, so the checksum is the sum modulo 256: bytes of 200
                    // and 100 with all others zero give 44. A mismatch logs a warning with the
                    // sender's address and drops the frame without a reply.
                    for (i = 0; i < 1023; i++)
                        chkSum += m_ReceiveBuffer[i];
                    if (chkSum != m_ReceiveBuffer[1023])
                    {
                        msg = string.Format(ResourceClass.rcManager.GetString("INVALID_FRAME_CHKSUM"), ((IPEndPoint)remoteEP).Address);
                        insertLogMsg(msg, (int)MSGTYPE.Warming);
                        continue;
                    }
                    // The check runs on the bytes as received, before hasingCode is applied to the
                    // first 1023. Replies are passed through hasingCode again and then summed, so
                    // the checksum covers the bytes as they travel.
                    m_ReceiveBuffer = Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);

                    int offset;
                    string dataFrame;
                    // 클라이언트-기간계 서버 통신의 다운로드용 프로토콜
                    if (m_ReceiveBuffer[0] == 0x21 && m_ReceiveBuffer[1] == 0x22)
                    {
                        // Download frames carry the command in byte 2 and text from byte 3. The
                        // last received byte is left out of the text: for a recvSize of 20, bytes
                        // 3 to 18 are decoded.
                        offset = 3;
                        dataFrame = eucEncoding.GetString(m_ReceiveBuffer, offset, recvSize - offset -1);
                        // Commands 0 to 3, 5 and 6 are handled. Any other value, including 4, only
                        // logs a warning and gets no reply.
                        switch (m_ReceiveBuffer[2])
                        {
                            case 0:     // 연결 설정
                                DownPingProc(dataFrame, recvSize, remoteEP);
                                break;
                            case 1:     // 로그인
                                DownLoginProc(dataFrame, recvSize, remoteEP);
                                break;
                            case 2:     // 파일 리스트 요구
                                DownFileListProc(recvSize, remoteEP);
                                break;
                            case 3:     // 파일 전송 요구
                                DownFileProc(dataFrame, recvSize, remoteEP);
                                break;
                            case 5:     // 알람 파일 리스트 요구
                                DownAlarmFileListProc(recvSize, remoteEP);
                                break;
                            case 6:     // 알람 파일 전송 요구
                                DownAlarmFileProc(dataFrame, recvSize, remoteEP);
                                break;
                            default:
                                insertLogMsg(ResourceClass.rcManager.GetString("INVALID_CMD_CODE"), (int)MSGTYPE.Warming);
                                break;
                        }
                    }
                    // 클라이언트-기간계 서버 통신의 통신 용 프로토콜
                    else
                    {
                        // Tag frames carry the command in byte 0 and text from byte 2 to the end
                        // of the datagram. Byte 1 is overwritten below with the reply status.
                        offset = 2;
                        dataFrame = eucEncoding.GetString(m_ReceiveBuffer, offset, recvSize - offset);

                        IPAddress ipAddress = ((IPEndPoint)remoteEP).Address;
                        int nPort = ((IPEndPoint)remoteEP).Port;
                        // The client key is the sender's IP text, matching how FepPingProc
                        // registers clients.
                        string strKey = string.Format("{0}", ipAddress.ToString());
                        bool fSend = false;
                        bool fSubcribe = false;
                        switch (m_ReceiveBuffer[0])
                        {
                            case 0:
                                fSend = FepWriteProc(dataFrame, strKey);
                                break;
                            case 1:
                                fSend = FepBlockRegProc(dataFrame, strKey);
                                break;
                            case 2:
                                fSend = FepBlockReadProc(strKey);
                                fSubcribe = true;
                                break;
                            case 3:
                                fSend = FepPingProc(dataFrame, strKey, nPort);
                                break;
                            case 6:
                                fSend = FepNakProc(strKey);
                                break;
                            case 7:
                                fSend = FepByeProc(dataFrame, strKey, nPort);
                                break;
                        }

                        if (fSend == true)
                        {
                            // For a block read, the reply is saved in the client's buffer together
                            // with the current time. The copy is made before bytes 0 and 1 are set
                            // and before hasingCode runs. FepNakProc can then resend it, and
                            // threadClient sees the client as active.
                            if (fSubcribe && m_clientList.ContainsKey(strKey))
                            {
                                ClientInfo client = (ClientInfo)m_clientList[strKey];
                                byte[] sendingBuffer = client.getBuffer();
                                Array.Copy(m_ReceiveBuffer, 0, sendingBuffer, 0, FRAME_TOTAL_BYTES);
                                client.setSendingTime(DateTime.Now);
                            }
                            // A sender that is not in the client list, such as one whose ping was
                            // refused, gets 0x06 in byte 0 of the reply.
                            if (!m_clientList.ContainsKey(strKey))
                            {
                                m_ReceiveBuffer[0] = 0x06;
                            }
                            ModuleDB moduleDB = ModuleDB.getInstance();
                            // Byte 1 of every tag reply reports ModuleDB's busy flag: 0x77 when
                            // busy, 0x73 otherwise.
                            bool status = (bool)moduleDB.moduleCommand((int)PARAM_CODE_DB.GetBusy, null);
                            m_ReceiveBuffer[1] = (status) ? (byte)0x77 : (byte)0x73;
                            m_ReceiveBuffer = Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);
                            chkSum = 0;
                            for (i = 0; i < 1023; i++)
                                chkSum += m_ReceiveBuffer[i];
                            m_ReceiveBuffer[1023] = chkSum;
                            // The reply is sent with the request's length. Only the first recvSize
                            // bytes reach the client, and the checksum byte goes out only when a
                            // full frame was received.
                            nRstCode = m_UdpServerSocket.SendTo(m_ReceiveBuffer, recvSize, SocketFlags.None, remoteEP);
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    fExit = true;
                }
                catch (Exception ex)
                {
                    // ConnectionReset is not logged; on Windows a UDP socket reports it on a later
                    // receive when an earlier reply drew an ICMP port-unreachable answer. Every
                    // other exception is logged with its stack trace, and the loop continues with
                    // the next datagram.
                    SocketException se = ex as SocketException;

                    if (se == null || (se.SocketErrorCode != SocketError.ConnectionReset))
                    {
                        msg = ex.Message + "\r\n" + ex.StackTrace + "(" + EXCEPTION_CODE.CommThread + ")";
                        insertLogMsg(msg, (int)MSGTYPE.Alert);
                    }
                }
                Thread.Sleep(1);

            }
        }

        #region Downloading Protocol Handling
        #region 연결 설정/확인
        /// <summary>
        /// Answers a download connection request. The project name is the text before the first
        /// NUL, and ModuleNetwork decides from project, IP and port whether the node is registered.
        /// Unlike the tag ping, no client entry is created. On success the reply is the request
        /// frame with byte 3 set to 0x07.
        /// </summary>
        private void DownPingProc(string strDataFrame, int recvSize, EndPoint remoteEP)
        {
            string msg = string.Format(ResourceClass.rcManager.GetString("CLIENT_CONNECTED"), ((IPEndPoint)remoteEP).Address);
            insertLogMsg(msg, (int)MSGTYPE.Notification);

            string[] token = strDataFrame.Split('\0');
            string projectName = token[0];            

            ModuleNetwork moduleNetwork = ModuleNetwork.getInstance();
            IPAddress ipAddress = ((IPEndPoint)remoteEP).Address;
            int nPort = ((IPEndPoint)remoteEP).Port;
            string strKey = string.Format("{0}", ipAddress.ToString());
            object[] param = new object[] { projectName, strKey, nPort };
            if ((bool)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.IsValidNode, param) == false)   // 등록 되지 않은 노드일 경우
            {
                insertLogMsg(ResourceClass.rcManager.GetString("INVALID_NODE"), (int)MSGTYPE.Warming);
                m_ReceiveBuffer[2] = 0x04;      // NAK(로그인 실패)로 간주하게 코드를 반환한다.
            }
            else
                m_ReceiveBuffer[3] = 0x07;

            Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);
            byte chkSum = 0;
            for (int i = 0; i < 1023; i++)
                chkSum += m_ReceiveBuffer[i];
            m_ReceiveBuffer[1023] = chkSum;
            nRstCode = m_UdpServerSocket.SendTo(m_ReceiveBuffer, recvSize, SocketFlags.None, remoteEP);
        }
        #endregion

        #region 로그인
        /// <summary>
        /// Expects 'ID,password,project' and allows commas in the password: everything between the
        /// first and the last comma is taken as the password. For 'op,pa,ss,PLANT' the tokens are
        /// op, pa, ss and PLANT, and the password becomes 'pa,ss'; the last token is not read.
        /// ModuleSecurity returns the login level, where -1 means refusal, and fills loginInfo.
        /// </summary>
        private void DownLoginProc(string strDataFrame, int recvSize, EndPoint remoteEP)
        {
            string[] tokens = strDataFrame.Split(',');
            // A frame with fewer than three fields gets only a warning and no reply.
            if (tokens.Length < 3)      // ID, 패스워드, 프로젝트명 식으로 넘어와야 한다.
            {
                insertLogMsg(ResourceClass.rcManager.GetString("INVALID_FRAME_TYPE"), (int)MSGTYPE.Warming);
                return;
            }

            int loginLevel = -1;
            insertLogMsg(ResourceClass.rcManager.GetString("TRY_LOGIN"), (int)MSGTYPE.Notification);
            string passWord = tokens[1];
            if (tokens.Length > 3)
            {
                for (int i = 2; i < (tokens.Length - 1); i++)
                {
                    passWord += ',';
                    passWord += tokens[i];
                }
            }
            LoginInfo loginInfo = new LoginInfo();
            object[] param = new object[] { tokens[0], passWord, loginInfo };
            ModuleSecurity moduleSecurity = ModuleSecurity.getInstance();
            loginLevel = (int)moduleSecurity.moduleCommand((int)PARAM_CODE_SECURITY.Login, param);
            if (loginLevel != -1)
            {
                Encoding eucEncoding = Common.getEUCKREncoding();
                ModuleProject moduleProject = ModuleProject.getInstance();
                string projectName = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
                // The success reply is written as text from byte 3: the current project name, a
                // comma, the level digits, a comma, then the user's start page and a comma, or
                // just the comma when there is no start page. Project PLANT, level 2 and no start
                // page give 'PLANT,2,,' in bytes 3 to 11. The bytes after that keep what the
                // request had.
                int offset = 3;
                byte[] data = eucEncoding.GetBytes(projectName);
                int dataLength = data.Length;
                data.CopyTo(m_ReceiveBuffer, offset);
                offset += dataLength;
                m_ReceiveBuffer[offset++] = 0x2C;
                string strLoginLevel = loginLevel.ToString();
                byte[] level = eucEncoding.GetBytes(strLoginLevel);
                int levelLen = level.Length;
                level.CopyTo(m_ReceiveBuffer, offset);
                offset += levelLen;
                m_ReceiveBuffer[offset++] = 0x2C;
                string startPage = loginInfo.UserStartPage;

                if (startPage.Length > 0)
                {
                    byte[] startPg = eucEncoding.GetBytes(startPage);
                    int startPgLen = startPg.Length;
                    startPg.CopyTo(m_ReceiveBuffer, offset);
                    offset += startPgLen;
                    m_ReceiveBuffer[offset++] = 0x2C;
                }
                else
                    m_ReceiveBuffer[offset++] = 0x2C;

                m_ReceiveBuffer = Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);
                byte chkSum = 0;
                for (int i = 0; i < 1023; i++)
                    chkSum += m_ReceiveBuffer[i];
                m_ReceiveBuffer[1023] = chkSum;
                nRstCode = m_UdpServerSocket.SendTo(m_ReceiveBuffer, recvSize, SocketFlags.None, remoteEP);

                string msg = string.Format(ResourceClass.rcManager.GetString("OK_LOGIN"), tokens[0]);
                insertLogMsg(msg, (int)MSGTYPE.Notification);
            }
            else
            {
                // A refused login gets 0x04 in byte 2, the same code DownPingProc uses for an
                // unknown node, with the rest of the request frame echoed back.
                m_ReceiveBuffer[2] = 0x04;
                m_ReceiveBuffer = Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);
                byte chkSum = 0;
                for (int i = 0; i < 1023; i++)
                    chkSum += m_ReceiveBuffer[i];
                m_ReceiveBuffer[1023] = chkSum;
                nRstCode = m_UdpServerSocket.SendTo(m_ReceiveBuffer, recvSize, SocketFlags.None, remoteEP);
                insertLogMsg(ResourceClass.rcManager.GetString("INVALID_USER"), (int)MSGTYPE.Alert);
            }
        }
        #endregion

        #region 파일 리스트 전송
        /// <summary>
        /// Serves the project folder's file list in frames. The client sends byte 3 as 0 or as the
        /// frame total it was told, and byte 4 as the frame it wants. The list is rebuilt on every
        /// request, and the requested slice is copied into bytes 5 to 1022.
        /// </summary>
        private void DownFileListProc(int recvSize, EndPoint remoteEP)
        {
            Encoding eucEncoding = Common.getEUCKREncoding();            
            insertLogMsg(ResourceClass.rcManager.GetString("REQUEST_FILE_LIST"), (int)MSGTYPE.Notification);
            ModuleProject moduleProject = ModuleProject.getInstance();
            string baseDir = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string projectName = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
            // The root path is joined to the project name with no separator, as elsewhere in this
            // class, so the stored root must end with one.
            DirectoryInfo dirInfo = new DirectoryInfo(baseDir + projectName);
            FileInfo[] files = dirInfo.GetFiles();
            bool[] encodingCheck = new bool[files.Length];
            ulong fileListSize = 0;
            string strFileList = null;
            ushort nFileCount = 0;
            bool foundPml = false;
            for (int i = 0; i < files.Length; i++)
            {
                string fileName = files[i].Name;
                // Each name is encoded and decoded again, and the result is tested for the
                // characters * | \ : " < > / ?. A name whose round-tripped form contains any of
                // them is left out of the list and logged.
                byte[] encNam = eucEncoding.GetBytes(fileName);
                string strName = eucEncoding.GetString(encNam);
                if (Regex.IsMatch(strName, "[\\*\\|\\\\\\:\"<>/\\?]+"))
                {
                    encodingCheck[i] = false;
                    string msg = string.Format(ResourceClass.rcManager.GetString("IGNORE_INVALID_FILE_NAME"), fileName);
                    insertLogMsg(msg, (int)MSGTYPE.Warming);
                    continue;
                }
                else
                    encodingCheck[i] = true;

                if (nFileCount > 0)
                    strFileList += ",";
                strFileList += fileName;
                nFileCount++;

                // The listing is accepted only if the project's .PML file is present, compared
                // against the upper-cased file name.
                string projPmlFile = string.Format("{0}.PML", projectName);
                if (!foundPml && (fileName.ToUpper() == projPmlFile))
                    foundPml = true;
            }

            byte chkSum = 0;
            // Without the project file, or without any listable file, the reply carries 0x04 in
            // byte 2 and no list.
            if (foundPml == false || nFileCount == 0)
            {
                m_ReceiveBuffer[2] = 0x04;
                m_ReceiveBuffer = Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);
                for (int i = 0; i < (1023); i++)
                    chkSum += m_ReceiveBuffer[i];
                m_ReceiveBuffer[1023] = chkSum;
                nRstCode = m_UdpServerSocket.SendTo(m_ReceiveBuffer, recvSize, SocketFlags.None, remoteEP);
                insertLogMsg(ResourceClass.rcManager.GetString("NO_FILES"), (int)MSGTYPE.Warming);
                return;
            }

            uint[] fileLengths = new uint[nFileCount];
            FILE_DATE_TIME[] fileMTimes = new FILE_DATE_TIME[nFileCount];
            // A second pass over the same files skips those rejected above, so fileLengths and
            // fileMTimes line up with the names in strFileList. Only the year modulo 100 is kept
            // in its byte: a year ending in 31 stores 31.
            for (int i = 0, j = 0; i < files.Length; i++)
            {
                if (encodingCheck[i] == false)
                    continue;
                fileLengths[j] = (uint)files[i].Length;
                DateTime lastWriteTime = files[i].LastWriteTime;
                fileMTimes[j].Year = (byte)(lastWriteTime.Year % 100);
                fileMTimes[j].Month = (byte)lastWriteTime.Month;
                fileMTimes[j].Day = (byte)lastWriteTime.Day;
                fileMTimes[j].Hour = (byte)lastWriteTime.Hour;
                fileMTimes[j].Minute = (byte)lastWriteTime.Minute;
                fileMTimes[j].Second = (byte)lastWriteTime.Second;

                string dateString = "{0:x}년{1:x}월{2:x}일{3:x}시{4:x}분{5:x}초";
                string strDate = string.Format(dateString, fileMTimes[j].Year, fileMTimes[j].Month, fileMTimes[j].Day, fileMTimes[j].Hour, fileMTimes[j].Minute, fileMTimes[j].Second);
                j++;
            }
            byte[] eucStringBytes = eucEncoding.GetBytes(strFileList);
            // Payload layout: a 2-byte file count, then for each file a 4-byte length and the
            // marshalled FILE_DATE_TIME, then the comma-separated names. The size reserves 12
            // bytes per file for those two fields. Three files whose name list takes 17 bytes give
            // 2 + 36 + 17 = 55 bytes.
            fileListSize += (ulong)(2 + (nFileCount * 12) + eucStringBytes.Length);

            int offset = 0x03;
            // Each frame carries up to 1018 payload bytes: 1024 minus the 5 header bytes and the
            // checksum. A 2100-byte list gives 2100 / 1018 = 2 with 64 left over, so 3 frames, the
            // last holding 64 bytes.
            ushort frameSize = FRAME_TOTAL_BYTES - 6;
            byte nFrameTotCount = (byte)(fileListSize / frameSize);
            int nRestSize = (int)(fileListSize % frameSize);
            if (nRestSize != 0) nFrameTotCount++;

            // A non-zero total from the client that differs from the freshly computed one means
            // the list changed between requests. The request is logged and not answered.
            if ((m_ReceiveBuffer[offset] != 0x00) && (m_ReceiveBuffer[offset] != nFrameTotCount))
            {
                insertLogMsg(ResourceClass.rcManager.GetString("MISSMATCH_FRAME_INFO"), (int)MSGTYPE.Warming);
                return;
            }
            m_ReceiveBuffer[offset++] = nFrameTotCount;
            byte nCurSeqCount = m_ReceiveBuffer[offset++];

            byte[] buToSendBuffer = new byte[fileListSize];
            offset = 0;
            byte[] numOFile = System.BitConverter.GetBytes(nFileCount);
            numOFile.CopyTo(buToSendBuffer, offset);
            offset += 2;
            for (int k = 0; k < fileLengths.Length; k++)
            {
                byte[] fileInfo = System.BitConverter.GetBytes(fileLengths[k]);
                fileInfo.CopyTo(buToSendBuffer, offset);
                offset += 4;
                byte[] fDate = StructureToByte(fileMTimes[k]);
                fDate.CopyTo(buToSendBuffer, offset);
                offset += Marshal.SizeOf(typeof(FILE_DATE_TIME));
            }
            eucStringBytes.CopyTo(buToSendBuffer, offset);

            offset = 5;
            // The payload area is cleared first, so a short last frame ends in zeros. Only the
            // last frame copies the remainder: in the 2100-byte example, frame 2 copies 64 bytes
            // starting at offset 2036.
            Array.Clear(m_ReceiveBuffer, offset, frameSize);
            if (nCurSeqCount == (nFrameTotCount - 1))
            {
                Array.Copy(buToSendBuffer, (nCurSeqCount * frameSize), m_ReceiveBuffer, offset, nRestSize);
            }
            else
            {
                Array.Copy(buToSendBuffer, (nCurSeqCount * frameSize), m_ReceiveBuffer, offset, frameSize);
            }

            m_ReceiveBuffer = Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);
            for (int i = 0; i < (1023); i++)
                chkSum += m_ReceiveBuffer[i];
            m_ReceiveBuffer[1023] = chkSum;
            nRstCode = m_UdpServerSocket.SendTo(m_ReceiveBuffer, recvSize, SocketFlags.None, remoteEP);
        }
        #endregion

        #region 프로젝트 파일 전송
        /// <summary>
        /// Sends one frame of a project file. The request text is 'name,total,sequence', and
        /// Path.GetFileName keeps only the last path part of the name, so only files directly in
        /// the project folder are reached. The whole file is read on every request, and the
        /// requested 1016-byte slice is returned.
        /// </summary>
        private void DownFileProc(string strDataFrame, int recvSize, EndPoint remoteEP)
        {
            ModuleProject moduleProject = ModuleProject.getInstance();
            string baseDir = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string projectName = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            string[] reqTokens = strDataFrame.Split(',');
            if (reqTokens.Length <= 1)
                return;
            string strFilePath = string.Format("{0}{1}\\{2}", baseDir, projectName, Path.GetFileName(reqTokens[0]));
            bool fFileExists = File.Exists(strFilePath);
            if (fFileExists)
            {
                FileStream fs = null;
                BinaryReader br = null;
                try
                {
                    FileInfo fInfo = new FileInfo(strFilePath);
                    fs = new FileStream(strFilePath, FileMode.Open, FileAccess.Read);
                    br = new BinaryReader(fs);
                    byte[] fileData = br.ReadBytes((int)fInfo.Length);
                    byte chkSum = 0;
                    int offset = 3;
                    string msg = null;

                    // Each frame carries 1016 payload bytes. Bytes 3-4 hold the frame count and
                    // bytes 5-6 the sequence, both as ushort in BitConverter's byte order, and
                    // data runs from byte 7 to 1022. A 2500-byte file gives 2 full frames and 468
                    // bytes left, so 3 frames; frame 2 copies 468 bytes starting at offset 2032.
                    ushort frameSize = FRAME_TOTAL_BYTES - 8;
                    ushort nFraCount = (ushort)(fInfo.Length / frameSize);
                    ushort nRestSize = (ushort)(fInfo.Length % frameSize);
                    if (nRestSize != 0) nFraCount++;

                    // A total or sequence that is not a number throws a FormatException. It is not
                    // caught here and is logged by threadComm.
                    ushort nTotalCount = Convert.ToUInt16(reqTokens[1]);
                    ushort nReqSeqCount = Convert.ToUInt16(reqTokens[2]);
                    if (nTotalCount != nFraCount)
                    {
                        msg = string.Format(ResourceClass.rcManager.GetString("INVALID_FRAME_LENGTH"), reqTokens[0]);
                        insertLogMsg(msg, (int)MSGTYPE.Warming);
                        // Throwing IOException jumps to the empty catch. A wrong frame total
                        // therefore gets a warning and no reply, and finally still closes the
                        // file.
                        throw (new IOException());
                    }

                    byte[] frameCount = System.BitConverter.GetBytes(nFraCount);
                    frameCount.CopyTo(m_ReceiveBuffer, offset);
                    offset += 2;
                    Array.Clear(m_ReceiveBuffer, offset, frameSize);
                    byte[] bSeq = System.BitConverter.GetBytes(nReqSeqCount);
                    bSeq.CopyTo(m_ReceiveBuffer, offset);
                    if (nReqSeqCount == (nFraCount - 1))
                    {
                        Array.Copy(fileData, (nReqSeqCount * frameSize), m_ReceiveBuffer, offset + 2, nRestSize);
                    }
                    else
                    {
                        Array.Copy(fileData, (nReqSeqCount * frameSize), m_ReceiveBuffer, offset + 2, frameSize);
                    }
                    msg = string.Format("클라이언트로부터 받은 프레임: {0},{1},{2}", reqTokens[0], nTotalCount, nReqSeqCount );

                    m_ReceiveBuffer = Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);
                    for (int i = 0; i < (1023); i++)
                        chkSum += m_ReceiveBuffer[i];
                    m_ReceiveBuffer[1023] = chkSum;
                    nRstCode = m_UdpServerSocket.SendTo(m_ReceiveBuffer, recvSize, SocketFlags.None, remoteEP);
                }
                catch (IOException)
                { }
                finally
                {
                    if (br != null) br.Close();
                    if (fs != null) fs.Close();
                }
            }
            else
            {
                string msg = string.Format(ResourceClass.rcManager.GetString("CANNOT_FIND_FILE"), strFilePath);
                insertLogMsg(msg, (int)MSGTYPE.Warming);
            }
        }       
        #endregion

        #region 알람 로그 리스트 전송
        /// <summary>
        /// Uses the same framing as DownFileListProc, but for the project's ALMLOG folder. Only
        /// files whose base name is exactly 10 characters long with an .AOG extension, in any case,
        /// are listed. Names go into the list without their extension, and each file gets only a
        /// 4-byte length, so the payload is 2 bytes, plus 4 per file, plus the name bytes.
        /// </summary>
        private void DownAlarmFileListProc(int recvSize, EndPoint remoteEP)
        {
            Encoding eucEncoding = Common.getEUCKREncoding();
            insertLogMsg(ResourceClass.rcManager.GetString("REQUEST_ALARM_FILE_LIST"), (int)MSGTYPE.Notification);
            ModuleProject moduleProject = ModuleProject.getInstance();
            string baseDir = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string projectName = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
            DateTime now = DateTime.Now;
            // alm 파일 요청에 대한 처리
            string alrLogPath = string.Format("{0}{1}\\ALMLOG", baseDir, projectName);
            DirectoryInfo dirInfo = new DirectoryInfo(alrLogPath);

            FileInfo[] files = null;
            ulong fileListSize = 0;
            string strFileList = null;
            ushort nFileCount = 0;

            // A missing folder leaves the count at 0, which is answered below before files, still
            // null, is used.
            if (dirInfo.Exists == true)
            {
                files = dirInfo.GetFiles();

                for (int i = 0; i < files.Length; i++)
                {
                    string name = Path.GetFileNameWithoutExtension(files[i].Name);
                    string ext = Path.GetExtension(files[i].Name);
                    // For example, 0123456789.aog passes, while a 9-character name or a .log file
                    // is skipped.
                    if ((name.Length != 10) || (ext.ToUpper() != ".AOG"))
                        continue;

                    if (nFileCount > 0)
                        strFileList += ",";
                    strFileList += name;
                    nFileCount++;
                }
            }

            byte chkSum = 0;
            if (nFileCount == 0)
            {
                m_ReceiveBuffer[2] = 0x04;
                m_ReceiveBuffer = Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);
                for (int i = 0; i < (1023); i++)
                    chkSum += m_ReceiveBuffer[i];
                m_ReceiveBuffer[1023] = chkSum;
                nRstCode = m_UdpServerSocket.SendTo(m_ReceiveBuffer, recvSize, SocketFlags.None, remoteEP);
                insertLogMsg(ResourceClass.rcManager.GetString("NO_FILES"), (int)MSGTYPE.Warming);
                return;
            }

            uint[] fileLengths = new uint[nFileCount];
            // The same filter is applied again so the lengths stay in the order of the names.
            for (int i = 0, j = 0; i < files.Length; i++)
            {
                string name = Path.GetFileNameWithoutExtension(files[i].Name);
                string ext = Path.GetExtension(files[i].Name);
                if ((name.Length != 10) || (ext.ToUpper() != ".AOG"))
                    continue;

                fileLengths[j] = (uint)files[i].Length;
                j++;
            }

            byte[] eucStringBytes = eucEncoding.GetBytes(strFileList);
            // Two 10-character names joined by a comma take 21 bytes, giving 2 + 8 + 21 = 31
            // bytes, which fits in one frame.
            fileListSize += (ulong)(2 + (nFileCount * 4) + eucStringBytes.Length);

            int offset = 0x03;
            ushort frameSize = FRAME_TOTAL_BYTES - 6;
            byte nFrameTotCount = (byte)(fileListSize / frameSize);
            int nRestSize = (int)(fileListSize % frameSize);
            if (nRestSize != 0) nFrameTotCount++;

            if ((m_ReceiveBuffer[offset] != 0x00) && (m_ReceiveBuffer[offset] != nFrameTotCount))
            {
                insertLogMsg(ResourceClass.rcManager.GetString("MISSMATCH_FRAME_INFO"), (int)MSGTYPE.Warming);
                return;
            }
            m_ReceiveBuffer[offset++] = nFrameTotCount;
            byte nCurSeqCount = m_ReceiveBuffer[offset++];

            byte[] buToSendBuffer = new byte[fileListSize];
            offset = 0;
            byte[] numOFile = System.BitConverter.GetBytes(nFileCount);
            numOFile.CopyTo(buToSendBuffer, offset);
            offset += 2;
            for (int k = 0; k < fileLengths.Length; k++)
            {
                byte[] fileInfo = System.BitConverter.GetBytes(fileLengths[k]);
                fileInfo.CopyTo(buToSendBuffer, offset);
                offset += 4;
            }
            eucStringBytes.CopyTo(buToSendBuffer, offset);

            offset = 5;
            Array.Clear(m_ReceiveBuffer, offset, frameSize);
            if (nCurSeqCount == (nFrameTotCount - 1))
            {
                Array.Copy(buToSendBuffer, (nCurSeqCount * frameSize), m_ReceiveBuffer, offset, nRestSize);
            }
            else
            {
                Array.Copy(buToSendBuffer, (nCurSeqCount * frameSize), m_ReceiveBuffer, offset, frameSize);
            }

            m_ReceiveBuffer = Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);
            for (int i = 0; i < (1023); i++)
                chkSum += m_ReceiveBuffer[i];
            m_ReceiveBuffer[1023] = chkSum;
            nRstCode = m_UdpServerSocket.SendTo(m_ReceiveBuffer, recvSize, SocketFlags.None, remoteEP);
        }
        #endregion

        #region 알람 로그 전송
        /// <summary>
        /// Sends one frame of an alarm log. The requested name gets the .aog extension added and is
        /// looked up in ALMLOG, with the same 'name,total,sequence' request and 1016-byte frame
        /// layout as DownFileProc. Here a wrong total returns directly, and finally still closes
        /// and disposes the streams.
        /// </summary>
        private void DownAlarmFileProc(string strDataFrame, int recvSize, EndPoint remoteEP)
        {            
            ModuleProject moduleProject = ModuleProject.getInstance();
            string baseDir = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string projectName = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
            string[] reqTokens = strDataFrame.Split(',');
            // ALM
            string reqFilePath = string.Format("{0}{1}\\ALMLOG\\{2}.aog", baseDir, projectName, Path.GetFileName(reqTokens[0]));            
            bool fFileExists = File.Exists(reqFilePath);
            if (fFileExists)
            {
                FileStream fs = null;
                BinaryReader br = null;
                try
                {
                    FileInfo fInfo = new FileInfo(reqFilePath);
                    fs = new FileStream(reqFilePath, FileMode.Open, FileAccess.Read);
                    br = new BinaryReader(fs);
                    byte[] fileData = br.ReadBytes((int)fInfo.Length);
                    byte chkSum = 0;
                    int offset = 3;
                    string msg = null;

                    ushort frameSize = FRAME_TOTAL_BYTES - 8;
                    ushort nFraCount = (ushort)(fInfo.Length / frameSize);
                    ushort nRestSize = (ushort)(fInfo.Length % frameSize);
                    if (nRestSize != 0) nFraCount++;

                    ushort nTotalCount = Convert.ToUInt16(reqTokens[1]);
                    ushort nReqSeqCount = Convert.ToUInt16(reqTokens[2]);
                    if (nTotalCount != nFraCount)
                    {
                        msg = string.Format(ResourceClass.rcManager.GetString("INVALID_FRAME_LENGTH"), reqTokens[0]);
                        insertLogMsg(msg, (int)MSGTYPE.Warming);
                        return;
                    }

                    byte[] frameCount = System.BitConverter.GetBytes(nFraCount);
                    frameCount.CopyTo(m_ReceiveBuffer, offset);
                    offset += 2;
                    Array.Clear(m_ReceiveBuffer, offset, frameSize);
                    byte[] bSeq = System.BitConverter.GetBytes(nReqSeqCount);
                    bSeq.CopyTo(m_ReceiveBuffer, offset);
                    if (nReqSeqCount == (nFraCount - 1))
                    {
                        Array.Copy(fileData, (nReqSeqCount * frameSize), m_ReceiveBuffer, offset + 2, nRestSize);
                    }
                    else
                    {
                        Array.Copy(fileData, (nReqSeqCount * frameSize), m_ReceiveBuffer, offset + 2, frameSize);
                    }

                    m_ReceiveBuffer = Communication.hasingCode(m_ReceiveBuffer, 1023, Communication.HASH_KEY_TBL, 1023);
                    for (int i = 0; i < (1023); i++)
                        chkSum += m_ReceiveBuffer[i];
                    m_ReceiveBuffer[1023] = chkSum;
                    nRstCode = m_UdpServerSocket.SendTo(m_ReceiveBuffer, recvSize, SocketFlags.None, remoteEP);
                }
                catch (IOException)
                { }
                finally
                {
                    if (br != null) br.Close();
                    if (fs != null)
                    {
                        fs.Close();
                        fs.Dispose();
                    }
                }
            }
            else
            {
                // Only the file name, not the full path, goes into the warning.
                string msg = string.Format(ResourceClass.rcManager.GetString("CANNOT_FIND_FILE"), Path.GetFileName(reqFilePath));
                insertLogMsg(msg, (int)MSGTYPE.Warming);
            }
        }
        #endregion

        #endregion

        #region FEP(Field Equipment Protocol) Handling
        #region 쓰기 요구 처리
        /// <summary>
        /// Handles a write request, and only from a registered client. A copy of the whole frame
        /// goes to ModuleDB's WriteTags, and the frame it returns is copied over the start of
        /// m_ReceiveBuffer to become the reply. A null result, or an unknown client, means no
        /// reply.
        /// </summary>
        private bool FepWriteProc(string strDataFrame, string strKey)
        {
            if (m_clientList.ContainsKey(strKey) == false) return false;
            byte[] frameBuffer = new byte[FRAME_TOTAL_BYTES];
            Array.Copy(m_ReceiveBuffer, 0, frameBuffer, 0, FRAME_TOTAL_BYTES);
            object[] param = new object[] { frameBuffer };
            ModuleDB moduleDB = ModuleDB.getInstance();
            byte[] nakFrame = (byte[])moduleDB.moduleCommand((int)PARAM_CODE_DB.WriteTags, param);
            if (nakFrame != null)
                Array.Copy(nakFrame, 0, m_ReceiveBuffer, 0, nakFrame.Length);
            else
                return false;
            return true;
        }        
        #endregion

        #region 블록 단위 읽기 등록
        /// <summary>
        /// Registers the list of tags a client wants to read. The names are the text before the
        /// first NUL, separated by 0x01. setTagLists returns the names it did not accept, and those
        /// are sent back from byte 2 in the same 0x01-separated form, ending in 0x00. When there
        /// are none, the reply text is a single 0x00.
        /// </summary>
        private bool FepBlockRegProc(string strDataFrame, string strKey)
        {
            Encoding eucEncoding = Common.getEUCKREncoding();
            byte seqByte = m_ReceiveBuffer[1];
            // Only the 0x02 bit of byte 1 sets fSeq: a byte 1 of 0x03 gives true, while 0x01 gives
            // false.
            byte bSeq = (byte)(seqByte & 0x02);
            bool fSeq = false;
            if (bSeq == 0x02)
                fSeq = true;

            string[] params1 = strDataFrame.Split('\0');
            if (params1.Length < 1) return false;
            string[] params2 = params1[0].Split((char)0x01);
            if (params2.Length < 1) return false;

            // Only a client registered by FepPingProc can register tags; any other sender gets no
            // reply.
            if (m_clientList.ContainsKey(strKey) == false) return false;

            ClientInfo client = (ClientInfo)m_clientList[strKey];
            ArrayList nakTagList = client.setTagLists(params2, fSeq);

            byte[] returnVal = null;
            int nTotByteLen = 0;
            // Each name grows returnVal by its byte length plus one separator, and nTotByteLen
            // tracks the write position. Names A and BC give A 01 B C 01, 5 bytes; the last
            // separator is then overwritten with 0x00.
            if (nakTagList != null)
            {
                for (int i = 0; i < nakTagList.Count; i++)
                {
                    string tagName = (string)nakTagList[i];
                    int byteLen = eucEncoding.GetByteCount(tagName);
                    byte[] itemBytes = eucEncoding.GetBytes(tagName);
                    nTotByteLen += byteLen;
                    if (returnVal == null)
                    {
                        returnVal = new byte[byteLen + 1];
                        itemBytes.CopyTo(returnVal, 0);
                        returnVal[nTotByteLen++] = 0x01;
                    }
                    else
                    {
                        int oldLength = returnVal.Length;
                        byte[] oldBuffer = new byte[oldLength];
                        returnVal.CopyTo(oldBuffer, 0);
                        returnVal = new byte[oldLength + byteLen + 1];
                        oldBuffer.CopyTo(returnVal, 0);
                        Array.Copy(itemBytes, 0, returnVal, oldLength, byteLen);
                        returnVal[nTotByteLen++] = 0x01;
                    }
                }
            }

            if (nTotByteLen != 0)
            {
                returnVal[nTotByteLen-1] = 0x00;
            }
            else
            {
                returnVal = new byte[1];
                returnVal[0] = 0x00;
            }
            // The list is written from byte 2, after the command and status bytes.
            Array.Copy(returnVal, 0, m_ReceiveBuffer, 2, returnVal.Length);

            return true;
        }
        #endregion

        #region 블록 단위 읽기 요구
        /// <summary>
        /// Builds the read reply from the client's registered tags. Each tag with a value becomes
        /// 'index=value', where index is its position in the tag list; entries are separated by
        /// 0x01 and the reply ends in 0x00. Tags without a value are skipped but keep their index
        /// numbering. Tags 0 = 12.5, 1 = null and 2 = 'ON' give 0=12.5 01 2=ON 00. A value is
        /// formatted as a double with the thread's culture, or otherwise used as a string.
        /// </summary>
        private bool FepBlockReadProc(string strKey)
        {
            Encoding eucEncoding = Common.getEUCKREncoding();
            if (m_clientList.ContainsKey(strKey) == false) return false;

            ClientInfo client = (ClientInfo)m_clientList[strKey];
            ArrayList tagList = client.getTagLists();

            byte[] returnVal = null;
            int nTotByteLen = 0;
            for (int i = 0; i < tagList.Count; i++)
            {
                TagInfo tag = (TagInfo)tagList[i];
                object value = tag.getTagValue();

                if (value != null)
                {
                    string valString;

                    if (value.GetType() == typeof(double))
                    {
                        double realVal = (double)value;
                        valString = string.Format("{0}={1}", i.ToString(), realVal.ToString());
                    }
                    else
                    {
                        string strVal = (string)value;
                        valString = string.Format("{0}={1}", i.ToString(), strVal);
                    }
                    int byteLen = eucEncoding.GetByteCount(valString);
                    byte[] itemBytes = eucEncoding.GetBytes(valString);
                    nTotByteLen += byteLen;

                    // Entries stop once the running length would pass 1021 bytes, the room from
                    // byte 2 up to the checksum byte. The tags left over keep their updated flag
                    // and are not sent in this reply.
                    if (nTotByteLen > 1021)
                    {
                        nTotByteLen -= byteLen;
                        break;
                    }
                    // Only tags that make it into the reply are marked as not updated.
                    tag.setUpdated(false);
                    if (returnVal == null)
                    {
                        returnVal = new byte[byteLen+1];
                        itemBytes.CopyTo(returnVal, 0);
                        returnVal[nTotByteLen++] = 0x01;
                    }
                    else
                    {
                        int oldLength = returnVal.Length;
                        byte[] oldBuffer = new byte[oldLength];
                        returnVal.CopyTo(oldBuffer, 0);
                        returnVal = new byte[oldLength + byteLen+1];
                        oldBuffer.CopyTo(returnVal, 0);
                        Array.Copy(itemBytes, 0, returnVal, oldLength, byteLen);
                        returnVal[nTotByteLen++] = 0x01;
                    }
                }
            }

            if (nTotByteLen != 0)
                returnVal[nTotByteLen-1] = 0x00;
            else
            {
                returnVal = new byte[1];
                returnVal[0] = 0x00;
            }
            Array.Copy(returnVal, 0, m_ReceiveBuffer, 2, returnVal.Length);
            return true;
        }
        #endregion

        #region 연결 요청
        /// <summary>
        /// Connects a tag client. If ModuleNetwork accepts the project, IP and port, a ClientInfo
        /// is added under the IP unless one exists; a ping from an IP already listed keeps the
        /// existing entry and its port. The check and the add run as one step under the lock. The
        /// method always returns true, so even a refused node gets a reply, which threadComm marks
        /// with 0x06 in byte 0 because the node has no entry.
        /// </summary>
        private bool FepPingProc(string strDataFrame, string strIP, int nPort)
        {
            string[] token = strDataFrame.Split('\0');
            string projectName = token[0];

            ModuleNetwork moduleNetwork = ModuleNetwork.getInstance();
            object[] param = new object[] { projectName, strIP, nPort };
            if ((bool)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.IsValidNode, param))
            {
                lock (m_clientList.SyncRoot)
                {
                    if (m_clientList.ContainsKey(strIP) == false)
                    {
                        ClientInfo client = new ClientInfo(projectName, strIP, nPort);
                        m_clientList.Add(strIP, client);
                    }
                }
            }
            else
            {
                insertLogMsg(ResourceClass.rcManager.GetString("INVALID_NODE"), (int)MSGTYPE.Warming);
            }
            return true;
        }
        #endregion

        private void FepAckProc()
        {

        }

        #region NAK를 돌려줄 때
        /// <summary>
        /// Resends the last block-read reply saved for this client. The saved reply is copied back
        /// into m_ReceiveBuffer, and threadComm then sets byte 1, hashes and sends it like a fresh
        /// reply. With no saved buffer, or an unknown client, nothing is sent.
        /// </summary>
        private bool FepNakProc(string strKey)
        {
            if (m_clientList.ContainsKey(strKey))
            {
                ClientInfo client = (ClientInfo)m_clientList[strKey];
                byte[] sendingBuffer = client.getBuffer();
                if (sendingBuffer == null) return false;
                Array.Copy(sendingBuffer, 0, m_ReceiveBuffer, 0, FRAME_TOTAL_BYTES);
                return true;
            }
            return false;
        }
        #endregion

        #region BYE를 받았을 때
        /// <summary>
        /// Disconnects a tag client: its tag lists are cleared, its entry is removed, ModuleNetwork
        /// is told using the project name before the first NUL, and the disconnect is logged. It
        /// returns false, so no reply is sent.
        /// </summary>
        private bool FepByeProc(string strDataFrame, string strKey, int nPort)
        {
            if (m_clientList.ContainsKey(strKey))
            {
                ClientInfo client = (ClientInfo)m_clientList[strKey];
                client.removeTagLists();
                m_clientList.Remove(strKey);
            }
            string[] token = strDataFrame.Split('\0');
            string projectName = token[0];

            ModuleNetwork moduleNetwork = ModuleNetwork.getInstance();
            object[] param = new object[] { projectName, strKey, nPort };
            moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.ByeClient, param);
            insertLogMsg(string.Format(ResourceClass.rcManager.GetString("MSG_BYE_CLIENT"), strKey), (int)MSGTYPE.Notification);

            return false;
        }
        #endregion

        #region 블록 단위 시퀀스 처리 일 경우(이 프로토콜은 사용 하지 않지만)
        private void FepSeqBlockRegProc()
        {
        }
        #endregion
        #endregion

        #region 클라이언트를 확인하는 스레드 함수
        /// <summary>
        /// Drops tag clients whose last block-read reply is stale. TimeSpan.Minutes is the minutes
        /// component, so a gap of 2 min 10 s gives 2 and triggers, while 1 min 59 s gives 1 and
        /// does not. A dropped client is reported to ModuleNetwork, removed under the lock and
        /// logged. Each client still in use costs a 1 s pause, and each full pass is followed by 3
        /// s.
        /// </summary>
        private void threadClient()
        {
            bool fExit = false;
            while (fExit == false)
            {
                try
                {
                    for (int i = 0; i < m_clientList.Count; i++)
                    {
                        ClientInfo client = (ClientInfo)m_clientList.GetByIndex(i);
                        DateTime callTime = client.getLastSendingTime();
                        if (DateTime.Now.Subtract(callTime).Minutes > 1)
                        {
                            string uuid = client.UUID;
                            string clientIP = client.IP;
                            int port = client.Port;

                            ModuleNetwork moduleNetwork = ModuleNetwork.getInstance();
                            object[] param = new object[] { uuid, clientIP, port };
                            moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.ByeClient, param);

                            lock (m_clientList.SyncRoot)
                            {
                                // The removal looks up the current index of this very object,
                                // because other threads may have changed the list since GetByIndex
                                // ran.
                                int idx = m_clientList.IndexOfValue(client);
                                if (idx >= 0)
                                    m_clientList.RemoveAt(idx);
                            }

                            insertLogMsg(string.Format(ResourceClass.rcManager.GetString("MSG_BYE_CLIENT"), clientIP), (int)MSGTYPE.Notification);
                        }
                        else
                            Thread.Sleep(1000);
                    }
                }
                catch (ThreadAbortException)
                {
                    fExit = true;
                }
                catch (Exception e)
                {
                    string msg = e.Message + "(" + EXCEPTION_CODE.ClientThread + ")";
                    insertLogMsg(msg, (int)MSGTYPE.Alert);
                }
                Thread.Sleep(3000);
            }
        }
        #endregion

        #region 로그를 기록하는 스레드 함수
        /// <summary>
        /// Flushes LogMsgStorer to file once per clock hour. Each pass, about 2 min plus 3 s apart,
        /// compares the current hour as yyyyMMddHH with the stored one; when they differ and
        /// entries are pending, everything is written and the current hour is stored. On the first
        /// pass no hour is stored yet, so it only records one. If the stored text ends in 13 and
        /// the clock reads 14:01, the file is written; later passes in that hour write nothing.
        /// </summary>
        private void threadLoging()
        {
            bool fExit = false;
            while (fExit == false)
            {
                try
                {
                    DateTime dt = DateTime.Now;
                    string strSaveHour = dt.ToString("yyyyMMddHH");
                    string savedHour = LogMsgStorer.getSavedHour();
                    if (savedHour != null && savedHour != strSaveHour && LogMsgStorer.getCount() > 0)
                    {
                        LogMsgStorer.writeFileForAllData();
                    }
                    LogMsgStorer.setSavedHour(strSaveHour);
                    Thread.Sleep(120000);
                }
                catch (ThreadAbortException)
                {
                    fExit = true;
                }
                catch (Exception e)
                {
                    string msg = e.Message + "(" + EXCEPTION_CODE.ServerLogThread + ")";
                    insertLogMsg(msg, (int)MSGTYPE.Alert);
                }
                Thread.Sleep(3000);
            }
        }
        #endregion
        #endregion

        #region 구조체를 바이트로 변경
        /// <summary>
        /// Copies a struct's marshalled bytes into a managed array. Marshal.SizeOf gives the
        /// unmanaged size, StructureToPtr lays the struct out in newly allocated memory,
        /// Marshal.Copy reads it back and the memory is then freed. DownFileListProc uses it for
        /// each FILE_DATE_TIME record.
        /// </summary>
        public static byte[] StructureToByte(object obj)
        {
            int datasize = Marshal.SizeOf(obj);
            IntPtr buff = Marshal.AllocHGlobal(datasize);
            Marshal.StructureToPtr(obj, buff, false);

            byte[] data = new byte[datasize];
            Marshal.Copy(buff, data, 0, datasize);
            Marshal.FreeHGlobal(buff);
            return data;
        }
        #endregion
    }
    #endregion

}
