// EditHost: does the designer's (MobileDesigner, WPF) part for the editor modules and no more, since WPF
// does not run here. It loads the modules as Logo.xaml.cs and MainWindow.Window_Loaded do, opens
// or creates a project as MainWindow.Open/NewProject do, opens the module dialogs with the code
// and parameter MainWindow uses, and on close saves as Save All and exits as the designer does.
//
// Usage: EditHost.exe [-open <root>\<PRJ>\<PRJ>.pml | -new] [dialog ...]
//   dialog: project, network, db, user, security, alarm, sms, server
using System;
using System.IO;
using System.Windows.Forms;
using NSCommon;
using NSSharedEdit;

namespace EditHost
{
    public static class Host
    {
        /// <summary>Logo.xaml.cs:306-308 and MainWindow.Window_Loaded.</summary>
        public static void Load()
        {
            SharedEdit.loadModule();
            Common.setBinaryVersion(SharedEdit.getVersion());
            SharedEdit.initModule();
        }

        /// <summary>MainWindow.Open: the project file must sit in a folder named after it.</summary>
        public static int Open(string fileName)
        {
            string titleName = Path.GetFileNameWithoutExtension(fileName).ToUpper();
            string directoryName = Path.GetDirectoryName(Path.GetFullPath(fileName));
            if (!directoryName.ToUpper().EndsWith(titleName))
            {
                Console.Error.WriteLine("project file and folder names differ: " + fileName);
                return 0;
            }
            directoryName = directoryName.Remove(directoryName.Length - titleName.Length);
            int result = (int)ModuleProject.getInstance().moduleCommand((int)PARAM_CODE_PROJECT.ReadProject,
                new object[] { directoryName, titleName });
            if (result == 1 || result == 2)
            {
                SharedEdit.notiProjectLoaded();
                if (result == 2)
                    SharedEdit.notiSaved();
            }
            return result;
        }

        /// <summary>MainWindow.NewProject.</summary>
        public static bool New()
        {
            bool created = (bool)ModuleProject.getInstance().moduleCommand((int)PARAM_CODE_PROJECT.NewProject, null);
            if (created)
                SharedEdit.notiProjectLoaded();
            return created;
        }

        /// <summary>MainWindow.xaml.cs:443-503: the menu passes new object[]{resultPara}.</summary>
        public static object ShowDialog(string name, object resultPara)
        {
            object[] param = new object[] { resultPara };
            switch (name.ToLower())
            {
                case "project": return ModuleProject.getInstance().moduleCommand((int)PARAM_CODE_PROJECT.ConfProject, param);
                case "db": return ModuleDB.getInstance().moduleCommand((int)PARAM_CODE_DB.MainForm, param);
                case "network": return ModuleNetwork.getInstance().moduleCommand((int)PARAM_CODE_NETWORK.ConfNetwork, param);
                case "user": return ModuleUser.getInstance().moduleCommand((int)PARAM_CODE_USER.MainForm, param);
                case "security": return ModuleSecurity.getInstance().moduleCommand((int)PARAM_CODE_SECURITY.ConfSecurity, param);
                case "alarm": return ModuleAlarm.getInstance().moduleCommand((int)PARAM_CODE_ALARM.MainForm, param);
                case "sms": return ModuleMsgSender.getInstance().moduleCommand((int)PARAM_CODE_MSG_SENDER.MainForm, param);
                case "server": return ModuleNetwork.getInstance().moduleCommand((int)PARAM_CODE_NETWORK.ExecServer, null);
            }
            throw new ArgumentException("unknown dialog: " + name);
        }

        /// <summary>Save All (ribbonbar.xaml.cs:1306), then the designer's exit.</summary>
        public static void Close()
        {
            SharedEdit.notiSaved();
            SharedEdit.releaseModules();
        }

        [STAThread]
        public static int Main(string[] args)
        {
            Load();
            int i = 0;
            if (args.Length > 1 && args[0] == "-open")
            {
                if (Open(args[1]) == 0) return 1;
                i = 2;
            }
            else if (args.Length > 0 && args[0] == "-new")
            {
                if (!New()) return 1;
                i = 1;
            }
            for (; i < args.Length; i++)
                ShowDialog(args[i], null);
            Close();
            return 0;
        }
    }
}
