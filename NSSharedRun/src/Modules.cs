using System;
using System.Linq;

using NSCommon;

namespace NSSharedRun
{
    public interface IDBCommon
    {
#if WIN32
        void notiTagVal(Object taginfo);
#else
        void notiTagVal(object taginfo);
#endif
    }

    public interface IModuleSharedRun
    {
        // Call from CLIENT
        Int32 getVersion();

        // Call from CLIENT
        Boolean initModule();

        // Call from CLIENT
        void releaseModule();

        // Call from DBModule
        Object moduleCommand(Int32 code, Object[] param);

    }

    public interface IRunning
    {
        // UI 객체에 언어팩에 맞출 수 있도록 보낸다.
#if WIN32		
        void updateUI(Object lang);
#else
        void updateUI(object lang);
#endif
        void startModule();
        void stopModule();
    }

    public enum MODULES
    {
        Trend,
        Security,
        MsgSender,
        User,
        Alarm,
        DB,
        Network,
        Project,
        Server,
    }

    public enum PARAM_CODE_PROJECT
    {
        GetRootProjectPath = 0,
        GetProjectName = 1,
        GetStartPage = 2,
        SetRootProjectPath = 3,
        SetProjectName = 4
    }

    public enum PARAM_CODE_NETWORK
    {
        GetIPAddress = 0,
        GetFepPortOffset = 1,
        GetDownIPAddress = 2,
        GetDownPortOffset = 3,
        GetUseLogin = 4,
        IsValidNode = 5,
        ByeClient = 6,
    }

    public enum PARAM_CODE_SERVER
    {
        InsertLogMsg = 0,
        SetMobileServer = 1,
    }

    public enum EXCEPTION_CODE
    {
        // DynamicLoader

        LoadType = 4300,

        // DesignSvr 제어 모듈 객체 얻어오기 실패

        WelrozaOLE = 4301,

        // Module 로드 실패

        DBModule = 4302,
        ProjectModule = 4303,
        ServerModule = 4304,
        NetworkModule = 4305,

        // License 관련

        ReadKey = 4403,

        // Alarm

        InitAlarmList = 4500,

        // 주기적인 logging에서 예외 발생

        AlarmLogWrite = 4501,

        // Timer 에서 예외 발생

        AlarmThread = 4502,

        // DB Module의 초기화

        InitDBList = 4600,

        // Timer 에서 예외 발생

        DBThread = 4601,
        FepClientThread = 4602,

        // Network 모듈 초기화 실패

        InitNetwork = 4701,

        // Security Module 초기화 실패

        InitSecurity = 4800,

        // read ini file

        ReadInitFile = 4900,
        ServerSocket = 4901,
        WelrozaThread = 4902,
        CommThread = 4903,
        ClientThread = 4904,
        ServerLog = 4905,
        ServerLogThread = 4906,

        // Project Module 초기화 실패

        InitProject = 5000,

        // .prj 파일 초기화 실패

        ReadPrjFile = 5001,

        // MsgSender sender thread

        MsgSenderDeviceThread = 5100,

        // Message Sender 초기화 실패

        MsgSenderWebInit = 5101,
        MsgSenderClose = 5102

    }

    public class ModuleTrend : IModuleSharedRun
    {
        // double-checked locking
        private static volatile ModuleTrend instance;
        private static Object syncRoot = new Object();

        private Type m_type;
        private Object m_object;

        // private constructor to prevent instance creation
        private ModuleTrend()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.Trend);

            m_type = module.getType();
            m_object = module.getObject();
        }

        public static ModuleTrend getInstance()
        {
            // double-checked locking
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = new ModuleTrend();
                }
            }

            return instance;
        }

        public Int32 getVersion()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("getVersion", types);

            return (Int32)method.Invoke(m_object, null);
        }

        public Boolean initModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("initModule", types);

            return (Boolean)method.Invoke(m_object, null);
        }

        public void releaseModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("releaseModule", types);

            method.Invoke(m_object, null);
        }

        public void updateUI(Object lang)
        {
            Type[] types = { typeof(Object) };
            System.Reflection.MethodInfo method = m_type.GetMethod("updateUI", types);

            Object[] param = { lang };
            method.Invoke(m_object, param);
        }

        public Object moduleCommand(Int32 code, Object[] param)
        {
        	Type[] types = { typeof(Int32), typeof(Object[]) };
            System.Reflection.MethodInfo method = m_type.GetMethod("moduleCommand", types);

            Object[] p = { code, param };
            return method.Invoke(m_object, p);
        }
    }

    public class ModuleSecurity : IModuleSharedRun
    {
        // double-checked locking
        private static volatile ModuleSecurity instance;
        private static Object syncRoot = new Object();

        private Type m_type;
        private Object m_object;

        // private constructor to prevent instance creation
        private ModuleSecurity()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.Security);

            m_type = module.getType();
            m_object = module.getObject();
        }

        public static ModuleSecurity getInstance()
        {
            // double-checked locking
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = new ModuleSecurity();
                }
            }

            return instance;
        }

        public Int32 getVersion()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("getVersion", types);

            return (Int32)method.Invoke(m_object, null);
        }

        public Boolean initModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("initModule", types);

            return (Boolean)method.Invoke(m_object, null);
        }

        public void releaseModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("releaseModule", types);

            method.Invoke(m_object, null);
        }

        public Object moduleCommand(Int32 code, Object[] param)
        {
        	Type[] types = { typeof(Int32), typeof(Object[]) };
            System.Reflection.MethodInfo method = m_type.GetMethod("moduleCommand", types);

            Object[] p = { code, param };
            return method.Invoke(m_object, p);
        }
    }

    public class ModuleUser : IModuleSharedRun
    {
        // double-checked locking
        private static volatile ModuleUser instance;
        private static Object syncRoot = new Object();
		
        private Type m_type;
        private Object m_object;
		
        // private constructor to prevent instance creation
        private ModuleUser()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.User);
			
            m_type = module.getType();
            m_object = module.getObject();
        }
		
        public static ModuleUser getInstance()
        {
            // double-checked locking
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = new ModuleUser();
                }
            }
			
            return instance;
        }
		
        public Int32 getVersion()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("getVersion", types);
			
            return (Int32)method.Invoke(m_object, null);
        }
		
        public Boolean initModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("initModule", types);
			
            return (Boolean)method.Invoke(m_object, null);
        }
		
        public void releaseModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("releaseModule", types);
			
            method.Invoke(m_object, null);
        }
		
        public void updateUI(Object lang)
        {
            Type[] types = { typeof(Object) };
            System.Reflection.MethodInfo method = m_type.GetMethod("updateUI", types);
			
            Object[] param = { lang };
            method.Invoke(m_object, param);
        }
		
        public Object moduleCommand(Int32 code, Object[] param)
        {
            Type[] types = { typeof(Int32), typeof(Object[]) };
            System.Reflection.MethodInfo method = m_type.GetMethod("moduleCommand", types);

            Object[] p = { code, param };
            return method.Invoke(m_object, p);
        }
    }

    public enum PARAM_CODE_ALARM
    {
        GetAlarmList = 0,
        Stop = 1,
        Start = 2
    }

    public sealed class ModuleAlarm : IModuleSharedRun, IRunning
    {
        // double-checked locking
        private static volatile ModuleAlarm instance;
        private static Object syncRoot = new Object();

        private Type m_type;
        private Object m_object;

        // private constructor to prevent instance creation
        private ModuleAlarm()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.Alarm);

            m_type = module.getType();
            m_object = module.getObject();
        }

        public static ModuleAlarm getInstance()
        {
            // double-checked locking
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = new ModuleAlarm();
                }
            }

            return instance;
        }

        public Int32 getVersion()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("getVersion", types);

            return (Int32)method.Invoke(m_object, null);
        }

        public Boolean initModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("initModule", types);

            return (Boolean)method.Invoke(m_object, null);
        }

        public void releaseModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("releaseModule", types);

            method.Invoke(m_object, null);
        }

        public Object moduleCommand(Int32 code, Object[] param)
        {
        	Type[] types = { typeof(Int32), typeof(Object[]) };
            System.Reflection.MethodInfo method = m_type.GetMethod("moduleCommand", types);

            Object[] p = { code, param };
            return method.Invoke(m_object, p);
        }

        public void updateUI(Object lang)
        {
            Type[] types = { typeof(Object) };
            System.Reflection.MethodInfo method = m_type.GetMethod("updateUI", types);

            Object[] param = { lang };
            method.Invoke(m_object, param);
        }

        public void startModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("startModule", types);

            method.Invoke(m_object, null);
        }

        public void stopModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("stopModule", types);

            method.Invoke(m_object, null);
        }
    }

    public enum PARAM_CODE_DB
    {
        GetBusy = 0,
        GetDBList = 1,
        WriteTags = 2,
        Stop = 3,
        Start = 4
    }

    public class ModuleDB : IModuleSharedRun, IRunning
    {
        // double-checked locking
        private static volatile ModuleDB instance;
        private static Object syncRoot = new Object();

        private Type m_type;
        private Object m_object;

        // private constructor to prevent instance creation
        private ModuleDB()
        {
            DynamicClass module = DynamicLoader.getModule(MODULES.DB);

            m_type = module.getType();
            m_object = module.getObject();
        }

        public static ModuleDB getInstance()
        {
            // double-checked locking
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                        instance = new ModuleDB();
                }
            }

            return instance;
        }

        public Int32 getVersion()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("getVersion", types);

            return (Int32)method.Invoke(m_object, null);
        }

        public Boolean initModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("initModule", types);

            return (Boolean)method.Invoke(m_object, null);
        }

        public void releaseModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("releaseModule", types);

            method.Invoke(m_object, null);
        }

        public Object moduleCommand(Int32 code, Object[] param)
        {
        	Type[] types = { typeof(Int32), typeof(Object[]) };
            System.Reflection.MethodInfo method = m_type.GetMethod("moduleCommand", types);

            Object[] p = { code, param };
            return method.Invoke(m_object, p);
        }

        public void updateUI(Object lang)
        {
            Type[] types = { typeof(Object) };
            System.Reflection.MethodInfo method = m_type.GetMethod("updateUI", types);

            Object[] param = { lang };
            method.Invoke(m_object, param);
        }

        public void startModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("startModule", types);

            method.Invoke(m_object, null);
        }

        public void stopModule()
        {
            Type[] types = new Type[0];
            System.Reflection.MethodInfo method = m_type.GetMethod("stopModule", types);

            method.Invoke(m_object, null);
        }
    }

#if WIN32
    [System.Runtime.InteropServices.StructLayout(
        System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct NOTI_TAG_INFO
    {
        public String TagName;
        public Object TagValue;
    }
#else
    [System.Runtime.InteropServices.StructLayout(
        System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    public struct NOTI_TAG_INFO
    {
        public string TagName;
        public object TagValue;
    }
#endif

    public enum PARAM_CODE_USER
    {
        GetTelNoByUserID = 0,
    }

    public enum PARAM_CODE_SECURITY
    {
        Login = 0,
    }
    
    public enum PARAM_CODE_MSG_SENDER
    {
        sendMessage = 0
    }
	
#if WIN32
    public enum MSGTYPE
    {
        Notification,
        Warming,
        Alert
    }
#else
    public enum MSGTYPE : Int32
    {
        Notification,
        Warming,
        Alert
    }
#endif
}
