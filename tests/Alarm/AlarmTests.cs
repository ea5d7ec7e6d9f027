// Jobs of the alarm (NSAlarmRun) and message-sender (NSMsgSenderRun) run modules through the running
// server (tests/Server ServerProcess) on project ALMPRJ: the WelrozaX stand-in serves FEP in this
// process at 127.0.0.1:1609+41, the SMS gateway's account is in bin/SmsGateway/accounts.txt and the
// CDMA modem stand-in runs on a pseudo-terminal linked under the project root.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Tests.Server;
using WelrozaX;
using Xunit;

namespace Tests.Alarm
{
    public class AlarmServerFixture : ServerProcess
    {
        public const int Port = 41;
        public readonly FepServer WelrozaX = new FepServer();
        public string ModemLog { get { return Project.Root + "modem.log"; } }
        readonly Process modem;

        public AlarmServerFixture() : base(new ProjectFolder("ALMPRJ"), Port, "PHONE-1")
        {
            // threshold OP live value: P.L0..P.L4 one per comparison, each starting outside its condition.
            string rx = "<RECEIVER value=\"1\"/><RECEIVER value=\"2\"/>", tags = "", alarms = Alarm("P.TEMP", 0, 80, "temp high", "temp normal", "", "")
                + Alarm("P.PRESS", 4, 5, "press low", "press ok", rx, rx) + Alarm("P.NOPE", 2, 0, "nope on", "nope off", "", "");
            for (int op = 0; op < 5; op++)
            {
                alarms += Alarm("P.L" + op, op, 10, op + " on", op + " off", "", "");
                tags += "<TAG name=\"L" + op + "\"/>";
                // Starting values 10, 9, 9, 11, 10 each leave their own op's comparison with 10
                // false. For example, op 3 holds while 10 >= value, so it starts at 11, and a
                // later move to 10 raises it.
                WelrozaX.SetValue("P.L" + op, new[] { "10", "9", "9", "11", "10" }[op]);
            }
            // The DB holds TEMP, PRESS and L0..L4 in group P but no NOPE, so the P.NOPE alarm
            // names a tag the server does not know; the comparison test expects it never to fire.
            File.WriteAllText(Project.Dir + "ALMPRJ.dml", "<DBHEADER version=\"2\"><GROUP name=\"P\"><TAG name=\"TEMP\"/><TAG name=\"PRESS\"/>" + tags + "</GROUP></DBHEADER>");
            File.WriteAllText(Project.Dir + "ALMPRJ.aml", "<ALMHEADER version=\"1\"><ALARMBASE>" + alarms + "</ALARMBASE></ALMHEADER>");
            Project.WriteNetwork(Port, Port);
            // The two users carry the ids that RECEIVER values 1 and 2 name. User 2's number is
            // malformed, so the SMS test expects an ERROR for it on both channels.
            Project.WriteEncrypted("DATA/ALMPRJ.uml", "<USRHEADER version=\"1\"><GROUPBASE><GROUP name=\"G\"/></GROUPBASE><USERBASE><USER id=\"1\" name=\"a\" group=\"G\"><INFO value=\"010-1111-2222\"/><DESC/></USER>"
                + "<USER id=\"2\" name=\"b\" group=\"G\"><INFO value=\"010-BAD\"/><DESC/></USER></USERBASE></USRHEADER>", "UMLFILES");
            // The modem port is the pseudo-terminal path under the project root. The web account
            // and password match the line written to the gateway's accounts.txt below.
            Project.WriteEncrypted("DATA/ALMPRJ.mml", "<MSGSENDER version=\"1\"><SENDER telno=\"02-555-0100\"/><DEVICE type=\"0\" use=\"1\"><COMPORT number=\"" + Project.Root + "modem\"/><BAUDRATE value=\"9600\"/>"
                + "<DATABITS value=\"8\"/><STOPBITS value=\"1\"/><PARITY value=\"-1\"/><CRM type=\"129\"/></DEVICE><WEB type=\"0\" use=\"1\"><ID value=\"almtest\"/><PASSWORD value=\"pw\"/></WEB></MSGSENDER>", "MMLFILES");
            string gateway = Path.Combine(BinDir, "SmsGateway/");
            Directory.CreateDirectory(gateway);
            File.WriteAllText(gateway + "accounts.txt", "almtest\tpw\t10\n");
            File.Delete(gateway + "sent.log");
            modem = Modem(Project.Root + "modem", ModemLog);
            // With TEMP at 20 (threshold 80) and PRESS at 9 (threshold 5), both alarms start
            // released. Both values are in place before the FEP service and the server start.
            WelrozaX.SetValue("P.TEMP", "20");
            WelrozaX.SetValue("P.PRESS", "9");
            WelrozaX.Start("127.0.0.1", Port);
            Launch();
        }

        static string Alarm(string tag, int comp, int value, string on, string off, string onTo, string offTo)
        {
            return string.Format("<ALARM><TAG name=\"{0}\" comp=\"{1}\" value=\"{2}\"/><EVENT generate=\"0\"><SENDTO><MESSAGE value=\"{3}\"/>{5}</SENDTO></EVENT>"
                + "<EVENT generate=\"1\"><SENDTO><MESSAGE value=\"{4}\"/>{6}</SENDTO></EVENT></ALARM>", tag, comp, value, on, off, onTo, offTo);
        }

        // Changes tags ("NAME=VALUE") in WelrozaX once the alarm thread has seen their values before, and
        // waits until the server's DB has the new ones; then gives the alarm thread a moment.
        public void Set(params string[] tags)
        {
            Watch(tags.Select(t => t.Split('=')[0]).Select(n => n + "=" + WelrozaX.GetValue(n)).ToArray());
            Thread.Sleep(500);
            foreach (string t in tags) WelrozaX.SetValue(t.Split('=')[0], t.Split('=')[1]);
            Watch(tags);
            Thread.Sleep(500);
        }

        // The alarm log entries ("message/status") the server writes to ALMLOG/*.aog when it closes; it is started again.
        public List<string> AlarmLog()
        {
            Stop();
            try
            {
                // Files are read in name order, and each ALMLOG element becomes "msg/status", e.g.
                // "temp high/1" for a raise. The finally relaunches the server even when a log
                // fails to parse.
                return Directory.GetFiles(Project.Dir + "ALMLOG", "*.aog").OrderBy(f => f).SelectMany(f => XDocument.Load(f).Root.Elements("ALMLOG"))
                    .Select(e => e.Attribute("msg").Value + "/" + e.Attribute("status").Value).ToList();
            }
            finally { Launch(); }
        }

        public override void Dispose()
        {
            base.Dispose();
            WelrozaX.Stop();
            modem.Kill();
        }
    }

    /// <summary>
    /// xUnit builds one AlarmServerFixture for all tests in this collection, so tag values and
    /// alarm logs carry over between tests. Each test therefore works on its own tags and filters
    /// the log by its own messages.
    /// </summary>
    [CollectionDefinition(Name)]
    public class AlarmCollection : ICollectionFixture<AlarmServerFixture> { public const string Name = "Alarm"; }

    [Collection(AlarmCollection.Name)]
    public class AlarmTests
    {
        readonly AlarmServerFixture fx;
        public AlarmTests(AlarmServerFixture fx) { this.fx = fx; }

        [Fact]
        public void TagChangeRaisesAlarmOnceAndLogsRelease()
        {
            // The step to 95 stays above 80, so it must not log a second raise; exactly one raise
            // and one release may appear.
            fx.Set("P.TEMP=90");
            fx.Set("P.TEMP=95");
            fx.Set("P.TEMP=30");
            Assert.Equal(new[] { "temp high/1", "temp normal/0" }, fx.AlarmLog().Where(s => s.StartsWith("temp")));
        }

        [Fact]
        public void RaiseAndReleaseSendSmsThroughWebAndModem()
        {
            fx.Set("P.PRESS=3");
            fx.Set("P.PRESS=8");
            string[] sms = new string[0];
            // SMS log lines can appear after Set returns, so this polls every 200 ms, for at most
            // 100 rounds, until all eight are there: two events, two receivers, two channels.
            for (int i = 0; i < 100 && sms.Length < 8; i++, Thread.Sleep(200))
                if (Directory.Exists(fx.Project.Dir + "SMSLOG")) sms = Directory.GetFiles(fx.Project.Dir + "SMSLOG").SelectMany(File.ReadAllLines).ToArray();
            string[] got = sms.Select(l => l.Split('\t')).Select(f => f[2] + " " + f[1] + " " + f[3]).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "press low 010-1111-2222 DOK", "press low 010-1111-2222 WOK", "press low 010-BAD DERROR", "press low 010-BAD WERROR",
                "press ok 010-1111-2222 DOK", "press ok 010-1111-2222 WOK", "press ok 010-BAD DERROR", "press ok 010-BAD WERROR" }, got);
            Assert.Equal(2, File.ReadAllLines(fx.ModemLog).Count(l => l.Contains("010-1111-2222")));
            Assert.Equal(2, File.ReadAllLines(Path.Combine(ServerProcess.BinDir, "SmsGateway/sent.log")).Count(l => l.Contains("\talmtest\t02-555-0100\t010-1111-2222\t")));
        }

        [Fact]
        public void EachComparisonRaisesAndReleasesOnItsEdgeUnknownTagNever()
        {
            fx.Set("P.L0=11", "P.L1=10", "P.L2=10", "P.L3=10", "P.L4=9");   // 10<11, 10<=10, 10==10, 10>=10, 10>9
            fx.Set("P.L0=10", "P.L1=9", "P.L2=11", "P.L3=11", "P.L4=10");
            // Sorting on the first character keeps each op's raise before its release, since
            // OrderBy is stable. Any "nope" entry would make the sequence differ.
            Assert.Equal(new[] { "0 on/1", "0 off/0", "1 on/1", "1 off/0", "2 on/1", "2 off/0", "3 on/1", "3 off/0", "4 on/1", "4 off/0" },
                fx.AlarmLog().Where(s => char.IsDigit(s[0]) || s.StartsWith("nope")).OrderBy(s => s[0]));
        }
    }
}
