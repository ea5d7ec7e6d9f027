/*
 * Keeps a named group of UserInfo objects in a SortedList keyed by user ID. Adding skips an ID
 * that is already present, renaming the group writes the new name into each member's group field,
 * and Clone builds a new group with each member cloned through UserInfo.Clone.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace NSCommon
{
    public class GroupInfo : CloneObject
    {
        //--------------------------------------------------
        // Member variable
        //--------------------------------------------------
        protected String m_strGroupName;
        /// <summary>
        /// Keys are the int IDs from UserInfo.getID and values are the UserInfo objects;
        /// getUserList hands out this live list, so changes made through it skip addUser's
        /// duplicate check.
        /// </summary>
        protected SortedList m_UserList = new SortedList();

        //--------------------------------------------------
        // Member method
        //--------------------------------------------------
        private GroupInfo() { m_strGroupName = ""; }
        public GroupInfo(String groupName) : this() { m_strGroupName = groupName; }

        public String getGroupName() { return m_strGroupName; }
        public SortedList getUserList() { return m_UserList; }

        public void setGroupName(String name) 
        { 
            m_strGroupName = name;
            // Keeps each member's own group string equal to the group name after a rename.
            foreach (UserInfo user in m_UserList.Values)
                user.setGroup(name);
        }

        public void addUser(UserInfo userInfo)
        {
            int nKey = userInfo.getID();
            // A user whose ID is already in the list is silently ignored, and the first one added
            // stays.
            if (!m_UserList.ContainsKey(nKey))
                m_UserList.Add(nKey, userInfo);
        }

        public void removeUser(int nID)
        {
            // Removing an ID that is not present does nothing.
            if (m_UserList.ContainsKey(nID))
                m_UserList.Remove(nID);
        }

        public void removeAll()
        {
            m_UserList.Clear();
        }

        public Boolean isExistedUserID(int nID)
        {
            bool bRet = false;
            // Searches the values one by one; UserInfo has no ID setter, so for users added
            // through addUser this gives the same answer as ContainsKey(nID).
            foreach (UserInfo user in m_UserList.Values)
            {
                if (user.getID() == nID)
                {
                    bRet = true;
                    break;
                }
            }

            return bRet;
        }

        override public Object Clone()
        {
            GroupInfo cloneGroup = new GroupInfo(getGroupName());
            foreach (int nKey in m_UserList.Keys)
            {
                // Each member is cloned, so the copy holds separate UserInfo objects and edits to
                // them do not reach this group.
                cloneGroup.addUser((UserInfo)((UserInfo)m_UserList[nKey]).Clone());
            }

            return cloneGroup;
        }
    }
}
