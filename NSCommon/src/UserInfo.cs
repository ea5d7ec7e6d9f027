/*
 * Holds one user: integer ID, name, telephone number, group name and description. The ID is fixed
 * at construction because it has no setter, while the other fields can be changed. GroupInfo keys
 * its list by this ID and rewrites the group field on rename. Clone copies all five fields into a
 * new instance.
 */
using System;

namespace NSCommon
{
    public class UserInfo : CloneObject
    {
        //--------------------------------------------------
        // Member variable
        //--------------------------------------------------
        private Int32 m_nID;
        private String m_strName;
        private String m_strTelNo;
        private String m_strGroup;
        private String m_strDesc;

        //--------------------------------------------------
        // Member method
        //--------------------------------------------------
        private UserInfo()
        {
            m_nID = -1;
            m_strName = "";
            m_strTelNo = "";
            m_strGroup = "";
            m_strDesc = "";
        }
        public UserInfo(int nId, String strName, String strTelNo, String strGroup, String strDesc) : this()
        {
            m_nID = nId;
            m_strName = strName;
            m_strTelNo = strTelNo;
            m_strGroup = strGroup;
            m_strDesc = strDesc;
        }

        public int getID() { return m_nID; }
        public String getName() { return m_strName; }
        public String getTelNo() { return m_strTelNo; }
        public String getGroup() { return m_strGroup; }
        public String getDesc() { return m_strDesc; }

        public void setName(String name) { m_strName = name; }
        public void setTelNo(String telno) { m_strTelNo = telno; }
        public void setGroup(String group) { m_strGroup = group; }
        public void setDesc(String desc) { m_strDesc = desc; }

        override public Object Clone()
        {
            int nID = getID();
            String strName = getName();
            String strTel = getTelNo();
            String strGroup = getGroup();
            String strDesc = getDesc();

            UserInfo cloneUser = null;
            // Strings are immutable, so sharing them between the original and the copy lets either
            // be changed through its setters without affecting the other.
            cloneUser = new UserInfo(nID, strName, strTel, strGroup, strDesc);

            return cloneUser;
        }
        
    }
}
