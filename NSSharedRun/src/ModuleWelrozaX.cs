/*
 * Wraps a late-bound COM automation object of an external program and exposes its properties and
 * methods through IWelrozaXFunction. The connection methods attach m_comObject only when
 * isWelrozaXRun finds exactly one process named Common.getProgramName. They create the component
 * from the ProgID Common.getProgramRegName, and they release it with FinalReleaseComObject when
 * the process is gone or on request. Most members then call into m_comObject by name with
 * InvokeMember and return null, false or nothing while no handle is held. Any other exception
 * becomes a modal MessageBox plus the same empty result. m_comObject is public state shared by
 * every member, and no member locks it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;

using NSCommon;

// [ SharedRun Class ]
namespace NSSharedRun {
    //--------------------------------------------------------------------------
    // ModuleWelrozaX Class
    public class ModuleWelrozaX : IWelrozaXFunction {   //#region ModuleWelrozaX
        #region public member variable -------------------------------------------------
        /// <summary>
        /// Public, and written by the connection and disconnection methods. Non-null means an
        /// attached COM wrapper and null means not connected. Most members test it first and return
        /// an empty result when it is null.
        /// </summary>
        public object m_comObject = null;
        #endregion

        #region constructor -------------------------------------------------------------
        /// <summary>
        /// Leaves m_comObject null. A caller has to run WelrozaXConnection or WelrozaXReConnection
        /// before any call below can reach the program.
        /// </summary>
        public ModuleWelrozaX() {
        }
        #endregion

        #region public IWelrozaXFunction member ------------------------------------------
        /// <summary>
        /// Brings m_comObject in line with the process state. A live handle is kept, a handle to a
        /// process that is gone is released, and a new handle is attached when the process runs but
        /// none is held. Failures are silent and leave m_comObject null. There is no return value, so
        /// callers check m_comObject or a getter afterwards. With a handle held, the process check runs
        /// twice, and the process can start or exit between the two checks.
        /// </summary>
        public void WelrozaXConnection() {
            // Case table: handle held and one process, keep it; handle held and no single process,
            // release it; no handle and one process, create one; no handle and no single process,
            // the final else.
            if (m_comObject != null && isWelrozaXRun() == true) {
                // nothing to do
            }
            else {
                // isWelrozaXRun returns false for several processes as well as for none. So a
                // second running instance also drops a held handle, and that check shows its
                // multi-instance message box.
                if (m_comObject != null && isWelrozaXRun() == false) {
                    // FinalReleaseComObject drops every runtime reference on this wrapper at once.
                    // Any other variable still holding the same wrapper can no longer be used to
                    // call the program.
                    Marshal.FinalReleaseComObject(m_comObject);
                    m_comObject = null;
                }
                else if (m_comObject == null && isWelrozaXRun() == true) {
                    try {
                        // The ProgID comes from Common.getProgramRegName. A null Type means it is
                        // not registered on this machine; the throw leads to the catch and leaves
                        // m_comObject null.
                        Type dispType = Type.GetTypeFromProgID(Common.getProgramRegName());
                        if (dispType == null)
                            throw new System.Exception("Invalid ProgID.");
                        // COM Component Create
                        object comObj = Activator.CreateInstance(dispType);
                        // Takes the raw IUnknown and asks for the interface identified by this
                        // IID, so m_comObject wraps that interface, not the object CreateInstance
                        // returned. A negative HRESULT is a COM failure and goes to the catch.
                        IntPtr pUnk = Marshal.GetIUnknownForObject(comObj);
                        // This IID decides which interface the wrapper below exposes. Every
                        // InvokeMember call in this class binds by name against that interface.
                        Guid iid = new Guid("{00020400-0000-0000-C000-000000000046}");
                        int hr = Marshal.QueryInterface(pUnk, ref iid, out IntPtr pDisp);
                        if (hr < 0)
                            throw new System.Exception("Invalid QueryInterface.");
                        // Only this last statement assigns m_comObject, so any earlier failure in
                        // the try leaves the object disconnected.
                        m_comObject = Marshal.GetObjectForIUnknown(pDisp);
                    }
                    catch (System.Exception) {
                        if (m_comObject != null) {
                            Marshal.FinalReleaseComObject(m_comObject);
                            m_comObject = null;
                        }
                        return;
                    }
                }
                else {
                    // No handle and no single process. Nothing is created and the object stays
                    // disconnected.
                    m_comObject = null;
                }
            }
        }   // WelrozaXConnection

        /// <summary>
        /// Always drops the current handle first, even a working one, then attaches only if exactly
        /// one process runs. Returns true only when a new handle was obtained. On every false path
        /// m_comObject is null.
        /// </summary>
        public bool WelrozaXReConnection() {
            // Releasing before the process check means a failed reconnect never keeps the old
            // handle. WelrozaXConnection is the variant that keeps a live handle untouched.
            if (m_comObject != null) {
                Marshal.FinalReleaseComObject(m_comObject);
                m_comObject = null;
            }

            // False here covers both no process and several processes, because isWelrozaXRun returns
            // false in both cases.
            if (isWelrozaXRun() == true) {
                try {
                    // Same create sequence as WelrozaXConnection: ProgID lookup, CreateInstance,
                    // QueryInterface for the IID, then wrap. Any throw in it lands in the catch
                    // and yields false.
                    Type dispType = Type.GetTypeFromProgID(Common.getProgramRegName());
                    if (dispType == null)
                        throw new System.Exception("Invalid ProgID.");
                    // COM Component Create
                    object comObj = Activator.CreateInstance(dispType);
                    IntPtr pUnk = Marshal.GetIUnknownForObject(comObj);
                    Guid iid = new Guid("{00020400-0000-0000-C000-000000000046}");
                    int hr = Marshal.QueryInterface(pUnk, ref iid, out IntPtr pDisp);
                    if (hr < 0)
                        throw new System.Exception("Invalid QueryInterface.");
                    m_comObject = Marshal.GetObjectForIUnknown(pDisp);
                    // true is returned only after m_comObject has been assigned, so a true result
                    // means a handle is held at return.
                    return true;
                }
                catch (System.Exception) {
                    if (m_comObject != null) {
                        Marshal.FinalReleaseComObject(m_comObject);
                        m_comObject = null;
                    }
                    return false;
                }
            }
            else
                return false;
        }   // WelrozaXReConnection

        public string CurrentProjectName {
            get {
                // With no handle it returns null at once and shows no message. A null result
                // therefore means not connected, an aborting thread, or an error already reported.
                if (m_comObject == null) return null;

                try {
                    // GetProperty reads the named property through late binding on the wrapper's
                    // runtime type. The string cast passes a null result through unchanged and
                    // throws for a non-string result, which the general catch reports.
                    string prjName = (string)m_comObject.GetType ().InvokeMember (
                        "CurrentProjectName",
                        System.Reflection.BindingFlags.GetProperty,
                        null,
                        m_comObject,
                        null);

                    return prjName;
                }
                catch (System.Threading.ThreadAbortException) {
                    // Catching ThreadAbortException separately keeps a thread that is being
                    // aborted out of the MessageBox branch below. The same pattern recurs in every
                    // member.
                    return null;
                }
                catch (System.Exception e) {
                    // Message shape is "message[exception type](EXCEPTION_CODE.WelrozaOLE)". A
                    // result of an unexpected type fails the cast inside the try and is reported
                    // the same way. MessageBox.Show is modal and blocks the calling thread until
                    // it is dismissed.
                    string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                    MessageBox.Show (sOutMsg);
                    return null;
                }
            }
        }   // CurrentProjectName

        public bool Visible {
            get {
                // false here cannot distinguish a hidden window from no connection or a reported
                // error. Callers that need the difference test m_comObject themselves.
                if (m_comObject == null) return false;

                try {
                    // The bool cast unboxes the result. A null or non-bool value throws inside the
                    // try and is reported through the message box, and the getter returns false.
                    bool value = (bool)m_comObject.GetType ().InvokeMember (
                        "Visible",
                        System.Reflection.BindingFlags.GetProperty,
                        null,
                        m_comObject,
                        null);

                    return value;
                }
                catch (System.Threading.ThreadAbortException) {
                    return false;
                }
                catch (System.Exception e) {
                    string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                    MessageBox.Show (sOutMsg);
                    return false;
                }
            }
            set {
                // value is sent as the only argument of SetProperty. Errors are shown and
                // swallowed, so the caller cannot tell whether the program accepted the new value.
                try {
                    m_comObject.GetType ().InvokeMember (
                        "Visible",
                        System.Reflection.BindingFlags.SetProperty,
                        null,
                        m_comObject,
                        new object[] { value });
                }
                catch (System.Threading.ThreadAbortException) {
                }
                catch (System.Exception e) {
                    string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                    MessageBox.Show (sOutMsg);
                }
            }
        }   // Visible

        public string CurrentUserName {
            get {
                // Same late-bound string read as CurrentProjectName but for CurrentUserName. It
                // returns null for no handle, an abort or a reported error.
                if (m_comObject == null) return null;

                try {
                    string userName = (string)m_comObject.GetType ().InvokeMember (
                        "CurrentUserName",
                        System.Reflection.BindingFlags.GetProperty,
                        null,
                        m_comObject,
                        null);

                    return userName;
                }
                catch (System.Threading.ThreadAbortException) {
                    return null;
                }
                catch (System.Exception e) {
                    string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                    MessageBox.Show (sOutMsg);
                    return null;
                }
            }
        }   // CurrentUserName

        public string CurrentUserID {
            get {
                // Reads CurrentUserID the same way. A null result can mean not connected as well
                // as a null value from the program.
                if (m_comObject == null) return null;

                try {
                    string userID = (string)m_comObject.GetType ().InvokeMember (
                        "CurrentUserID",
                        System.Reflection.BindingFlags.GetProperty,
                        null,
                        m_comObject,
                        null);

                    return userID;
                }
                catch (System.Threading.ThreadAbortException) {
                    return null;
                }
                catch (System.Exception e) {
                    string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                    MessageBox.Show (sOutMsg);
                    return null;
                }
            }
        }   // CurrentUserID

        public string SystemPath {
            get {
                // Late-bound read of SystemPath, cast to string. The same null rules as the other
                // string getters apply.
                if (m_comObject == null) return null;

                try {
                    string systemPath = (string)m_comObject.GetType ().InvokeMember (
                        "SystemPath",
                        System.Reflection.BindingFlags.GetProperty,
                        null,
                        m_comObject,
                        null);

                    return systemPath;
                }
                catch (System.Threading.ThreadAbortException) {
                    return null;
                }
                catch (System.Exception e) {
                    string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                    MessageBox.Show (sOutMsg);
                    return null;
                }
            }
        }   // SystemPath

        public string CurrentProjectPath {
            get {
                // Reads CurrentProjectPath as a string. It returns null when disconnected or after
                // the error message box.
                if (m_comObject == null) return null;

                try {
                    string snapshotPath = (string)m_comObject.GetType ().InvokeMember (
                        "CurrentProjectPath",
                        System.Reflection.BindingFlags.GetProperty,
                        null,
                        m_comObject,
                        null);

                    return snapshotPath;
                }
                catch (System.Threading.ThreadAbortException) {
                    return null;
                }
                catch (System.Exception e) {
                    string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                    MessageBox.Show (sOutMsg);
                    return null;
                }
            }
        }   // CurrentProjectPath

        /// <summary>
        /// The result goes back uncast, so its runtime type is whatever the COM call marshals back.
        /// Because null is also returned for no handle and on any error, a null value from the
        /// program looks the same as a failure.
        /// </summary>
        public object GetTagVal (string TagName) {
            if (m_comObject == null) return null;

            try {
                // InvokeMethod with a one-element array sends TagName as the single argument.
                object ret = m_comObject.GetType ().InvokeMember (
                    "GetTagVal",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { TagName });

                return ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return null;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return null;
            }
        }   // GetTagVal

        /// <summary>
        /// false covers no handle, a write the program refused and any error. A non-bool result
        /// fails the cast and is reported as an error.
        /// </summary>
        public bool SetTagVal (string TagName, object Value) {
            if (m_comObject == null) return false;

            try {
                // TagName and Value are passed in that order. Value is handed over as is and
                // converted by the COM marshalling layer.
                bool Ret = (bool)m_comObject.GetType ().InvokeMember (
                    "SetTagVal",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { TagName, Value });

                return Ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return false;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return false;
            }
        }   // SetTagVal

        /// <summary>
        /// Returns the program's bool result. false also stands for no handle or a reported error.
        /// </summary>
        public bool OpenPage (string PageName) {
            if (m_comObject == null) return false;

            try {
                bool Ret = (bool)m_comObject.GetType ().InvokeMember (
                    "OpenPage",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { PageName });

                return Ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return false;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return false;
            }
        }   // OpenPage

        /// <summary>
        /// Same shape as OpenPage but calls ClosePage with PageName as the only argument.
        /// </summary>
        public bool ClosePage (string PageName) {
            if (m_comObject == null) return false;

            try {
                bool Ret = (bool)m_comObject.GetType ().InvokeMember (
                    "ClosePage",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { PageName });

                return Ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return false;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return false;
            }
        }   // ClosePage

        /// <summary>
        /// Passes PrjName to the program's OpenProject. A false result does not say whether the
        /// program refused it or the call failed.
        /// </summary>
        public bool OpenProject (string PrjName) {
            if (m_comObject == null) return false;

            try {
                bool Ret = (bool)m_comObject.GetType ().InvokeMember (
                    "OpenProject",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { PrjName });

                return Ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return false;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return false;
            }
        }   // OpenProject

        public bool CloseProject () {
            if (m_comObject == null) return false;

            try {
                // A null argument array means the late-bound call is made with no arguments.
                bool Ret = (bool)m_comObject.GetType ().InvokeMember (
                    "CloseProject",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);

                return Ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return false;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return false;
            }
        }   // CloseProject

        /// <summary>
        /// Returns the program's bool result for starting ScriptName. No handle or an error also
        /// gives false.
        /// </summary>
        public bool RunScript (string ScriptName) {
            if (m_comObject == null) return false;

            try {
                bool Ret = (bool)m_comObject.GetType ().InvokeMember (
                    "RunScript",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { ScriptName });

                return Ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return false;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return false;
            }
        }   // RunScript

        /// <summary>
        /// Returns nothing, so the only sign of failure is the message box. With no handle the call
        /// is skipped silently.
        /// </summary>
        public void StopScript (string ScriptName) {
            if (m_comObject == null) return;

            try {
                m_comObject.GetType ().InvokeMember (
                    "StopScript",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { ScriptName });
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // StopScript

        /// <summary>
        /// Like the other View members, this is a no-argument late-bound call whose result is
        /// discarded. Errors surface only as a message box.
        /// </summary>
        public void ViewDB () {
            if (m_comObject == null) return;
            try {
                m_comObject.GetType ().InvokeMember (
                    "ViewDB",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // ViewDB

        /// <summary>
        /// No-argument call to ViewLoginDlg. It does nothing when disconnected.
        /// </summary>
        public void ViewLoginDlg () {
            if (m_comObject == null) return;
            try {
                m_comObject.GetType ().InvokeMember (
                    "ViewLoginDlg",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // ViewLoginDlg

        /// <summary>
        /// No-argument call to ViewAlarm. The outcome is not reported back to the caller.
        /// </summary>
        public void ViewAlarm () {
            if (m_comObject == null) return;
            try {
                m_comObject.GetType ().InvokeMember (
                    "ViewAlarm",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // ViewAlarm

        /// <summary>
        /// No-argument call to ViewSysStatus, skipped when no handle is held.
        /// </summary>
        public void ViewSysStatus () {
            if (m_comObject == null) return;
            try {
                m_comObject.GetType ().InvokeMember (
                    "ViewSysStatus",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // ViewSysStatus

        public void Quit () {
            // nothing to do
        }   // Quit

        public void SetTitle (string TitleName) {
            // nothing to do
        }   // SetTitle

        public bool UserLogIn (string UserName, string Password) {
            if (m_comObject == null) return false;

            try {
                // UserName and Password go to the program in that order as plain arguments. false
                // covers no handle, a refused login and any error.
                bool Ret = (bool)m_comObject.GetType ().InvokeMember (
                    "UserLogIn",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { UserName, Password });

                return Ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return false;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return false;
            }
        }   // UserLogIn

        /// <summary>
        /// No-argument call. Errors are shown, not returned.
        /// </summary>
        public void UserLogOut () {
            if (m_comObject == null) return;
            try {
                m_comObject.GetType ().InvokeMember (
                    "UserLogOut",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // UserLogOut

        /// <summary>
        /// No-argument call to ViewChangePasswordDlg, skipped silently without a handle.
        /// </summary>
        public void ViewChangePasswordDlg () {
            if (m_comObject == null) return;

            try {
                m_comObject.GetType ().InvokeMember (
                    "ViewChangePasswordDlg",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // ViewChangePasswordDlg

        public string GetTagDevName (string TagName) {
            if (m_comObject == null) return null;

            try {
                // Unlike GetTagVal, this binds with GetProperty and passes TagName as the one
                // argument. The result is cast to string, and null comes back on no handle or a
                // reported error.
                string ret = (string)m_comObject.GetType ().InvokeMember (
                    "GetTagDevName",
                    System.Reflection.BindingFlags.GetProperty,
                    null,
                    m_comObject,
                    new object[] { TagName });

                return ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return null;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return null;
            }
        }   // GetTagDevName

        /// <summary>
        /// Same GetProperty-with-argument read as GetTagDevName but for GetTagAddress.
        /// </summary>
        public string GetTagAddress (string TagName) {
            if (m_comObject == null) return null;

            try {
                string ret = (string)m_comObject.GetType ().InvokeMember (
                    "GetTagAddress",
                    System.Reflection.BindingFlags.GetProperty,
                    null,
                    m_comObject,
                    new object[] { TagName });

                return ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return null;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return null;
            }
        }   // GetTagAddress

        public void ViewMenu (bool fView) {
            if (m_comObject == null) return;

            try {
                // fView is boxed into the argument array and sent as the single argument of
                // ViewMenu.
                m_comObject.GetType ().InvokeMember (
                    "ViewMenu",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { fView });
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // ViewMenu

        /// <summary>
        /// Same as ViewMenu but calls ViewToolbar with fView.
        /// </summary>
        public void ViewToolbar (bool fView) {
            if (m_comObject == null) return;

            try {
                m_comObject.GetType ().InvokeMember (
                    "ViewToolbar",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { fView });
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // ViewToolbar

        /// <summary>
        /// Same as ViewMenu but calls ViewStatusbar with fView.
        /// </summary>
        public void ViewStatusbar (bool fView) {
            if (m_comObject == null) return;

            try {
                m_comObject.GetType ().InvokeMember (
                    "ViewStatusbar",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { fView });
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // ViewStatusbar

        /// <summary>
        /// No-argument call to ViewNetwork, skipped without a handle.
        /// </summary>
        public void ViewNetwork () {
            if (m_comObject == null) return;

            try {
                m_comObject.GetType ().InvokeMember (
                    "ViewNetwork",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // ViewNetwork

        public string[] GetTagList (string Group) {
            if (m_comObject == null) return null;

            try {
                // The result is cast to string[]. A returned array of any other element type,
                // object[] for instance, throws InvalidCastException, which is reported, and null
                // is returned.
                string[] lstTag = (string[])m_comObject.GetType ().InvokeMember (
                    "GetTagList",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    new object[] { Group });

                return lstTag;
            }
            catch (System.Threading.ThreadAbortException) {
                return null;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return null;
            }
        }   // GetTagList

        public object InitOpcSvc () {
            if (m_comObject == null) return null;

            try {
                // The program's result is returned uncast. null also means no handle or a reported
                // error.
                object Ret = m_comObject.GetType ().InvokeMember (
                    "InitOpcSvc",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);

                return Ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return null;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return null;
            }
        }   // InitOpcSvc

        public object GetOpcData () {
            if (m_comObject == null) return null;

            try {
                // Returns whatever GetOpcData yields, uncast. The caller interprets its type.
                object Ret = m_comObject.GetType ().InvokeMember (
                    "GetOpcData",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);

                return Ret;
            }
            catch (System.Threading.ThreadAbortException) {
                return null;
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
                return null;
            }
        }   // GetOpcData

        /// <summary>
        /// No-argument call whose result is discarded, skipped when disconnected.
        /// </summary>
        public void QuitOpcSvc () {
            if (m_comObject == null) return;

            try {
                m_comObject.GetType ().InvokeMember (
                    "QuitOpcSvc",
                    System.Reflection.BindingFlags.InvokeMethod,
                    null,
                    m_comObject,
                    null);
            }
            catch (System.Threading.ThreadAbortException) {
            }
            catch (System.Exception e) {
                string sOutMsg = string.Format ("{0}[{1}]({2})", e.Message, e.GetType ().ToString (), EXCEPTION_CODE.WelrozaOLE);
                MessageBox.Show (sOutMsg);
            }
        }   // QuitOpcSvc
        #endregion

        #region public static function -------------------------------------------------
        /// <summary>The shared connection object (the tag registration dialog's OLE button).</summary>
        public static ModuleWelrozaX getInstance () { return SharedRun.getWelrozaObject (); }

        /// <summary>
        /// Releases and clears the handle without looking at the process. With no handle held it
        /// only sets null again.
        /// </summary>
        public void WelrozaXDisconnection () { if (m_comObject != null) Marshal.FinalReleaseComObject (m_comObject); m_comObject = null; }

        /// <summary>
        /// Static and used by both connection methods. It returns true only when exactly one
        /// process has the name from Common.getProgramName.
        /// </summary>
        public static bool isWelrozaXRun () {
            Process[] pcsTmp;
            // GetProcessesByName searches the local machine and matches the process name without
            // its file extension.
            pcsTmp = Process.GetProcessesByName (Common.getProgramName ());

            bool bRet = false;
            // Length 1 gives true and Length 0 gives false silently. Length 2 or more gives false
            // plus a message box, so every check made while several instances run shows it again,
            // including checks inside the connection methods.
            if (pcsTmp != null && pcsTmp.Length == 1) {
                bRet = true;
            }
            else if (pcsTmp != null && pcsTmp.Length > 1) {
                // The resource string is used as a format pattern with the program name as its
                // first argument.
                string sMsg = string.Format (SharedRun.resourceManager.GetString ("FAIL_CIMONX_MULTI_EXE"), Common.getProgramName ());
                MessageBox.Show (sMsg);
            }

            pcsTmp = null;
            return bRet;
        }   // isWelrozaXRun
        #endregion
    }   //#endregion
}
