using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using NSCommon;
using NSSharedRun;
using Xunit;

namespace Tests.Alarm
{
    // Project DEMO in a temp folder, with the program's DB, alarm, user and message-sender modules
    // loaded from the build output; WelrozaX's FEP service (stand-in) on 127.0.0.1:1609+41, an
    // SMS gateway account and the CDMA modem stand-in (a pty, needs LD_PRELOAD=bin/libptylines.so).
    public class AlarmProject : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "i4alm" + Guid.NewGuid().ToString("N").Substring(0, 8)) + "/";
        public readonly WelrozaX.FepServer Fep = new WelrozaX.FepServer();
        public string ModemLog { get { return Dir + "modem.log"; } }
        Process modem;

        public AlarmProject()
        {
            string prj = Dir + "DEMO/", rx = "<RECEIVER value=\"1\"/><RECEIVER value=\"2\"/>";
            Directory.CreateDirectory(prj + "DATA");
            Tests.Server.ProjectFolder project = new Tests.Server.ProjectFolder(Dir, "DEMO");
            File.WriteAllText(prj + "DEMO.dml", "<DBHEADER version=\"2\"><GROUP name=\"P\"><TAG name=\"TEMP\"/><TAG name=\"PRESS\"/><TAG name=\"LEVEL\"/></GROUP></DBHEADER>");
            string alarms = Alarm("P.TEMP", 0, 80, "temp high", "temp normal", "", "") + Alarm("P.PRESS", 4, 5, "press low", "press ok", rx, rx)
                + Alarm("P.NOPE", 2, 10, "nope on", "nope off", "", "");
            for (int op = 0; op < 5; op++) alarms += Alarm("P.LEVEL", op, 10, "on" + op, "off" + op, "", "");
            File.WriteAllText(prj + "DEMO.aml", "<ALMHEADER version=\"1\"><ALARMBASE>" + alarms + "</ALARMBASE></ALMHEADER>");
            project.WriteEncrypted("DATA/DEMO.nml", "<NETHEADER version=\"2\"><SERVER ip=\"127.0.0.1\" fepport=\"41\" downip=\"127.0.0.1\" downport=\"41\" uselogin=\"false\" concurrent=\"false\"/><CLIENT used=\"false\"/></NETHEADER>", "NMLFILES");
            project.WriteEncrypted("DATA/DEMO.uml", "<USRHEADER version=\"1\"><GROUPBASE><GROUP name=\"G\"/></GROUPBASE><USERBASE><USER id=\"1\" name=\"a\" group=\"G\"><INFO value=\"010-1111-2222\"/><DESC/></USER>"
                + "<USER id=\"2\" name=\"b\" group=\"G\"><INFO value=\"010-BAD\"/><DESC/></USER></USERBASE></USRHEADER>", "UMLFILES");
            project.WriteEncrypted("DATA/DEMO.mml", "<MSGSENDER version=\"1\"><SENDER telno=\"02-555-0100\"/><DEVICE type=\"0\" use=\"1\"><COMPORT number=\"" + Dir + "modem\"/><BAUDRATE value=\"9600\"/>"
                + "<DATABITS value=\"8\"/><STOPBITS value=\"1\"/><PARITY value=\"-1\"/><CRM type=\"129\"/></DEVICE><WEB type=\"0\" use=\"1\"><ID value=\"i4test\"/><PASSWORD value=\"pw\"/></WEB></MSGSENDER>", "MMLFILES");
            Directory.CreateDirectory(NSMsgSenderRun.kr.co.youiwe.webservice.ServiceSMS.Folder);
            File.WriteAllText(Path.Combine(NSMsgSenderRun.kr.co.youiwe.webservice.ServiceSMS.Folder, "accounts.txt"), "i4test\tpw\t10\n");
            string script = Path.Combine(Path.GetDirectoryName(new Uri(typeof(AlarmProject).Assembly.CodeBase).LocalPath), "cdma_modem.py");
            modem = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1}modem {1}modem.log", script, Dir)) { UseShellExecute = false, RedirectStandardOutput = true });
            Wait(() => File.Exists(Dir + "modem"));

            Fep.SetValue("P.TEMP", "20"); Fep.SetValue("P.PRESS", "9"); Fep.SetValue("P.LEVEL", "9");
            Fep.Start("127.0.0.1", 41);
            Load(MODULES.Server, typeof(NSServer.ServerMain)); Load(MODULES.Project, typeof(NSProjectRun.ProjectMain));
            Load(MODULES.Network, typeof(NSNetworkRun.NetworkMain)); Load(MODULES.DB, typeof(NSDBRun.DBMain));
            Load(MODULES.User, typeof(NSUserRun.UserMain)); Load(MODULES.MsgSender, typeof(NSMsgSenderRun.MsgSenderMain));
            Load(MODULES.Alarm, typeof(NSAlarmRun.AlarmMain));
            ModuleProject.getInstance().moduleCommand((int)PARAM_CODE_PROJECT.SetRootProjectPath, new object[] { Dir });
            ModuleProject.getInstance().moduleCommand((int)PARAM_CODE_PROJECT.SetProjectName, new object[] { "DEMO" });
            foreach (IModuleSharedRun m in new IModuleSharedRun[] { ModuleNetwork.getInstance(), ModuleDB.getInstance(), ModuleUser.getInstance(), ModuleMsgSender.getInstance(), ModuleAlarm.getInstance() })
                Assert.True(m.initModule(), m.GetType().Name);
            ModuleDB.getInstance().startModule();
            ModuleMsgSender.getInstance().startModule();
            Assert.True(Wait(() => "9".Equals(DB["P.LEVEL"])), "no values from the WelrozaX stand-in");
            ModuleAlarm.getInstance().startModule();
            Thread.Sleep(300);
        }

        static string Alarm(string tag, int comp, int value, string on, string off, string onTo, string offTo)
        {
            return string.Format("<ALARM><TAG name=\"{0}\" comp=\"{1}\" value=\"{2}\"/><EVENT generate=\"0\"><SENDTO><MESSAGE value=\"{3}\"/>{5}</SENDTO></EVENT>"
                + "<EVENT generate=\"1\"><SENDTO><MESSAGE value=\"{4}\"/>{6}</SENDTO></EVENT></ALARM>", tag, comp, value, on, off, onTo, offTo);
        }

        static void Load(MODULES m, Type t)
        {
            typeof(DynamicLoader).GetMethod("loadModule", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { m, t.Assembly.Location, t.FullName });
        }

        public static bool Wait(Func<bool> cond, int ms = 10000)
        {
            for (int i = 0; i < ms / 50 && !cond(); i++) Thread.Sleep(50);
            return cond();
        }

        public SortedList DB { get { return (SortedList)ModuleDB.getInstance().moduleCommand((int)PARAM_CODE_DB.GetDBList, null); } }

        // Changes a tag in WelrozaX and waits until the DB module and then the alarm thread have it.
        public void Set(string tag, string value)
        {
            Fep.SetValue(tag, value);
            Assert.True(Wait(() => value.Equals(DB[tag])), tag + " did not reach the DB");
            Thread.Sleep(300);
        }

        // The alarm log entries (message, status) written so far, in order.
        public List<string> AlarmLog()
        {
            NSAlarmRun.AlarmMsgStorer.writeFileForAllData();
            return Directory.GetFiles(Dir + "DEMO/ALMLOG", "*.aog").OrderBy(f => f).SelectMany(f => XDocument.Load(f).Root.Elements("ALMLOG"))
                .Select(e => e.Attribute("msg").Value + "/" + e.Attribute("status").Value).ToList();
        }

        public void Dispose()
        {
            ModuleAlarm.getInstance().stopModule();
            ModuleMsgSender.getInstance().stopModule();
            ModuleDB.getInstance().stopModule();
            Fep.Stop();
            modem.Kill();
        }
    }

    [Collection("Modules")]
    public class AlarmTests : IClassFixture<AlarmProject>
    {
        readonly AlarmProject p;
        public AlarmTests(AlarmProject p) { this.p = p; }

        [Fact]
        public void TagChangeRaisesAlarmOnceAndLogsRelease()
        {
            p.Set("P.TEMP", "90");
            p.Set("P.TEMP", "95");
            p.Set("P.TEMP", "30");
            List<string> log = p.AlarmLog();
            Assert.Equal(new[] { "temp high/1", "temp normal/0" }, log.Where(s => s.StartsWith("temp")));
        }

        [Fact]
        public void RaiseAndReleaseSendSmsThroughWebAndModem()
        {
            p.Set("P.PRESS", "3");
            p.Set("P.PRESS", "8");
            string[] sms = new string[0];
            Assert.True(AlarmProject.Wait(() => Directory.Exists(p.Dir + "DEMO/SMSLOG") && (sms = Directory.GetFiles(p.Dir + "DEMO/SMSLOG").SelectMany(File.ReadAllLines).ToArray()).Length == 8),
                "SMSLOG (the modem part needs LD_PRELOAD=bin/libptylines.so):\n" + string.Join("\n", sms));
            string[] got = sms.Select(l => l.Split('\t')).Select(f => f[2] + " " + f[1] + " " + f[3]).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "press low 010-1111-2222 DOK", "press low 010-1111-2222 WOK", "press low 010-BAD DERROR", "press low 010-BAD WERROR",
                "press ok 010-1111-2222 DOK", "press ok 010-1111-2222 WOK", "press ok 010-BAD DERROR", "press ok 010-BAD WERROR" }, got);
            Assert.Equal(2, File.ReadAllLines(p.ModemLog).Count(l => l.Contains("010-1111-2222")));
        }

        [Fact]
        public void EachComparisonRaisesAndReleasesOnItsEdgeUnknownTagNever()
        {
            // threshold 10 OP live value; at 9 the ">=" and ">" alarms hold already (no event at start).
            p.Set("P.LEVEL", "10");
            p.Set("P.LEVEL", "11");
            p.Set("P.LEVEL", "9");
            List<string> log = p.AlarmLog().Where(s => s.StartsWith("on") || s.StartsWith("off") || s.StartsWith("nope")).ToList();
            Assert.Equal(new[] {
                "on1/1", "on2/1", "off4/0",             // 10: 10<=10, 10==10 raise; 10>10 released
                "on0/1", "off2/0", "off3/0",            // 11: 10<11 raises; == and >= release
                "off0/0", "off1/0", "on3/1", "on4/1" }, // 9
                log);
        }
    }
}
