/*
 * Holds one log entry (time, type string and message), set once at construction. It renders the
 * entry as a tab-separated line or as a sortable key.
 */
using System;
namespace NSServer
{
    class LogInfo
    {
        /// <summary>
        /// Shared by all instances and bumped on every getKeyTime call, so keys differ even within
        /// one millisecond.
        /// </summary>
        static private int m_seqKey = 0;
        
        private DateTime m_genTime;
        private string m_strType;
        private string m_strMsg;

        public LogInfo(DateTime dtime, string stype, string smsg)
        {
            m_genTime = dtime;
            m_strType = stype;
            m_strMsg = smsg;
        }

        public DateTime getTime()
        {
            return m_genTime;
        }

        public string getMsgType()
        {
            return m_strType;
        }

        public string getMsg()
        {
            return m_strMsg;
        }

        public string getKeyTime()
        {
            string sRes;

            sRes = m_genTime.ToString("yyyyMMddHHmmssfff");
            // Pads the counter to at least three digits: 7 gives "007", but 1000 gives "1000" and
            // a longer key.
            sRes += string.Format("{0:000}", m_seqKey++);

            return sRes;
        }

        public override string ToString()
        {
            string sTime = m_genTime.ToString("yyyy/MM/dd HH:mm:ss");
            string res = System.String.Format("{0}\t{1}\t{2}", m_strType, sTime, m_strMsg);

            return res;
        }
    }
}
