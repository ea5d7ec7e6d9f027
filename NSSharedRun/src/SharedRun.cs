/*
 * Loads a fixed set of feature modules from assemblies beside the executable by reflection and
 * drives them through a shared lifecycle. SharedRun is a static facade whose lifecycle methods
 * forward to DynamicLoader, which keeps each created module object in one static table keyed by
 * MODULES. The lifecycle calls cast each stored object to IModuleSharedRun, IRunning or IDBCommon,
 * so loadModules must run first or they act on an empty table. ModuleServer and ModuleProject are
 * lazily created singletons that take the Server or Project entry from that table and call its
 * methods by name through reflection.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using NSCommon;

namespace NSSharedRun
{
    #region SharedRun classコード
    public class SharedRun
    {
        /// <summary>
        /// Reads strings from the NSSharedRun.ResourceMain resource set embedded in this assembly;
        /// being static, one instance serves every caller.
        /// </summary>
        public static ResourceManager resourceManager = new ResourceManager("NSSharedRun.ResourceMain", Assembly.GetExecutingAssembly());

        /// <summary>
        /// load libraries for each modules.
        /// </summary>
        public static void loadModule()
        {
            DynamicLoader.loadModules();
        }

        /// <summary>
        /// get version information
        /// </summary>
        /// <returns>version number</returns>
        public static int getVersion()
        {
            return DynamicLoader.getVersions();
        }

        /// <returns>result for initializing modules</returns>
        public static bool initModule()
        {
            return DynamicLoader.initModules();
        }

        /// <summary>
        /// release resourcs for modules
        /// </summary>
        public static void releaseModules()
        {
            DynamicLoader.releaseModules();
        }

        public static void updateUI(CultureInfo lang)
        {
            DynamicLoader.updateUI(lang);
           
        }

        public static void startModules()
        {
            DynamicLoader.startModules();
        }

        public static void stopModules()
        {
            DynamicLoader.stopModules();
        }

        public static void notiTagVal(object taginfo)
        {
            DynamicLoader.notiTagVal(taginfo);
        }

        /// <summary>
        /// This is the only assignment, made during static initialization of SharedRun, so every
        /// caller works with the same object.
        /// </summary>
        private static ModuleWelrozaX m_welrozaX=new ModuleWelrozaX();
        public static ModuleWelrozaX getWelrozaObject()
        {
            // WelrozaXConnection runs on every call, not only the first, before the shared
            // instance is returned.
            m_welrozaX.WelrozaXConnection();

            return m_welrozaX;
        }

        /// <summary>
        /// Reconnects using the same shared object that getWelrozaObject returns.
        /// </summary>
        public static bool reConnectionWelrozaX()
        {
            return m_welrozaX.WelrozaXReConnection();
        }
    }
    #endregion

    #region DynamicLoader class
    /// <summary>
    /// The lifecycle methods iterate m_modules.Values, and Hashtable gives no ordering guarantee,
    /// so modules are visited in an order unrelated to the order loadModules added them.
    /// </summary>
    public class DynamicLoader
    {
        //로드된 모듈들이 담기는 해시테이블
        private static Hashtable m_modules = new Hashtable();
        #region loading

        /// <summary>
        /// 지정된 경로의 dll 파일을 로드한다.
        /// </summary>
        /// <param name="url">dll 파일의 경로</param>
        /// <param name="classname">로딩하고자 하는 dll파일의 classname</param>
        public static Type loadType(string url, string classname)
        {
            Type type = null;
            
            // Any failure to load the file is caught and turned into a null return, so callers
            // test for null instead of handling exceptions; Assembly.GetType also returns null
            // without throwing when the class name is absent.
            try
            {
                //지정된 경로의 dll을 로드한다.
                Assembly assembly = Assembly.LoadFrom(url);

                //지정된 클래스 이름에 자료형을 구한다.
                type = assembly.GetType(classname);
            }
            catch (Exception e)
            {
                string error = string.Format("{0}({1})", e.Message, EXCEPTION_CODE.LoadType);
                type =null;
            }

            return type;
        }
        #endregion

        /// <summary>
        /// Returns null when the module was never stored, for example when its file was missing and
        /// loadType returned null.
        /// </summary>
        public static DynamicClass getModule(MODULES module)
        {
            if(m_modules.ContainsKey(module))
                return (DynamicClass)m_modules[module];

            return null;
        }
        private static void loadModule(MODULES module, string url, string clsname)
        {
            Type type = loadType(url, clsname);

            if (type != null)
            {
                // Passing null as the argument array selects the public parameterless constructor;
                // an exception from that constructor is not caught here and propagates out of
                // loadModules.
                object obj = Activator.CreateInstance(type, null);
                DynamicClass dynamicClass = new DynamicClass(type, obj);

                // A second load for the same key keeps the first entry; the newly created object
                // is simply not stored.
                if (!m_modules.ContainsKey(module))
                {
                    m_modules.Add(module, dynamicClass);
                }
            }
        }

        public static void loadModules()
        {
            // Every path is the startup folder plus a fixed file name, so the modules must sit
            // beside the executable; Assembly.LoadFrom accepts the Server module's .exe the same
            // way as a .dll.
            string dir = Application.StartupPath + @"\";

            loadModule(MODULES.Server, dir + "MobileServer.exe", "NSServer.ServerMain");
            loadModule(MODULES.Project, dir + "ProjectRun.dll", "NSProjectRun.ProjectMain");
            loadModule(MODULES.Network, dir + "NetworkRun.dll", "NSNetworkRun.NetworkMain");
            loadModule(MODULES.DB, dir + "DbRun.dll", "NSDBRun.DBMain");
            loadModule(MODULES.Alarm, dir + "AlarmRun.dll", "NSAlarmRun.AlarmMain");
            loadModule(MODULES.User, dir + "UserRun.dll", "NSUserRun.UserMain");
            loadModule(MODULES.MsgSender, dir + "MsgSenderRun.dll", "NSMsgSenderRun.MsgSenderMain");
            loadModule(MODULES.Security, dir + "SecurityRun.dll", "NSSecurityRun.SecurityMain");
            loadModule(MODULES.Trend, dir + "TrendRun.dll", "NSTrendRun.TrendMain");

        }

        public static int getVersions()
        {
            // The total starts at -1 and each module's getVersion is added to it: with two modules
            // returning 3 and 4 the result is 6, and with no modules loaded it is -1.
            int version = -1;

            foreach (DynamicClass dynamicClass in m_modules.Values)
            {

                // The cast throws InvalidCastException if a stored object does not implement
                // IModuleSharedRun.
                IModuleSharedRun imodule = (IModuleSharedRun)dynamicClass.getObject();

                version += imodule.getVersion();
                
            }

            return version;
        }

        public static bool initModules()
        {
            bool bRet = true;

            foreach (DynamicClass dynamicClass in m_modules.Values)
            {
                IModuleSharedRun imodule = (IModuleSharedRun)dynamicClass.getObject();

                // The loop stops at the first module whose initModule returns false, so modules
                // later in the table's iteration order stay uninitialized and the method returns
                // false.
                if (!imodule.initModule())
                {
                    bRet = false;
                    break;
                }
            }

            return bRet;
        }

        public static void releaseModules()
        {
            foreach (DynamicClass dynamicClass in m_modules.Values)
            {
                IModuleSharedRun imodule = (IModuleSharedRun)dynamicClass.getObject();

                // There is no error handling here, so an exception from one module's releaseModule
                // stops the release of the rest.
                imodule.releaseModule();               
            }
        }

        public static void updateUI(CultureInfo lang)
        {
            foreach (DynamicClass dynamicClass in m_modules.Values)
            {
                // Only objects implementing IRunning receive the culture; others are skipped
                // without error.
                if (dynamicClass.getObject() is IRunning)
                {
                    IRunning module = (dynamicClass.getObject() as IRunning);
                    module.updateUI(lang);
                }
            }
        }

        public static void startModules()
        {
            foreach (DynamicClass dynamicClass in m_modules.Values)
            {
                // Starting does not depend on the result of initModules; the caller decides
                // whether to start after a false return.
                if (dynamicClass.getObject() is IRunning)
                {
                    IRunning module = (dynamicClass.getObject() as IRunning);
                    module.startModule();                    
                }
            }
        }

        public static void stopModules()
        {

            foreach (DynamicClass dynamicClass in m_modules.Values)
            {
                if (dynamicClass.getObject() is IRunning)
                {
                    IRunning module = (dynamicClass.getObject() as IRunning);
                    module.stopModule();
                }
            }
        }

        public static void notiTagVal(object taginfo)
        {
            foreach (DynamicClass dynamicClass in m_modules.Values)
            {
                // Tag values go only to modules implementing IDBCommon; the object tested is the
                // loaded module itself, not a ModuleServer wrapper.
                if (dynamicClass.getObject() is IDBCommon)
                {
                    IDBCommon module = (dynamicClass.getObject() as IDBCommon);
                    module.notiTagVal(taginfo);
                }
            }
        }
    }
    #endregion
    
    #region ModuleServer Class

    /// <summary>
    /// Lets callers use the loaded Server module through IModuleSharedRun and IDBCommon without a
    /// compile-time reference to its assembly; each method looks up the target method by name and
    /// parameter types and invokes it on the stored object.
    /// </summary>
    public sealed class ModuleServer :IModuleSharedRun, IDBCommon
    {
        /// <summary>
        /// volatile makes the unlocked null test in getInstance see a fully constructed instance
        /// published by another thread.
        /// </summary>
        private static volatile ModuleServer instance;
        private static object syncRoot = new Object();
        private Type m_type;
        private object m_object;

        private ModuleServer()
        {
            // Requires loadModules to have stored the Server entry first; if getModule returns
            // null the next line throws, no instance is kept, and a later getInstance call tries
            // again.
            DynamicClass dynamicClass = DynamicLoader.getModule(MODULES.Server);

            m_type = dynamicClass.getType();
            m_object = dynamicClass.getObject();
            
        }

        public static ModuleServer getInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                // Checked again inside the lock so two threads that both saw null create only one
                // instance.
                if (instance == null)
                    {
                        instance = new ModuleServer();
                    }
                }
            }

            return instance;
        }

        public int getVersion()
        {
            // An empty type array makes GetMethod match only a public parameterless overload; if
            // the loaded class has none, GetMethod returns null and the Invoke call throws
            // NullReferenceException.
            Type[] type = { };
            MethodInfo method = m_type.GetMethod("getVersion", type);

            // The cast unboxes the result, so the target must return int; exceptions thrown inside
            // the target arrive wrapped in TargetInvocationException.
            return (int)method.Invoke(m_object, null);
        }

        public bool initModule()
        {
            Type[] type = { };
            MethodInfo method = m_type.GetMethod("initModule", type);
            
            return (bool)method.Invoke(m_object, null);
        }


        public void releaseModule()
        {
            Type[] type = { };
            MethodInfo method = m_type.GetMethod("releaseModule", type);

            method.Invoke(m_object, null);
        }

        public void updateUI(object lang)
        {
            Type[] type = { typeof(object) };
            MethodInfo method = m_type.GetMethod("updateUI", type);
            object[] param = { lang };

            method.Invoke(m_object, param);
            
        }

        public object moduleCommand(int code, object[] param)
        {
            Type[] type = { typeof(int), typeof(object[]) };
            MethodInfo method = m_type.GetMethod("moduleCommand", type);
            // The caller's array is passed as one argument, so the target receives it whole as its
            // object[] parameter rather than spread out.
            object[] _param = { code, param };

            return method.Invoke(m_object, _param);

        }

        public void notiTagVal(object taginfo)
        {
            Type[] type = { typeof(object) };
            MethodInfo method = m_type.GetMethod("notiTagVal", type);
            object[] param = { taginfo };
            // Unlike the other wrapper methods, any exception from the target is caught and not
            // rethrown, so a failing notification never reaches the caller.
            try
            {
                method.Invoke(m_object, param);
            }
            catch (Exception e)
            {
                string error = string.Format("{0}({1}", e.Message, EXCEPTION_CODE.ServerModule);
            }
        }
    }
    #endregion

    #region ModuleProject Class

    /// <summary>
    /// Uses the same reflection pattern as ModuleServer, bound to the Project entry and without
    /// notiTagVal.
    /// </summary>
    public class ModuleProject : IModuleSharedRun
    {
        private static volatile ModuleProject instance;
        private static object syncRoot = new Object();
        private Type m_type;
        private object m_object;

        /// <summary>
        /// The Project module must already be loaded; otherwise dynamicClass is null and
        /// construction throws.
        /// </summary>
        private ModuleProject()
        {
            DynamicClass dynamicClass = DynamicLoader.getModule(MODULES.Project);
            m_type = dynamicClass.getType();
            m_object = dynamicClass.getObject();
        }

        public static ModuleProject getInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ModuleProject();
                    }
                }
            }
            return instance;
        }

        public int getVersion()
        {
            Type[] type = { };
            MethodInfo method = m_type.GetMethod("getVersion", type);

            return (int)method.Invoke(m_object, null);
        }

        public bool initModule()
        {
            Type[] type = { };
            MethodInfo method = m_type.GetMethod("initModule", type);

            return (bool)method.Invoke(m_object, null);
        }


        public void releaseModule()
        {
            Type[] type = { };
            MethodInfo method = m_type.GetMethod("releaseModule", type);

            method.Invoke(m_object, null);
        }

        public void updateUI(object lang)
        {
            // The lookup requires a parameter declared as object, so a target method declared with
            // a CultureInfo parameter would not be found.
            Type[] type = { typeof(object)};
            MethodInfo method = m_type.GetMethod("updateUI", type);
            object[] param = { lang };

            method.Invoke(m_object, param);

        }

        public object moduleCommand(int code, object[] param)
        {
            Type[] type = { typeof(int), typeof(object[]) };
            MethodInfo method = m_type.GetMethod("moduleCommand", type);
            object[] _param = { code, param };

            // The target's return value comes back as object, and Invoke gives null when the
            // target is void.
            return method.Invoke(m_object, _param);

        }
    }
    #endregion

}
