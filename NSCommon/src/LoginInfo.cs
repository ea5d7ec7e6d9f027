/*
 * Carries one login: ID, password, level, auto-login flag, numeric user ID and start page. LoginID
 * and UserStartPage are upper-cased on both set and get, and Clone copies every field through the
 * properties into a new instance.
 */
using System;

namespace NSCommon
{
    public class LoginInfo : System.ICloneable
    {
        String m_strLoginID;
        String m_strLoginPwd;
        /// <summary>
        /// Not set by the constructor, so the level is 0 until assigned.
        /// </summary>
        int m_nLevel;
        bool m_bAutoLoginWelrozaX;
        /// <summary>
        /// Starts at -1 until UserNumberID is assigned.
        /// </summary>
        int m_nUserID;
        String m_strStartPage;

        public LoginInfo()
        {
            m_strLoginID = "";
            m_strLoginPwd = "";
            m_bAutoLoginWelrozaX = false;
            m_nUserID = -1;
            m_strStartPage = "";
        }

        public Object Clone()
        {
            LoginInfo obj = new LoginInfo();
            // Passing through the setter upper-cases again, which leaves an already upper-case
            // value the same.
            obj.LoginID = m_strLoginID;
            obj.LoginPwd = m_strLoginPwd;
            obj.Level = m_nLevel;
            obj.AutoLoginToWelrozaX = m_bAutoLoginWelrozaX;
            obj.UserNumberID = m_nUserID;
            obj.UserStartPage = m_strStartPage;
            return obj;
        }

        public String LoginID
        {
            get { return m_strLoginID.ToUpper(); }
            // Stores the value upper-cased using the current culture, for example "admin" becomes
            // "ADMIN"; a null value throws because ToUpper is called on it.
            set { m_strLoginID = value.ToUpper(); }
        }

        public String LoginPwd
        {
            get { return m_strLoginPwd; }
            set { m_strLoginPwd = value; }
        }

        public int Level
        {
            get { return m_nLevel; }
            set { m_nLevel = value; }
        }

        public bool AutoLoginToWelrozaX
        {
            get { return m_bAutoLoginWelrozaX; }
            set { m_bAutoLoginWelrozaX = value; }
        }

        public int UserNumberID
        {
            get { return m_nUserID; }
            set { m_nUserID = value; }
        }

        public String UserStartPage
        {
            get { return m_strStartPage.ToUpper(); }
            set { m_strStartPage = value.ToUpper(); }
        }
    }
}
