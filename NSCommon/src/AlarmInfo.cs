/*
 * Holds one alarm definition: a tag name, a comparison operation with a value kept as text,
 * messages for when the alarm is generated and released, two user lists, and an integer generated
 * state. Every field is set through a setter and read through a getter, and nothing here checks or
 * compares values. ToString returns the tag name, so anything that calls ToString on an alarm
 * shows its tag.
 */
using System.Collections.Generic;
using System.Collections;

namespace NSCommon
{
    /// <summary>
    /// Only MORE_LESS is numbered explicitly, so the members run 0 to 4 in the order declared, and
    /// inserting a member shifts the number of every member after it.
    /// </summary>
    public enum OPERATIONS
    {
        MORE_LESS = 0,
        MORE_LESS_OR_EQ,
        EQ,
        MORE_BIGGER_OR_EQ,
        MORE_BIGGER
    };

    public class AlarmInfo
    {
        private string m_strTagName;
        private string m_strTagValue;
        private OPERATIONS m_operation;
        private string m_strGenMsg;
        private string m_strRelMsg;
        /// <summary>
        /// The setters store the caller's SortedList reference rather than a copy, so later changes
        /// the caller makes to that list also show up here.
        /// </summary>
        private SortedList m_listGenUser;
        private SortedList m_listRelUser;
        private int m_isGeneraled;
        public AlarmInfo()
        {
            // The generated state starts at -1 until setGeneral is called; the class gives no
            // meaning of its own to any value.
            m_isGeneraled = -1;
        }

        public void setTagName(string name)
        {
            m_strTagName = name;
        }

        public void setOperation(OPERATIONS oper)
        {
            m_operation = oper;
        }

        public void setTagValue(string val)
        {
            m_strTagValue = val;
        }

        public void setGenMsg(string msg)
        {
            m_strGenMsg = msg;
        }

        public void setRelMsg(string msg)
        {
            m_strRelMsg = msg;
        }

        public void setGenUserList(SortedList lst)
        {
            m_listGenUser = lst;
        }

        public void setRelUserList(SortedList lst)
        {
            m_listRelUser = lst;
        }

        public void setGeneral(int val)
        {
            m_isGeneraled = val;
        }

        public string getTagName()
        {
            return m_strTagName;
        }

        public string getTagValue()
        {
            return m_strTagValue;
        }

        public string getGenMsg()
        {
            return m_strGenMsg;
        }

        public string getRelMsg()
        {
            return m_strRelMsg;
        }

        public SortedList getGenUserList()
        {
            return m_listGenUser;
        }

        public SortedList getRelUserList()
        {
            return m_listRelUser;
        }

        public OPERATIONS getOperation() { return m_operation; }

        public int isGeneraled() { return m_isGeneraled; }

        public override string ToString()
        {
            return m_strTagName;
        }
    }
}
