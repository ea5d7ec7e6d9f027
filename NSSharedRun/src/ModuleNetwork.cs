/*
 * Forwards the IModuleSharedRun calls to an object that DynamicLoader loads at run time for
 * MODULES.Network. getInstance builds the single wrapper lazily with double-checked locking, and
 * the constructor stores the loaded type and instance once. Each call then finds the same-named
 * method by exact parameter types through reflection and invokes it on the stored object. Unlike
 * the message-sender wrapper, it implements only IModuleSharedRun, so it has no start or stop
 * calls.
 */
using System;

using NSCommon;

// [ SharedRun Class ]
namespace NSSharedRun {
    //--------------------------------------------------------------------------
    // ModuleNetwork Class
    public class ModuleNetwork : IModuleSharedRun {   //#region ModuleNetwork
        #region public static member variable ------------------------------------------
        #endregion

        #region public member variable -------------------------------------------------
        #endregion

        #region private member variable ------------------------------------------------
        /// <summary>
        /// volatile so the unlocked null test in getInstance never observes a half-built wrapper.
        /// </summary>
        private static volatile ModuleNetwork instance;
        private static object syncRoot = new object ();

        /// <summary>
        /// m_type drives every GetMethod lookup and m_object is the target of every Invoke. Both
        /// are fixed after construction.
        /// </summary>
        private Type m_type;
        private object m_object;
        #endregion

        #region constructor -------------------------------------------------------------
        /// <summary>
        /// Runs the dynamic load exactly once per successful getInstance. If it throws, instance
        /// stays null and the load is attempted again on the next call.
        /// </summary>
        private ModuleNetwork ()
        {
            DynamicClass dc = DynamicLoader.getModule (MODULES.Network);
            m_type = dc.getType ();
            m_object = dc.getObject ();
        }

        public static ModuleNetwork getInstance ()
        {
            // The outer check avoids taking the lock on every call. The inner check, made under
            // the lock, prevents two threads from each constructing an instance.
            if (instance == null) {
                lock (syncRoot) {
                    if (instance == null) {
                        instance = new ModuleNetwork ();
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

        /// <summary>
        /// The type array names a single object parameter, so the loaded method must be declared as
        /// updateUI(object). lang is wrapped in a one-element array for Invoke.
        /// </summary>
        public void updateUI (object lang) {
            Type[] types = new Type[1];
            types[0] = typeof (object);
            System.Reflection.MethodInfo method = m_type.GetMethod ("updateUI", types);
            object[] param = new object[1];
            param[0] = lang;
            method.Invoke (m_object, param);
        }

        /// <summary>
        /// Selects the (int, object[]) overload and passes param whole as the second argument. For
        /// example, code 5 with param {"a"} is invoked as moduleCommand(5, {"a"}).
        /// </summary>
        public object moduleCommand (int code, object[] param) {
            Type[] types = new Type[2];
            types[0] = typeof (int);
            types[1] = typeof (object[]);
            System.Reflection.MethodInfo method = m_type.GetMethod ("moduleCommand", types);
            object[] param1 = new object[2];
            param1[0] = code;
            param1[1] = param;
            return method.Invoke (m_object, param1);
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
