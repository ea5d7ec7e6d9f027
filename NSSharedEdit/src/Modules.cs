namespace NSSharedEdit
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;
    using System.Windows.Forms;
    using NSCommon;

    public class DynamicLoader
    {
        private static Hashtable m_modules = new Hashtable();

        public static Type loadType(string url, string classname)
        {
            Type type = null;
            try
            {
                Assembly assembly = Assembly.LoadFrom(url);
                type = assembly.GetType(classname);
            }
            catch (Exception exception)
            {
                string.Format("{0}({1})", exception.Message, EXCEPTION_CODE.LoadType);
                type = null;
            }
            return type;
        }

        public static DynamicClass getModule(MODULES module)
        {
            if (m_modules.ContainsKey(module))
            {
                return (DynamicClass) m_modules[module];
            }
            return null;
        }

        public static int getVersions()
        {
            int version = -1;
            foreach (DynamicClass dynamicClass in m_modules.Values)
            {
                version += ((IModuleSharedEdit) dynamicClass.getObject()).getVersion();
            }
            return version;
        }

        public static void initModules()
        {
            foreach (DynamicClass dynamicClass in m_modules.Values)
            {
                ((IModuleSharedEdit) dynamicClass.getObject()).initModule();
            }
        }

        private static void loadModule(MODULES module, string url, string clsname)
        {
            Type type = loadType(url, clsname);
            if (type != null)
            {
                DynamicClass dynamicClass = new DynamicClass(type, Activator.CreateInstance(type, null));
                if (!m_modules.ContainsKey(module))
                {
                    m_modules.Add(module, dynamicClass);
                }
            }
        }

        public static void loadModules()
        {
            string str = Application.StartupPath + @"\";
            loadModule(MODULES.Project, str + "ProjectEdit.dll", "NSProjectEdit.ProjectMain");
            loadModule(MODULES.Network, str + "NetworkEdit.dll", "NSNetworkEdit.NetworkMain");
            loadModule(MODULES.DB, str + "DbEdit.dll", "NSDBEdit.DBMain");
            loadModule(MODULES.Alarm, str + "AlarmEdit.dll", "NSAlarmEdit.AlarmMain");
            loadModule(MODULES.User, str + "UserEdit.dll", "NSUserEdit.UserMain");
            loadModule(MODULES.MsgSender, str + "MsgSenderEdit.dll", "NSMsgSenderEdit.MsgSenderMain");
            loadModule(MODULES.Security, str + "SecurityEdit.dll", "NSSecurityEdit.SecurityMain");
            loadModule(MODULES.Trend, str + "TrendEdit.dll", "NSTrendEdit.TrendMain");
        }

        public static void notiProjectLoaded()
        {
            IEnumerator enumerator = m_modules.Values.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    IProjectCommon common;
                    DynamicClass current = (DynamicClass) enumerator.Current;
                    if (current.getObject() is IProjectCommon)
                    {
                        common = current.getObject() as IProjectCommon;
                        common.notiProjectLoaded();
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        public static void notiSaved()
        {
            IEnumerator enumerator = m_modules.Values.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    IProjectCommon common;
                    DynamicClass current = (DynamicClass) enumerator.Current;
                    if (current.getObject() is IProjectCommon)
                    {
                        common = current.getObject() as IProjectCommon;
                        common.notiSaved();
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }

        public static void releaseModules()
        {
            foreach (DynamicClass dynamicClass in m_modules.Values)
            {
                ((IModuleSharedEdit) dynamicClass.getObject()).releaseModule();
            }
        }

        public static object searchAndReplace(SEARCH_AND_REPLACE_INFO stInfo)
        {
            ArrayList arrayList = new ArrayList();
            IEnumerator enumerator = m_modules.Values.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    DynamicClass entry = (DynamicClass) enumerator.Current;
                    if (entry.getObject() is ISearchAndReplacable)
                    {
                        ISearchAndReplacable current = entry.getObject() as ISearchAndReplacable;
                        ArrayList list2 = current.searchAndReplace(stInfo) as ArrayList;
                        if ((list2 != null) && (list2.Count > 0))
                        {
                            arrayList.AddRange(list2);
                        }
                    }
                }
            }
            finally
            {
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
            return arrayList;
        }

        public static void updateUI(CultureInfo lang)
        {
            foreach (DynamicClass dynamicClass in m_modules.Values)
            {
                ((IModuleSharedEdit) dynamicClass.getObject()).updateUI(lang);
            }
        }
    }

    public enum EXCEPTION_CODE
    {
        LoadType = 3300,
        WelrozaOLE = 3301,
        DBModule = 3302,
        ProjectModule = 3303,
        ServerModule = 3304,
        NetworkModule = 3305,
        ReadInitFile = 3400,
        OpenPage = 3401,
        HelpMenu = 3402,
        ReadKey = 3403,
        InitNetwork = 3500,
        RegCommSocket = 3501,
        RegCommThread = 3502,
        InitAlarmList = 3600,
        InitDBList = 3700,
        FepClientThread = 3701,
        ReadPrjFile = 3801,
        execServer = 3900,
        InitUser = 4000,
        InitMsgSender = 4100,
        InitSecurity = 4200,
        InitTrend = 4300
    }

    public interface IModuleSharedEdit
    {
        object moduleCommand(int code, object[] param);
        int getVersion();
        void initModule();
        void releaseModule();
        void updateUI(object lang);
    }

    public interface IProjectCommon
    {
        void notiProjectLoaded();
        void notiSaved();
    }

    public interface ISearchAndReplacable
    {
        object searchAndReplace(SEARCH_AND_REPLACE_INFO info);
    }

    public enum MODULES
    {
        [Description("Alarm")]
        Alarm = 4,
        [Description("DB")]
        DB = 5,
        [Description("MsgSender")]
        MsgSender = 2,
        [Description("Network")]
        Network = 6,
        [Description("Page")]
        Page = -1,
        [Description("Project")]
        Project = 7,
        [Description("Security")]
        Security = 1,
        [Description("Trend")]
        Trend = 0,
        [Description("User")]
        User = 3
    }

    public sealed class ModuleAlarm : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
    {
        private Type m_type;
        private object m_object;
        private static volatile ModuleAlarm instance;
        private static object syncRoot = new object();

        private ModuleAlarm()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.Alarm);
            this.m_type = module.getType();
            this.m_object = module.getObject();
        }

        public static ModuleAlarm getInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ModuleAlarm();
                    }
                }
            }
            return instance;
        }

        public object moduleCommand(int code, object[] param)
        {
            Type[] types = new Type[] { typeof(int), typeof(object[]) };
            return this.m_type.GetMethod("moduleCommand", types).Invoke(this.m_object, new object[] { code, param });
        }

        public void notiProjectLoaded()
        {
            this.m_type.GetMethod("notiProjectLoaded", new Type[0]).Invoke(this.m_object, null);
        }

        public void notiSaved()
        {
            this.m_type.GetMethod("notiSaved", new Type[0]).Invoke(this.m_object, null);
        }

        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            Type[] types = new Type[] { typeof(SEARCH_AND_REPLACE_INFO) };
            return this.m_type.GetMethod("searchAndReplace", types).Invoke(this.m_object, new object[] { info });
        }

        public int getVersion()
        {
            return (int) this.m_type.GetMethod("getVersion", new Type[0]).Invoke(this.m_object, null);
        }

        public void initModule()
        {
            this.m_type.GetMethod("initModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void releaseModule()
        {
            this.m_type.GetMethod("releaseModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void updateUI(object lang)
        {
            Type[] types = new Type[] { typeof(object) };
            this.m_type.GetMethod("updateUI", types).Invoke(this.m_object, new object[] { lang });
        }
    }

    public class ModuleMsgSender : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
    {
        private Type m_type;
        private object m_object;
        private static volatile ModuleMsgSender instance;
        private static object syncRoot = new object();

        private ModuleMsgSender()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.MsgSender);
            this.m_type = module.getType();
            this.m_object = module.getObject();
        }

        public static ModuleMsgSender getInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ModuleMsgSender();
                    }
                }
            }
            return instance;
        }

        public object moduleCommand(int code, object[] param)
        {
            Type[] types = new Type[] { typeof(int), typeof(object[]) };
            return this.m_type.GetMethod("moduleCommand", types).Invoke(this.m_object, new object[] { code, param });
        }

        public void notiProjectLoaded()
        {
            this.m_type.GetMethod("notiProjectLoaded", new Type[0]).Invoke(this.m_object, null);
        }

        public void notiSaved()
        {
            this.m_type.GetMethod("notiSaved", new Type[0]).Invoke(this.m_object, null);
        }

        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            Type[] types = new Type[] { typeof(SEARCH_AND_REPLACE_INFO) };
            return this.m_type.GetMethod("searchAndReplace", types).Invoke(this.m_object, new object[] { info });
        }

        public int getVersion()
        {
            return (int) this.m_type.GetMethod("getVersion", new Type[0]).Invoke(this.m_object, null);
        }

        public void initModule()
        {
            this.m_type.GetMethod("initModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void releaseModule()
        {
            this.m_type.GetMethod("releaseModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void updateUI(object lang)
        {
            Type[] types = new Type[] { typeof(object) };
            this.m_type.GetMethod("updateUI", types).Invoke(this.m_object, new object[] { lang });
        }
    }

    public class ModuleNetwork : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
    {
        private Type m_type;
        private object m_object;
        private static volatile ModuleNetwork instance;
        private static object syncRoot = new object();

        private ModuleNetwork()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.Network);
            this.m_type = module.getType();
            this.m_object = module.getObject();
        }

        public static ModuleNetwork getInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ModuleNetwork();
                    }
                }
            }
            return instance;
        }

        public object moduleCommand(int code, object[] param)
        {
            Type[] types = new Type[] { typeof(int), typeof(object[]) };
            return this.m_type.GetMethod("moduleCommand", types).Invoke(this.m_object, new object[] { code, param });
        }

        public void notiProjectLoaded()
        {
            this.m_type.GetMethod("notiProjectLoaded", new Type[0]).Invoke(this.m_object, null);
        }

        public void notiSaved()
        {
            this.m_type.GetMethod("notiSaved", new Type[0]).Invoke(this.m_object, null);
        }

        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            Type[] types = new Type[] { typeof(SEARCH_AND_REPLACE_INFO) };
            return this.m_type.GetMethod("searchAndReplace", types).Invoke(this.m_object, new object[] { info });
        }

        public int getVersion()
        {
            return (int) this.m_type.GetMethod("getVersion", new Type[0]).Invoke(this.m_object, null);
        }

        public void initModule()
        {
            this.m_type.GetMethod("initModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void releaseModule()
        {
            this.m_type.GetMethod("releaseModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void updateUI(object lang)
        {
            Type[] types = new Type[] { typeof(object) };
            this.m_type.GetMethod("updateUI", types).Invoke(this.m_object, new object[] { lang });
        }
    }

    public class ModuleProject : IModuleSharedEdit, ISearchAndReplacable
    {
        private Type m_type;
        private object m_object;
        private static volatile ModuleProject instance;
        private static object syncRoot = new object();

        private ModuleProject()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.Project);
            this.m_type = module.getType();
            this.m_object = module.getObject();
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

        public object moduleCommand(int code, object[] param)
        {
            Type[] types = new Type[] { typeof(int), typeof(object[]) };
            return this.m_type.GetMethod("moduleCommand", types).Invoke(this.m_object, new object[] { code, param });
        }

        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            Type[] types = new Type[] { typeof(SEARCH_AND_REPLACE_INFO) };
            return this.m_type.GetMethod("searchAndReplace", types).Invoke(this.m_object, new object[] { info });
        }

        public int getVersion()
        {
            return (int) this.m_type.GetMethod("getVersion", new Type[0]).Invoke(this.m_object, null);
        }

        public void initModule()
        {
            this.m_type.GetMethod("initModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void releaseModule()
        {
            this.m_type.GetMethod("releaseModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void updateUI(object lang)
        {
            Type[] types = new Type[] { typeof(object) };
            this.m_type.GetMethod("updateUI", types).Invoke(this.m_object, new object[] { lang });
        }
    }

    public class ModuleSecurity : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
    {
        private Type m_type;
        private object m_object;
        private static volatile ModuleSecurity instance;
        private static object syncRoot = new object();

        private ModuleSecurity()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.Security);
            this.m_type = module.getType();
            this.m_object = module.getObject();
        }

        public static ModuleSecurity getInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ModuleSecurity();
                    }
                }
            }
            return instance;
        }

        public object moduleCommand(int code, object[] param)
        {
            Type[] types = new Type[] { typeof(int), typeof(object[]) };
            return this.m_type.GetMethod("moduleCommand", types).Invoke(this.m_object, new object[] { code, param });
        }

        public void notiProjectLoaded()
        {
            this.m_type.GetMethod("notiProjectLoaded", new Type[0]).Invoke(this.m_object, null);
        }

        public void notiSaved()
        {
            this.m_type.GetMethod("notiSaved", new Type[0]).Invoke(this.m_object, null);
        }

        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            Type[] types = new Type[] { typeof(SEARCH_AND_REPLACE_INFO) };
            return this.m_type.GetMethod("searchAndReplace", types).Invoke(this.m_object, new object[] { info });
        }

        public int getVersion()
        {
            return (int) this.m_type.GetMethod("getVersion", new Type[0]).Invoke(this.m_object, null);
        }

        public void initModule()
        {
            this.m_type.GetMethod("initModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void releaseModule()
        {
            this.m_type.GetMethod("releaseModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void updateUI(object lang)
        {
            Type[] types = new Type[] { typeof(object) };
            this.m_type.GetMethod("updateUI", types).Invoke(this.m_object, new object[] { lang });
        }
    }

    public class ModuleTrend : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
    {
        private Type m_type;
        private object m_object;
        private static volatile ModuleTrend instance;
        private static object syncRoot = new object();

        private ModuleTrend()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.Trend);
            this.m_type = module.getType();
            this.m_object = module.getObject();
        }

        public static ModuleTrend getInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ModuleTrend();
                    }
                }
            }
            return instance;
        }

        public object moduleCommand(int code, object[] param)
        {
            Type[] types = new Type[] { typeof(int), typeof(object[]) };
            return this.m_type.GetMethod("moduleCommand", types).Invoke(this.m_object, new object[] { code, param });
        }

        public void notiProjectLoaded()
        {
            this.m_type.GetMethod("notiProjectLoaded", new Type[0]).Invoke(this.m_object, null);
        }

        public void notiSaved()
        {
            this.m_type.GetMethod("notiSaved", new Type[0]).Invoke(this.m_object, null);
        }

        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            Type[] types = new Type[] { typeof(SEARCH_AND_REPLACE_INFO) };
            return this.m_type.GetMethod("searchAndReplace", types).Invoke(this.m_object, new object[] { info });
        }

        public int getVersion()
        {
            return (int) this.m_type.GetMethod("getVersion", new Type[0]).Invoke(this.m_object, null);
        }

        public void initModule()
        {
            this.m_type.GetMethod("initModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void releaseModule()
        {
            this.m_type.GetMethod("releaseModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void updateUI(object lang)
        {
            Type[] types = new Type[] { typeof(object) };
            this.m_type.GetMethod("updateUI", types).Invoke(this.m_object, new object[] { lang });
        }
    }

    public class ModuleUser : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
    {
        private Type m_type;
        private object m_object;
        private static volatile ModuleUser instance;
        private static object syncRoot = new object();

        private ModuleUser()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.User);
            this.m_type = module.getType();
            this.m_object = module.getObject();
        }

        public static ModuleUser getInstance()
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        instance = new ModuleUser();
                    }
                }
            }
            return instance;
        }

        public object moduleCommand(int code, object[] param)
        {
            Type[] types = new Type[] { typeof(int), typeof(object[]) };
            return this.m_type.GetMethod("moduleCommand", types).Invoke(this.m_object, new object[] { code, param });
        }

        public void notiProjectLoaded()
        {
            this.m_type.GetMethod("notiProjectLoaded", new Type[0]).Invoke(this.m_object, null);
        }

        public void notiSaved()
        {
            this.m_type.GetMethod("notiSaved", new Type[0]).Invoke(this.m_object, null);
        }

        public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
        {
            Type[] types = new Type[] { typeof(SEARCH_AND_REPLACE_INFO) };
            return this.m_type.GetMethod("searchAndReplace", types).Invoke(this.m_object, new object[] { info });
        }

        public int getVersion()
        {
            return (int) this.m_type.GetMethod("getVersion", new Type[0]).Invoke(this.m_object, null);
        }

        public void initModule()
        {
            this.m_type.GetMethod("initModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void releaseModule()
        {
            this.m_type.GetMethod("releaseModule", new Type[0]).Invoke(this.m_object, null);
        }

        public void updateUI(object lang)
        {
            Type[] types = new Type[] { typeof(object) };
            this.m_type.GetMethod("updateUI", types).Invoke(this.m_object, new object[] { lang });
        }
    }

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
    internal class ResourceMain
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ResourceMain()
        {
        }

        internal static string FAIL_CIMONX_CON
        {
            get
            {
                return ResourceManager.GetString("FAIL_CIMONX_CON", resourceCulture);
            }
        }

        internal static string FAIL_CIMONX_MULTI_EXE
        {
            get
            {
                return ResourceManager.GetString("FAIL_CIMONX_MULTI_EXE", resourceCulture);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("NSSharedEdit.ResourceMain", typeof(ResourceMain).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }
    }

    public enum PARAM_CODE_ALARM
    {
        GetAlarmList = 1,
        MainForm = 0
    }

    public enum PARAM_CODE_DB
    {
        ClearDBList = 3,
        GetDBList = 1,
        MainForm = 0,
        RemoveTag = 2,
        ShowDBTagList = 4
    }

    public enum PARAM_CODE_MSG_SENDER
    {
        MainForm = 0
    }
}
