/*
 * Holds one tag's value with an updated flag; getTagValue returns null until setTagValue is called
 * or after setUpdated(false).
 */
namespace NSServer
{
    internal class TagInfo
    {
        private object	m_tagValue		= null;
        private bool  isUpdated			= false; 

        public TagInfo(int offset)
        {
            m_tagValue	= null;
            isUpdated   = false;
        }

        public object getTagValue()
        {
            if(isUpdated)
            {
                return m_tagValue;
            }

            return null;            
        }

		public void setUpdated(bool bUpdate)
		{
			isUpdated = bUpdate;
		}

        public void setTagValue(object val)
        {
            m_tagValue  = val;
            isUpdated   = true;
        }
    }
}
