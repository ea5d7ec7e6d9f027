/*
 * Holds a sender telephone number as a string, empty until set, with no format check.
 */
using System;

namespace NSCommon
{
    public class MsgSenderInfo
    {
        private String m_SenderTelNo;

        public MsgSenderInfo()
        {
            m_SenderTelNo = "";
        }
        
        public String getSenderTelNo()
        {
            return m_SenderTelNo;
        }

        public void setSenderTelNo(String sender)
        {
            m_SenderTelNo = sender;
        }
    }
}
