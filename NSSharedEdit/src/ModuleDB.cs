/*
 * Passes shared-edit, project and search-and-replace calls through to a module object that
 * DynamicLoader supplies for MODULES.DB, using reflection. One lazily created instance holds the
 * loaded Type and object. Each interface method looks up a public method of the same name with
 * exactly matching parameter types on that Type, then invokes it on the object and returns its
 * result where the interface expects one. Callers reach it only through getInstance, whose first
 * call performs the load.
 */
using System;
using System.Windows.Forms;
namespace NSSharedEdit
{
    public class ModuleDB : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
    {
        /// <summary>
        /// Volatile ensures that a thread passing the unlocked null check sees a fully constructed
        /// instance.
        /// </summary>
        private static volatile ModuleDB instance;
        private static object syncRoot = new object();
        private Type m_type;
        private object m_object;
        /// <summary>
        /// Private, so only getInstance can construct it. If DynamicLoader throws here, instance
        /// stays null and the next getInstance call tries again.
        /// </summary>
        private ModuleDB()
        {
            NSCommon.DynamicClass cls = DynamicLoader.getModule(MODULES.DB);
            m_type = cls.getType();
            m_object = cls.getObject();
        }
        public static ModuleDB getInstance()
        {
            // The first check avoids taking the lock once the instance exists. The second check,
            // made under the lock, stops two racing threads from each creating one.
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ModuleDB();
                    }
                }
            }
            return instance;
        }
        #region interface IModuleSharedEdit implement

        public int getVersion()
        {
            System.Type[] paramTypes = new System.Type[0];
            // An empty Type array matches only the parameterless overload. GetMethod returns null
            // when the loaded type has no such public method, and the following Invoke then
            // throws.
            System.Reflection.MethodInfo method = this.m_type.GetMethod("getVersion", paramTypes);
            // Unboxing to Int32 succeeds only if the target method returns an int.
            return (Int32)method.Invoke(this.m_object, null);
        }
        public void initModule()
        {
            System.Type[] paramTypes = new Type[] {};
            System.Reflection.MethodInfo method = this.m_type.GetMethod("initModule", paramTypes);
            method.Invoke(this.m_object, null);
        }
        public void releaseModule()
        {
            System.Type[] paramTypes = new Type[] { };
            System.Reflection.MethodInfo method = this.m_type.GetMethod("releaseModule", paramTypes);
            method.Invoke(this.m_object, null);
        }
        public void updateUI(object lang)
        {
            // The lookup requires a parameter declared as Object, whatever runtime type lang has.
            System.Type[] paramTypes = new Type[] { typeof(Object) };
            System.Reflection.MethodInfo method = this.m_type.GetMethod("updateUI", paramTypes);
            object[] param = new Object[] { lang };
            method.Invoke(this.m_object, param);
        }
        public object moduleCommand(int code, object[] param)
        {
            Type[] paramTypes = new Type[] { typeof(Int32), typeof(Object[]) };
            System.Reflection.MethodInfo method = this.m_type.GetMethod("moduleCommand", paramTypes);

            // param goes in as a single element, so the target receives the whole array as its
            // second argument rather than spread out.
            object[] arg = new Object[] { code, param };
            return method.Invoke(this.m_object, arg);
        }
        #endregion
        #region interface IProjectCommon implement
        public void notiProjectLoaded()
        {
            System.Type[] paramTypes = new Type[0];
            System.Reflection.MethodInfo method = this.m_type.GetMethod("notiProjectLoaded", paramTypes);
            method.Invoke(this.m_object, null);
        }
        public void notiSaved()
        {
            System.Type[] paramTypes = new System.Type[0];
            System.Reflection.MethodInfo method = this.m_type.GetMethod("notiSaved", paramTypes);
            method.Invoke(this.m_object, null);
        }
        #endregion
        #region interface ISearchAndReplacable
        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            System.Type[] paramTypes = new System.Type[] { typeof(SEARCH_AND_REPLACE_INFO) };
            // The target's parameter must be the same SEARCH_AND_REPLACE_INFO type, not merely one
            // with the same name.
            System.Reflection.MethodInfo method = this.m_type.GetMethod("searchAndReplace", paramTypes);
            object[] param = new Object[] { info };
            return method.Invoke(this.m_object, param);
        }


        #endregion
    }
}
