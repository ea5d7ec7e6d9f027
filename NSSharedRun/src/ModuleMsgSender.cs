/*
 * Forwards module lifecycle and command calls to an object that DynamicLoader loads at run time
 * for MODULES.MsgSender. getInstance creates the one wrapper lazily under a lock. Its constructor
 * captures the loaded type and object once. Each method then looks up the public method with the
 * same name and parameter types by reflection and invokes it on that object, unboxing int and bool
 * results and passing others back as object. The loaded type has to declare each method with
 * exactly these parameter types for the lookup to match.
 */
using System;

using NSCommon;

// [ SharedRun Class ]
namespace NSSharedRun {
    //--------------------------------------------------------------------------
    // ModuleMsgSender Class
    public class ModuleMsgSender : IModuleSharedRun, IRunning {   //#region ModuleMsgSender
        #region public static member variable ------------------------------------------
        #endregion

        #region public member variable -------------------------------------------------
        #endregion

        #region private member variable ------------------------------------------------
        /// <summary>
        /// volatile, so a thread that reads it outside the lock in getInstance sees a fully
        /// constructed wrapper rather than a reference published before the constructor finished.
        /// </summary>
        private static volatile ModuleMsgSender instance;
        private static object syncRoot = new object ();

        /// <summary>
        /// Set once in the constructor and only read afterwards. The type is used for method lookup
        /// and m_object is the target of every Invoke.
        /// </summary>
        private Type m_type;
        private object m_object;
        #endregion

        #region constructor -------------------------------------------------------------
        /// <summary>
        /// Private, so getInstance is the only way to obtain an instance. An exception from the
        /// loader surfaces from that getInstance call and leaves instance null, so the next call
        /// tries the load again.
        /// </summary>
        private ModuleMsgSender ()
        {
            DynamicClass dc = DynamicLoader.getModule (MODULES.MsgSender);
            m_type = dc.getType ();
            m_object = dc.getObject ();
        }

        public static ModuleMsgSender getInstance ()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops a thread that waited on the lock from building a second one.
            if (instance == null) {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new ModuleMsgSender ();
                    }
                }
            }
            return instance;
        }
        #endregion

        #region public IModuleSharedRun member ------------------------------------------
        public int getVersion () {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod ("getVersion", types);
            // Invoke returns the loaded method's int boxed. The cast unboxes it and throws
            // InvalidCastException if that method returns any other type.
            return (int)method.Invoke (m_object, null);
        }

        public bool initModule () {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod ("initModule", types);
            return (bool)method.Invoke (m_object, null);
        }

        public void releaseModule () {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod ("releaseModule", types);
            method.Invoke (m_object, null);
        }

        public object moduleCommand (int code, object[] param) {
            // The two-entry type array selects the overload taking (int, object[]). code and param
            // are then packed into a two-element argument array, so param arrives as one argument
            // rather than being spread out.
            Type[] types = new Type[2];
            types[0] = typeof (int);
            types[1] = typeof (object[]);
            System.Reflection.MethodInfo method = m_type.GetMethod ("moduleCommand", types);
            object[] param1 = new object[2];
            param1[0] = code;
            param1[1] = param;
            return method.Invoke (m_object, param1);
        }

        public void updateUI (object lang) {
            Type[] types = new Type[1];
            types[0] = typeof (object);
            System.Reflection.MethodInfo method = m_type.GetMethod ("updateUI", types);
            object[] param = new object[1];
            param[0] = lang;
            method.Invoke (m_object, param);
        }
        #endregion

        #region public IRunning member --------------------------------------------------
        public void startModule () {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod ("startModule", types);
            method.Invoke (m_object, null);
        }

        public void stopModule () {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod ("stopModule", types);
            method.Invoke (m_object, null);
        }
        #endregion

        #region public static function -------------------------------------------------
        #endregion

        #region event control related function ----------------------------------------
        #endregion

        #region protected member --------------------------------------------------------
        #endregion

        #region private member ----------------------------------------------------------
        #endregion
    }   //#endregion
}
