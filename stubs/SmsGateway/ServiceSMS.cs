// Stand-in for the SMS gateway's web service proxy (NSMsgSenderRun.kr.co.youiwe.webservice.ServiceSMS),
// whose server cannot be had here. It does the gateway's part on this machine: the accounts and their
// remaining message counts are kept in <folder of this assembly>/SmsGateway/accounts.txt, one
// "id<TAB>password<TAB>count" a line; each accepted message lowers the count and is recorded in
// SmsGateway/sent.log as "seq<TAB>time<TAB>id<TAB>sender<TAB>receiver<TAB>message" (CR/LF as \r \n).
// Ids are compared ignoring case (the ID box upper-cases what is typed). Keys are checked as
// MsgSenderWebRun makes them: MD5 hex of id+password (+ receiver for a send).
// Replies: a count or a sequence number above 0; failures -1 unknown id, -2 wrong key, -3 no count
// left, -4 bad telephone number, -5 empty message (the codes MsgSenderWebRun treats as failures).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NSMsgSenderRun.kr.co.youiwe.webservice
{
    public class ServiceSMS
    {
        static readonly object m_lock = new object();

        public static string Folder
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(ServiceSMS).Assembly.Location), "SmsGateway"); }
        }

        public int GetRemainCount(string id, string key)
        {
            lock (m_lock)
            {
                List<string[]> accounts = readAccounts();
                string[] acc = accounts.Find(a => string.Equals(a[0], id, StringComparison.OrdinalIgnoreCase));
                if (acc == null) return -1;
                if (!sameKey(key, id + acc[1])) return -2;
                return int.Parse(acc[2]);
            }
        }

        public string SendSMS(string id, string key, string senderTel, string receiverTel, string msg)
        {
            lock (m_lock)
            {
                List<string[]> accounts = readAccounts();
                string[] acc = accounts.Find(a => string.Equals(a[0], id, StringComparison.OrdinalIgnoreCase));
                if (acc == null) return "-1";
                if (!sameKey(key, id + acc[1] + receiverTel)) return "-2";
                int count = int.Parse(acc[2]);
                if (count <= 0) return "-3";
                if (!isTelNo(senderTel) || !isTelNo(receiverTel)) return "-4";
                if (string.IsNullOrEmpty(msg)) return "-5";

                acc[2] = (count - 1).ToString();
                List<string> lines = new List<string>();
                foreach (string[] a in accounts) lines.Add(string.Join("\t", a));
                File.WriteAllLines(Path.Combine(Folder, "accounts.txt"), lines.ToArray());

                string log = Path.Combine(Folder, "sent.log");
                int seq = (File.Exists(log) ? File.ReadAllLines(log).Length : 0) + 1;
                File.AppendAllText(log, string.Join("\t", new string[] { seq.ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                    id, senderTel, receiverTel, msg.Replace("\r", "\\r").Replace("\n", "\\n") }) + "\n", new UTF8Encoding(false));
                return seq.ToString();
            }
        }

        static List<string[]> readAccounts()
        {
            List<string[]> list = new List<string[]>();
            string file = Path.Combine(Folder, "accounts.txt");
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] a = line.Split('\t');
                    if (a.Length == 3) list.Add(a);
                }
            return list;
        }

        static bool sameKey(string key, string text)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
            return string.Equals(key, BitConverter.ToString(hash).Replace("-", ""), StringComparison.OrdinalIgnoreCase);
        }

        static bool isTelNo(string tel)
        {
            if (string.IsNullOrEmpty(tel)) return false;
            foreach (char c in tel)
                if (!char.IsDigit(c) && c != '-') return false;
            return true;
        }
    }
}
