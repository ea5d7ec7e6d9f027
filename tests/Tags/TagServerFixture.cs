// Fixture for issue 3 (tags and logins): MobileServer (007) in FEP mode, started as in tests/Server,
// with the WelrozaX stand-in (stubs/WelrozaX) serving FEP in this process at 127.0.0.1:1609+31;
// mobile frames go to 127.0.0.1:5400+31. Project TAGPRJ: .dml TANK.LEVEL, PUMP, GHOST; .sml OPER
// (level 3, page PAGE1); .nml uselogin and concurrent on, no node list. WelrozaX knows TANK.LEVEL,
// PUMP and the account BOSS, and admits one mobile client at a time: Phone holds it between tests.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NSServer;
using Tests.Server;
using WelrozaX;
using Xunit;

namespace Tests.Tags
{
    public class TagServerFixture : IDisposable
    {
        public const int Port = 31;
        public const string Phone = "PHONE-1";
        public const string Logins = "<LOGIN login_id=\"OPER\" login_pwd=\"secret\" login_level=\"3\" login_cimonx=\"0\" user_id=\"1\" startpage=\"PAGE1\" />";
        public readonly ProjectFolder Project = new ProjectFolder("TAGPRJ");
        public readonly FepServer WelrozaX = new FepServer();
        Process server;

        public TagServerFixture()
        {
            Project.WriteFile("TAGPRJ.dml", Encoding.ASCII.GetBytes("<DBHEADER version=\"2\"><GROUP name=\"tank\"><TAG name=\"level\" /></GROUP><TAG name=\"pump\" /><TAG name=\"ghost\" /></DBHEADER>"));
            Project.WriteEncrypted("DATA/TAGPRJ.nml", "<NETHEADER version=\"2\"><SERVER ip=\"127.0.0.1\" fepport=\"" + Port + "\" downip=\"127.0.0.1\" downport=\"" + Port
                + "\" uselogin=\"true\" concurrent=\"true\" /><CLIENT used=\"false\" /></NETHEADER>", "NMLFILES");
            WriteLogins(Logins);
            WelrozaX.SetValue("TANK.LEVEL", "12.5");
            WelrozaX.SetValue("PUMP", "1");
            WelrozaX.SetAccount("BOSS", "boss");
            WelrozaX.Start("127.0.0.1", Port);
            Launch();
        }

        public void WriteLogins(string logins) { Project.WriteEncrypted("DATA/TAGPRJ.sml", "<SECHEADER version=\"2\">" + logins + "</SECHEADER>", "SMLFILES"); }

        // Starts the server (bin/MobileServer MobileServer.exe) and waits until it admits Phone.
        public void Launch()
        {
            Project.WriteIni(ServerFixture.BinDir);
            ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(ServerFixture.BinDir, "MobileServer"), "\"" + Path.Combine(ServerFixture.BinDir, "MobileServer.exe") + "\"");
            psi.UseShellExecute = false;
            psi.WorkingDirectory = ServerFixture.BinDir;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            server = Process.Start(psi);
            for (int i = 0; i < 60 && Request(Frame.Down(IMDOWNCOMMAND.PING, Phone + "\0"), 500) == null; i++)
                if (server.HasExited) throw new InvalidOperationException("MobileServer exited: is another MobileServer running on this machine?");
        }

        // Closes the log window as a user does and returns the SYSLOG text it wrote.
        public string Stop()
        {
            X11.CloseWindows("Mobile Server");
            if (!server.WaitForExit(15000)) server.Kill();
            FileInfo log = new DirectoryInfo(Path.Combine(ServerFixture.BinDir, "SYSLOG")).GetFiles("*.log").OrderBy(f => f.LastWriteTime).Last();
            return File.ReadAllText(log.FullName);
        }

        // Sends one plain frame (encoded here) and returns the decoded reply, or null if none came.
        public byte[] Request(byte[] plain, int timeoutMs = 3000)
        {
            using (UdpClient c = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                c.Client.ReceiveTimeout = timeoutMs;
                byte[] wire = Frame.Encode(plain);
                c.Send(wire, wire.Length, new IPEndPoint(IPAddress.Loopback, NSCommon.Communication.DOWN_PORT_BASE + Port));
                try { IPEndPoint from = null; return Frame.Decode(c.Receive(ref from)); }
                catch (SocketException) { return null; }
            }
        }

        public void Dispose()
        {
            Stop();
            WelrozaX.Stop();
            try { Directory.Delete(Project.Root, true); } catch (IOException) { }
        }
    }

    // After the parallel collections: only one MobileServer runs on a machine (Common.isServerRun).
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class TagCollection : ICollectionFixture<TagServerFixture> { public const string Name = "Tags"; }
}
