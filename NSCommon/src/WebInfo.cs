/*
 * Holds a web account's settings: a use flag, sender type, user ID and password, all empty or 0
 * until set, with plain getters and setters.
 */
using System;

namespace NSCommon
{
    public class WebInfo
    {
        private int m_Use;              //0:not use, 1: use
        private int m_Type;             //0: kt
        private String m_UserID;
        private String m_Password;

        public WebInfo()
        {
            m_Use = 0;
            m_Type = 0;
            m_UserID = "";
            m_Password = "";
        }
        
        public Boolean getUse()
        {
            // Only exactly 1 counts as in use; every other value gives false.
            if (m_Use == 1)
                return true;

            return false;
        }

        public int getSenderType()
        {
            return m_Type;
        }

        public String getUserID()
        {
            return m_UserID;
        }

        public String getPassword()
        {
            return m_Password;
        }

        public void setSenderType(int nType)
        {
            m_Type = nType;
        }

        public void setUse(int nUse)
        {
            m_Use = nUse;
        }

        public void setUserID(String value)
        {
            m_UserID = value;
        }

        public void setPassword(String value)
        {
            m_Password = value;
        }
    }
}
