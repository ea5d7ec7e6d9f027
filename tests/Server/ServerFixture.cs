// Shared fixture for tests that talk to a running MobileServer over UDP, as a mobile client does.
//   ProjectFolder  builds <root>/<PRJ>/<PRJ>.pml, DATA/<PRJ>.nml (DES, key NMLFILES) and any other file.
//   Frame          builds, encodes and decodes the 1024-byte client frames with NSCommon.Communication.
//   ServerProcess  writes WelrozaMobile.ini beside MobileServer.exe in the test output folder and starts
//                  the program itself (bin/MobileServer MobileServer.exe, as scripts/run-server.sh does;
//                  the server loads its modules from its own folder, which under the test host is not
//                  the test folder, so it runs as its own process), sends frames, closes its window.
// Use: put [Collection(ServerCollection.Name)] on a test class and take a ServerFixture in its
// constructor; all such classes share one server. A server on another project: a ServerProcess on a
// ProjectFolder whose files are written before Launch() (e.g. tests/Tags/TagServerFixture).
// Collections run one after another: one MobileServer on a machine, and the modules' static loaders.
using System;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using NSCommon;
using NSServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Server
{
    public class ProjectFolder
    {
        public readonly string Root;    // the ini's Directory: absolute, ends with '/'
        public readonly string Name;
        public string Dir { get { return Root + Name + "/"; } }

        public ProjectFolder(string name) : this(Path.Combine(Path.GetTempPath(), "mobile-" + Guid.NewGuid().ToString("N").Substring(0, 8)) + "/", name)
        {
            Directory.CreateDirectory(Dir + "DATA");
            File.WriteAllText(Dir + name + ".pml", "<PRJHEADER version=\"1\" name=\"" + name + "\" startpage=\"MAIN\" mode=\"0\" />");
            File.WriteAllText(Dir + name + ".dml", "<DBHEADER version=\"2\" />");   // the DB module (DbRun) needs one
        }

        // A project folder that exists already, e.g. one the editors wrote.
        public ProjectFolder(string root, string name) { Root = root; Name = name; }

        public void WriteFile(string relPath, byte[] data) { File.WriteAllBytes(Dir + relPath, data); }

        // An XML file DES-encrypted the way the editors save it (FileSecurity), e.g. DATA/<PRJ>.uml.
        public void WriteEncrypted(string relPath, string xml, string key)
        {
            string plain = Dir + relPath + ".plain";
            File.WriteAllText(plain, xml);
            FileSecurity.encryptFile(plain, Dir + relPath, key);
            File.Delete(plain);
        }

        // DATA/<PRJ>.nml: the server binds downip:5400+downport; CLIENT used=true admits only the node ids given.
        public void WriteNetwork(int fepport, int downport, params string[] nodeIds)
        {
            string nodes = string.Concat(nodeIds.Select((id, i) => "<NODE name=\"n" + i + "\" device=\"Phone\" id=\"" + id + "\" />"));
            WriteEncrypted("DATA/" + Name + ".nml", "<NETHEADER version=\"2\"><SERVER ip=\"127.0.0.1\" fepport=\"" + fepport
                + "\" downip=\"127.0.0.1\" downport=\"" + downport + "\" uselogin=\"false\" concurrent=\"false\" />"
                + "<CLIENT used=\"" + (nodeIds.Length > 0 ? "true" : "false") + "\">" + nodes + "</CLIENT></NETHEADER>", "NMLFILES");
        }

        // WelrozaMobile.ini ([Start] section, the form the server reads) into the given folder.
        public void WriteIni(string folder)
        {
            File.WriteAllText(Path.Combine(folder, Common.getInitFileName()),
                "[Start]\nDirectory=" + Root + "\nProject=" + Name + "\nLanguage=en-US\nAutoRunWelrozaX=false\n");
        }
    }

    public static class Frame
    {
        public const int Size = 1024;
        static readonly Encoding euc = Common.getEUCKREncoding();

        // Download family: [0]=0x21 [1]=0x22 [2]=IMDOWNCOMMAND, data from [3].
        public static byte[] Down(IMDOWNCOMMAND cmd, string data)
        {
            byte[] f = new byte[Size];
            f[0] = 0x21; f[1] = 0x22; f[2] = (byte)cmd;
            euc.GetBytes(data).CopyTo(f, 3);
            return f;
        }

        // FEP/tag family: [0]=IMFEPCOMMAND, [1]=flag, data from [2].
        public static byte[] Fep(IMFEPCOMMAND cmd, byte flag, string data)
        {
            byte[] f = new byte[Size];
            f[0] = (byte)cmd; f[1] = flag;
            euc.GetBytes(data).CopyTo(f, 2);
            return f;
        }

        public static byte Sum(byte[] f) { byte s = 0; for (int i = 0; i < Size - 1; i++) s += f[i]; return s; }

        // Plain frame -> wire: bytes 0..1022 XOR-coded with HASH_KEY_TBL, byte 1023 the sum of the coded bytes.
        public static byte[] Encode(byte[] plain)
        {
            byte[] f = (byte[])plain.Clone();
            Communication.hasingCode(f, Size - 1, Communication.HASH_KEY_TBL, Communication.HASH_KEY_TBL.Length);
            f[Size - 1] = Sum(f);
            return f;
        }

        // Wire -> plain; null when the checksum does not match.
        public static byte[] Decode(byte[] wire)
        {
            if (wire.Length != Size || Sum(wire) != wire[Size - 1]) return null;
            byte[] f = (byte[])wire.Clone();
            return Communication.hasingCode(f, Size - 1, Communication.HASH_KEY_TBL, Communication.HASH_KEY_TBL.Length);
        }

        public static string Text(byte[] f, int offset, int count) { return euc.GetString(f, offset, count); }
    }

    // The shared server of the MobileServer collection: project TESTPRJ, admitting Node.
    public class ServerFixture : ServerProcess
    {
        public const int DownPort = 20, FepPort = 20;           // i2's offsets: UDP 5420, FEP 1629
        public const string Node = "PHONE-1";                    // the one node id the .nml admits

        public ServerFixture() : base(new ProjectFolder("TESTPRJ"), DownPort, Node)
        {
            Project.WriteNetwork(FepPort, DownPort, Node);
            Launch();
        }
    }

    // MobileServer on a project whose files the caller writes before Launch().
    public class ServerProcess : IDisposable
    {
        public readonly ProjectFolder Project;
        readonly int port;                                       // the .nml's downport
        readonly string node;                                    // a node id the .nml admits
        public Process Server { get; private set; }

        public IPEndPoint EndPoint { get { return new IPEndPoint(IPAddress.Loopback, Communication.DOWN_PORT_BASE + port); } }
        // The test output folder: MobileServer.exe, its modules and the mono copy named MobileServer.
        public static string BinDir { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        public ServerProcess(ProjectFolder project, int downport, string node)
        {
            Project = project;
            port = downport;
            this.node = node;
        }

        // Writes the ini for the project, starts the server and waits until it answers a PING.
        public void Launch()
        {
            Project.WriteIni(BinDir);
            Server = Start();
            for (int i = 0; i < 60 && Request(Frame.Down(IMDOWNCOMMAND.PING, node + "\0"), 500) == null; i++)
                if (Server.HasExited) throw new InvalidOperationException("MobileServer exited: is another MobileServer running on this machine?");
        }

        // Starts the program (splash, then the log window); the caller waits for its UDP service.
        public Process Start()
        {
            ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(BinDir, "MobileServer"), "\"" + Path.Combine(BinDir, "MobileServer.exe") + "\"");
            psi.UseShellExecute = false;
            psi.WorkingDirectory = BinDir;
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
        }

        // Closes the log window as a user does (WM_DELETE_WINDOW): FormClosing stops the modules and writes SYSLOG.
        public bool Stop()
        {
            if (Server == null || Server.HasExited) return true;
            X11.CloseWindows("Mobile Server");
            bool closed = Server.WaitForExit(15000);
            if (!closed) Server.Kill();
            Server.WaitForExit();                                // gone before the next one starts (single-instance check)
            return closed;
        }

        // Sends one frame (plain, encoded here) and returns the decoded reply, or null if none came.
        public byte[] Request(byte[] plain, int timeoutMs = 3000)
        {
            byte[] reply = Exchange(Frame.Encode(plain), timeoutMs);
            return reply == null ? null : Frame.Decode(reply);
        }

        // Sends bytes as they are and returns the raw reply, or null if none came.
        public byte[] Exchange(byte[] wire, int timeoutMs)
        {
            using (UdpClient c = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                c.Client.ReceiveTimeout = timeoutMs;
                c.Send(wire, wire.Length, EndPoint);
                try { IPEndPoint from = null; return c.Receive(ref from); }
                catch (SocketException) { return null; }
            }
        }

        // Reads (BLOCK_READ) as a registered mobile client until all "index=value" items come; the DB module polls WelrozaX every 500 ms.
        public void ReadUntil(params string[] items)
        {
            Stopwatch w = Stopwatch.StartNew();
            while (items.Except(Frame.Text(Request(Frame.Fep(IMFEPCOMMAND.BLOCK_READ, 0, "")), 2, Frame.Size - 3).Split('\0')[0].Split('\x1')).Any())
            {
                Assert.True(w.Elapsed.TotalSeconds < 10, "no " + string.Join(",", items));
                Thread.Sleep(300);
            }
        }

        // As the node's mobile client: registers the tags ("NAME=VALUE") and reads until the server's DB has these values.
        public void Watch(params string[] tags)
        {
            Request(Frame.Fep(IMFEPCOMMAND.PING, 0, node + "\0"));
            Request(Frame.Fep(IMFEPCOMMAND.BLOCK_REG, (byte)IMFEPFLAG.Clear, string.Join("\x1", tags.Select(t => t.Split('=')[0])) + "\0"));
            ReadUntil(tags.Select((t, i) => i + "=" + t.Split('=')[1]).ToArray());
        }

        // The CDMA modem stand-in (bin/cdma_modem.py) on a pseudo-terminal linked at link; the server
        // opens it through LD_PRELOAD=bin/libptylines.so, which it inherits from the test run.
        public static Process Modem(string link, string log)
        {
            Process modem = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(BinDir, "cdma_modem.py") + "\" " + link + " " + log) { UseShellExecute = false, RedirectStandardOutput = true });
            for (int i = 0; i < 100 && !File.Exists(link); i++) Thread.Sleep(50);
            return modem;
        }

        // The newest SYSLOG file the server wrote on closing.
        public static string SysLog()
        {
            FileInfo log = new DirectoryInfo(Path.Combine(BinDir, "SYSLOG")).GetFiles("*.log").OrderBy(f => f.LastWriteTime).Last();
            return File.ReadAllText(log.FullName);
        }

        public virtual void Dispose()
        {
            Stop();
            try { Directory.Delete(Project.Root, true); } catch (IOException) { }
        }
    }

    // Sends WM_DELETE_WINDOW to the top-level windows whose name starts with a text, as a window
    // manager does when the user closes a window (the display is the one xvfb-run gives the tests).
    static class X11
    {
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(string name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr d);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr d);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr d, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XQueryTree(IntPtr d, IntPtr w, out IntPtr root, out IntPtr parent, out IntPtr children, out uint n);
        [DllImport("libX11.so.6")] static extern int XFetchName(IntPtr d, IntPtr w, out IntPtr name);
        [DllImport("libX11.so.6")] static extern int XFree(IntPtr p);
        [DllImport("libX11.so.6")] static extern int XSendEvent(IntPtr d, IntPtr w, bool propagate, IntPtr mask, ref ClientMessage ev);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr d);

        [StructLayout(LayoutKind.Explicit, Size = 192)]
        struct ClientMessage
        {
            [FieldOffset(0)] public int type;
            [FieldOffset(16)] public int send_event;
            [FieldOffset(24)] public IntPtr display;
            [FieldOffset(32)] public IntPtr window;
            [FieldOffset(40)] public IntPtr message_type;
            [FieldOffset(48)] public int format;
            [FieldOffset(56)] public IntPtr l0;
            [FieldOffset(64)] public IntPtr l1;
        }

        public static void CloseWindows(string title)
        {
            IntPtr d = XOpenDisplay(null), root, parent, children;
            uint n;
            XQueryTree(d, XDefaultRootWindow(d), out root, out parent, out children, out n);
            for (int i = 0; i < n; i++)
            {
                IntPtr w = Marshal.ReadIntPtr(children, i * IntPtr.Size), name;
                if (XFetchName(d, w, out name) == 0 || name == IntPtr.Zero) continue;
                bool match = Marshal.PtrToStringAnsi(name).StartsWith(title);
                XFree(name);
                if (!match) continue;
                ClientMessage ev = new ClientMessage { type = 33, send_event = 1, display = d, window = w, format = 32,
                    message_type = XInternAtom(d, "WM_PROTOCOLS", false), l0 = XInternAtom(d, "WM_DELETE_WINDOW", false) };
                XSendEvent(d, w, false, IntPtr.Zero, ref ev);
            }
            if (children != IntPtr.Zero) XFree(children);
            XFlush(d);
            XCloseDisplay(d);
        }
    }

    [CollectionDefinition(Name)]
    public class ServerCollection : ICollectionFixture<ServerFixture> { public const string Name = "MobileServer"; }
}
