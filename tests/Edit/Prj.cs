/*
 * Gives the editor tests one temporary root folder per run, plus helpers that create project
 * header files and read or write the encrypted DATA files. The static constructor runs once,
 * before any member is first used. It loads each editor module from the folder that holds the test
 * assembly, then runs EditHost's Load, then creates the root. Make writes the header file that
 * Host.Open reads, and Data builds the path of a module's data file. Read and Write go through a
 * temporary file because the encryption helpers work on file paths.
 */
using System;
using System.IO;
using System.Reflection;
using NSCommon;
using NSSharedEdit;

namespace Tests.Edit
{
    /// <summary>Project folders for the editor tests; the modules are loaded once, as EditHost does.</summary>
    public static class Prj
    {
        /// <summary>
        /// A new GUID for each run keeps projects from earlier runs out of this one; the trailing
        /// slash lets the other members append names directly.
        /// </summary>
        static readonly string root = Path.Combine(Path.GetTempPath(), "edittest-" + Guid.NewGuid().ToString("N")) + "/";

        /// <summary>
        /// EditHost.Host.Load, but DynamicLoader.loadModules looks in Application.StartupPath, the
        /// test host's folder here, so the same modules are loaded from the test folder.
        /// </summary>
        static Prj()
        {
            // CodeBase is a file URI, so LocalPath turns it into a plain path that
            // GetDirectoryName can take the folder of.
            string dir = new Uri(typeof(Prj).Assembly.CodeBase).LocalPath;
            dir = Path.GetDirectoryName(dir) + "/";
            // loadModule is non-public, so it is reached by reflection; each call passes a module
            // slot, the DLL path in the test folder and a type name.
            MethodInfo load = typeof(DynamicLoader).GetMethod("loadModule", BindingFlags.NonPublic | BindingFlags.Static);
            load.Invoke(null, new object[] { MODULES.Project, dir + "ProjectEdit.dll", "NSProjectEdit.ProjectMain" });
            load.Invoke(null, new object[] { MODULES.Network, dir + "NetworkEdit.dll", "NSNetworkEdit.NetworkMain" });
            load.Invoke(null, new object[] { MODULES.User, dir + "UserEdit.dll", "NSUserEdit.UserMain" });
            load.Invoke(null, new object[] { MODULES.Security, dir + "SecurityEdit.dll", "NSSecurityEdit.SecurityMain" });
            load.Invoke(null, new object[] { MODULES.DB, dir + "DbEdit.dll", "NSDBEdit.DBMain" });
            load.Invoke(null, new object[] { MODULES.Alarm, dir + "AlarmEdit.dll", "NSAlarmEdit.AlarmMain" });
            load.Invoke(null, new object[] { MODULES.MsgSender, dir + "MsgSenderEdit.dll", "NSMsgSenderEdit.MsgSenderMain" });
            EditHost.Host.Load();
            Directory.CreateDirectory(root);
        }

        public static string Root { get { return root; } }
        public static int Version { get { return Common.getBinaryVersion(); } }

        /// <summary>Writes &lt;root&gt;NAME/NAME.pml of the given version (default: current) and returns its path.</summary>
        public static string Make(string name, int version = int.MinValue, string startPage = "")
        {
            // The DATA subfolder is created with the project so that module files such as
            // Data(name, "nml") have somewhere to go.
            Directory.CreateDirectory(root + name + "/DATA");
            string pml = root + name + "/" + name + ".pml";
            // int.MinValue marks the default and is replaced by the current binary version, while
            // control and mode are always written as 1 and 0; for example, Make("NET") writes
            // <root>NET/NET.pml with name NET and the current version.
            File.WriteAllText(pml, string.Format("<PRJHEADER name=\"{0}\" version=\"{1}\" startpage=\"{2}\" control=\"1\" mode=\"0\"/>",
                name, version == int.MinValue ? Common.getBinaryVersion() : version, startPage));
            return pml;
        }

        /// <summary>
        /// For example, Data("NET", "nml") gives &lt;root&gt;NET/DATA/NET.nml.
        /// </summary>
        public static string Data(string name, string ext) { return root + name + "/DATA/" + name + "." + ext; }

        /// <summary>The plain XML of an encrypted DATA file.</summary>
        public static string Read(string file, string key)
        {
            // decryptFile works on paths, so the plain text lands in a temporary file, is read
            // back in the EUC-KR encoding, and the file is deleted.
            string tmp = Path.GetTempFileName();
            FileSecurity.decryptFile(file, tmp, key);
            string xml = File.ReadAllText(tmp, Common.getEUCKREncoding());
            File.Delete(tmp);
            return xml;
        }

        public static void Write(string file, string key, string xml)
        {
            // Mirrors Read: the XML is written in EUC-KR to a temporary file, encrypted into the
            // target under the key, and the temporary file is removed.
            string tmp = Path.GetTempFileName();
            File.WriteAllText(tmp, xml, Common.getEUCKREncoding());
            FileSecurity.encryptFile(tmp, file, key);
            File.Delete(tmp);
        }
    }
}
