// Stand-in for the SCADA runtime WelrozaX (another program, absent on these machines): a console
// program that serves the FEP UDP protocol at <ip>:1609+<fepport> from a table of tags.
//
//   WelrozaX WelrozaX.exe [-ip 127.0.0.1] [-fepport 0] [-clients 1] [-user ID=password]... [tagfile] [NAME=VALUE]...
//
// Tag file: one "NAME=VALUE" per line ('#' starts a comment); "NAME:DESC=text" gives a
// description. The file is watched: a value edited in it while the program runs is taken over.
// Lines "NAME=VALUE" typed on stdin change a value too.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace WelrozaX
{
    static class Program
    {
        static void Main(string[] args)
        {
            FepServer server = new FepServer();
            server.Log = s => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + s);
            string ip = "127.0.0.1", file = null;
            int fepport = 0;
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                if (a == "-ip") ip = args[++i];
                else if (a == "-fepport") fepport = int.Parse(args[++i]);
                else if (a == "-clients") server.MaxClients = int.Parse(args[++i]);
                else if (a == "-user") { string[] kv = args[++i].Split(new[] { '=' }, 2); server.SetAccount(kv[0], kv.Length > 1 ? kv[1] : ""); }
                else if (a.Contains("=")) Set(server, a);
                else file = a;
            }
            DateTime stamp = DateTime.MinValue;
            if (file != null) stamp = Load(server, file, stamp);
            server.Start(ip, fepport);
            Console.WriteLine("WelrozaX stand-in: FEP on {0}:{1}", ip, NSCommon.Communication.FEP_PORT_BASE + fepport);

            Thread input = new Thread(() => { string line; while ((line = Console.ReadLine()) != null) Set(server, line); }) { IsBackground = true };
            input.Start();
            while (true)
            {
                Thread.Sleep(500);
                if (file != null) stamp = Load(server, file, stamp);
            }
        }

        static void Set(FepServer server, string line)
        {
            line = line.Split('#')[0].Trim();
            int eq = line.IndexOf('=');
            if (eq <= 0) return;
            string name = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
            if (server.GetValue(name) != value) Console.WriteLine("{0} = {1}", name, value);
            server.SetValue(name, value);
        }

        // Reads the tag file again when it has changed since stamp.
        static DateTime Load(FepServer server, string file, DateTime stamp)
        {
            try
            {
                DateTime t = File.GetLastWriteTimeUtc(file);
                if (t == stamp) return stamp;
                foreach (string line in File.ReadAllLines(file)) Set(server, line);
                return t;
            }
            catch (IOException) { return stamp; }
        }
    }
}
