using System;
using System.IO;
using System.Reflection;
using NSSharedRun;

// The modules keep their state in static loaders (edit and run side): test classes that use them
// must not run at the same time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Edit2
{
    /// <summary>The server's modules (project, DB, alarm, SMS) loaded from the test folder, as the server loads them.</summary>
    static class Run
    {
        static Run()
        {
            string dir = Path.GetDirectoryName(new Uri(typeof(Run).Assembly.CodeBase).LocalPath) + "/";
            MethodInfo load = typeof(DynamicLoader).GetMethod("loadModule", BindingFlags.NonPublic | BindingFlags.Static);
            load.Invoke(null, new object[] { MODULES.Server, dir + "MobileServer.exe", "NSServer.ServerMain" });
            load.Invoke(null, new object[] { MODULES.Project, dir + "ProjectRun.dll", "NSProjectRun.ProjectMain" });
            load.Invoke(null, new object[] { MODULES.DB, dir + "DbRun.dll", "NSDBRun.DBMain" });
            load.Invoke(null, new object[] { MODULES.Alarm, dir + "AlarmRun.dll", "NSAlarmRun.AlarmMain" });
            load.Invoke(null, new object[] { MODULES.MsgSender, dir + "MsgSenderRun.dll", "NSMsgSenderRun.MsgSenderMain" });
        }

        public static void Open(string name)
        {
            ModuleProject.getInstance().moduleCommand((int)PARAM_CODE_PROJECT.SetRootProjectPath, new object[] { Tests.Edit.Prj.Root });
            ModuleProject.getInstance().moduleCommand((int)PARAM_CODE_PROJECT.SetProjectName, new object[] { name });
        }
    }
}
