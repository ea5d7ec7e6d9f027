/*
 * Holds a touch item's tag name and value, where the tag type decides whether the value is kept as
 * a string (STR) or as an integer (every other type). getTagVal and setTagVal pick the field by
 * that type, so the type set at construction controls how values are read and written.
 */
using System.Windows;

namespace MobileDesigner
{
    public class TouchItemTag : TouchItem
    {
        private TAGTYPE m_tagType;
        private string m_strTagName;
        private int m_nTagVal;
        private string m_strTagVal;
		public TouchItemTag()
        {
            m_tagType = TAGTYPE.DIG;
            m_strTagName = "";
            m_nTagVal = 0;
            m_strTagVal = "";
        }
        public TouchItemTag(TAGTYPE type) {
            m_tagType = type;
            m_strTagName = "";
            m_nTagVal = 0;
            m_strTagVal = "";
        }
        public TouchItemTag(string name, int val) 
        {
            m_tagType = TAGTYPE.ANA;
            m_strTagName = name;
            m_nTagVal = val;
        }
        public TouchItemTag(string name, string val) 
        {
            m_tagType = TAGTYPE.STR;
            m_strTagName = name;
            m_strTagVal = val;
        }
        public string getTagName() { return m_strTagName; }
        /// <summary>
        /// Returns the string for STR tags and a boxed int for every other type, so callers must
        /// check the type before casting.
        /// </summary>
        public object getTagVal() 
        {
            if (m_tagType == TAGTYPE.STR)
                return m_strTagVal;
            else
                return (object)m_nTagVal;
        }
        public void setTagName(string name) { m_strTagName = name; }
        /// <summary>
        /// Non-STR tags accept only integer text: "12" stores 12, while "abc" leaves the previous
        /// value unchanged.
        /// </summary>
        public void setTagVal(string val)
        {
            if (m_tagType == TAGTYPE.STR)
                m_strTagVal = val;
            else
            {
                int num;
                if (int.TryParse(val, out num))
                    m_nTagVal = num;
            }
        }
    }
}
