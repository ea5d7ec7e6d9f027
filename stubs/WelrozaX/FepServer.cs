// Stand-in for the SCADA runtime WelrozaX (another program, absent on these machines): its FEP
// UDP service as the run modules speak it (NSDBRun ClientReadFepRun/ClientWriteRun,
// NSSecurityRun ClientLoginRun, NSNetworkRun ConcurrentUserCheckRun). It holds a table of tags
// with values, the accounts it accepts and the number of mobile clients it allows at once.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NSCommon;

namespace WelrozaX
{
    public partial class FepServer
    {
        const int FRAME = 1024;
        readonly object sync = new object();
        readonly Dictionary<string, string> tags = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> accounts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Reader> readers = new Dictionary<string, Reader>();
        readonly HashSet<string> mobileClients = new HashSet<string>();
        readonly Encoding ksc = Common.getEUCKREncoding();
        Socket socket;
        Thread thread;
        public int MaxClients = 1;
        public Action<string> Log = s => { };

        // One registered reader (a DB module): its tag names in registration order and the
        // indexes whose value it has not read yet; lastReply is resent on NAK.
        class Reader { public List<string> names = new List<string>(); public SortedSet<int> pending = new SortedSet<int>(); public byte[] lastReply; }

        public void SetAccount(string id, string pwd) { lock (sync) accounts[id] = pwd; }

        public void SetValue(string name, string value)
        {
            lock (sync)
            {
                string old;
                if (tags.TryGetValue(name, out old) && old == value) return;
                tags[name] = value;
                foreach (Reader r in readers.Values)
                    for (int i = 0; i < r.names.Count; i++)
                        if (string.Equals(r.names[i], name, StringComparison.OrdinalIgnoreCase)) r.pending.Add(i);
            }
        }

        public string GetValue(string name)
        {
            lock (sync) return Lookup(name);
        }

        // "T:DESC" is the description of tag T: known whenever T is, empty unless given.
        string Lookup(string name)
        {
            string v;
            if (tags.TryGetValue(name, out v)) return v;
            if (name.EndsWith(":DESC", StringComparison.OrdinalIgnoreCase) && tags.ContainsKey(name.Substring(0, name.Length - 5))) return "";
            return null;
        }

        public void Start(string ip, int fepPort)
        {
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            socket.Bind(new IPEndPoint(IPAddress.Parse(ip), Communication.FEP_PORT_BASE + fepPort));
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Stop()
        {
            socket.Close();
            thread.Join();
        }

        void Serve()
        {
            byte[] buf = new byte[FRAME];
            while (true)
            {
                EndPoint ep = new IPEndPoint(IPAddress.Any, 0);
                int n;
                try { n = socket.ReceiveFrom(buf, ref ep); }
                catch (SocketException e) { if (e.SocketErrorCode == SocketError.ConnectionReset) continue; return; }
                catch (ObjectDisposedException) { return; }
                byte sum = 0;
                for (int i = 0; i < FRAME - 1; i++) sum += buf[i];
                if (n != FRAME || sum != buf[FRAME - 1]) { Log("bad frame from " + ep); continue; }
                byte[] reply;
                lock (sync) reply = Answer(buf, ep.ToString());
                if (reply == null) continue;
                sum = 0;
                for (int i = 0; i < FRAME - 1; i++) sum += reply[i];
                reply[FRAME - 1] = sum;
                try { socket.SendTo(reply, ep); } catch (SocketException) { }
            }
        }

        string Text(byte[] frame)
        {
            string s = ksc.GetString(frame, CIMONXPROTOCOL.HEADER_SIZE, FRAME - 1 - CIMONXPROTOCOL.HEADER_SIZE);
            return s.Split('\0')[0];
        }

        static byte[] Frame(byte cmd) { byte[] f = new byte[FRAME]; f[0] = cmd; return f; }

        // Writes items from [2], \x01-separated and \0-terminated, as many as fit.
        void Put(byte[] frame, List<string> items)
        {
            int at = CIMONXPROTOCOL.HEADER_SIZE;
            foreach (string s in items)
            {
                byte[] b = ksc.GetBytes(s);
                if (at + b.Length + 1 > FRAME - 1) break;
                Array.Copy(b, 0, frame, at, b.Length);
                at += b.Length;
                frame[at++] = CIMONXPROTOCOL.DELIMETER_ITEM;
            }
            if (at > CIMONXPROTOCOL.HEADER_SIZE) frame[at - 1] = CIMONXPROTOCOL.DELIMETER_END;
        }

        byte[] Answer(byte[] req, string from)
        {
            string text = Text(req);
            Reader r;
            readers.TryGetValue(from, out r);
            switch ((IMFEPCOMMAND)req[0])
            {
                case IMFEPCOMMAND.PING:
                    if ((req[1] & (byte)IMFEPFLAG.Client) == 0) return Frame(CIMONXPROTOCOL.DATAFILL_REQ_ACK);
                    {
                        // concurrent-user check: "UUID,clientIP,clientPort"
                        string id = text.Split(',')[0];
                        bool ok = mobileClients.Contains(id) || mobileClients.Count < MaxClients;
                        if (ok) mobileClients.Add(id);
                        Log(string.Format("client {0}: {1} ({2} of {3})", id, ok ? "accepted" : "refused", mobileClients.Count, MaxClients));
                        return Frame(ok ? (byte)IMFEPCOMMAND.PING : (byte)IMFEPCOMMAND.NAK);
                    }
                case IMFEPCOMMAND.BYE:
                    mobileClients.Remove(text.Split(',')[0]);
                    Log("client " + text.Split(',')[0] + ": bye");
                    return null;
                case IMFEPCOMMAND.BLOCK_REG:
                    {
                        if (r == null || req[1] == CIMONXPROTOCOL.REQ_ENTIRETY) readers[from] = r = new Reader();
                        List<string> unknown = new List<string>();
                        foreach (string name in text.Split((char)CIMONXPROTOCOL.DELIMETER_ITEM))
                        {
                            if (name.Length == 0) continue;
                            r.names.Add(name);
                            if (Lookup(name) == null) unknown.Add(name);
                            else r.pending.Add(r.names.Count - 1);
                        }
                        Log(string.Format("{0}: {1} tags registered, {2} unknown", from, r.names.Count, unknown.Count));
                        byte[] f = Frame(CIMONXPROTOCOL.DATAFILL_REQ);
                        Put(f, unknown);
                        return f;
                    }
                case IMFEPCOMMAND.BLOCK_READ:
                    {
                        if (r == null) return Frame((byte)IMFEPCOMMAND.NAK);
                        List<string> items = new List<string>();
                        int size = 0;
                        foreach (int i in new List<int>(r.pending))
                        {
                            string item = i + "=" + Lookup(r.names[i]);
                            size += ksc.GetByteCount(item) + 1;
                            if (size > ClientDataSize) break;
                            items.Add(item);
                            r.pending.Remove(i);
                        }
                        byte[] f = Frame(CIMONXPROTOCOL.DATAFILL_CHECK_ENTIRETY_RES);
                        Put(f, items);
                        r.lastReply = f;
                        return f;
                    }
                case IMFEPCOMMAND.NAK:
                    return r == null || r.lastReply == null ? null : (byte[])r.lastReply.Clone();
                case IMFEPCOMMAND.WRITE:
                    {
                        List<string> failed = new List<string>();
                        foreach (string item in text.Split('\x1'))
                        {
                            int eq = item.IndexOf('=');
                            if (eq < 0 || Lookup(item.Substring(0, eq)) == null) { failed.Add(eq < 0 ? item : item.Substring(0, eq)); continue; }
                            SetValue(item.Substring(0, eq), item.Substring(eq + 1));
                            Log("write " + item);
                        }
                        byte[] f = Frame((byte)IMFEPCOMMAND.WRITE);
                        Put(f, failed);
                        return f;
                    }
                case IMFEPCOMMAND.SENDING_FEP_TAG_LIST:
                case IMFEPCOMMAND.READ_FEP_TAG_LIST:
                    return TagList(req);
                case IMFEPCOMMAND.LOGIN:
                    {
                        // "ID=password", the password PH_KEY-coded as the mobile client sent it
                        int eq = text.IndexOf('=');
                        string id = eq < 0 ? text : text.Substring(0, eq);
                        byte[] coded = ksc.GetBytes(eq < 0 ? "" : text.Substring(eq + 1));
                        string pwd = ksc.GetString(Communication.hasingCode(coded, coded.Length, ksc.GetBytes("PH_KEY"), 6));
                        string want;
                        bool ok = accounts.TryGetValue(id, out want) && want == pwd;
                        Log("login " + id + (ok ? ": accepted" : ": refused"));
                        return Frame(ok ? WelrozaXProtocol.CMD_LOGIN_SUCCESS : (byte)IMFEPCOMMAND.NAK);
                    }
            }
            return null;
        }

        // room for text in a reply: [2..1022]
        const int ClientDataSize = FRAME - 1 - CIMONXPROTOCOL.HEADER_SIZE;
    }
}
