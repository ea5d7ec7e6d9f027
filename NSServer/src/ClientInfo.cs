/*
 * Holds one client's identity (UUID, IP, port), the time last sent to it, a 1024-byte frame buffer
 * and the tags it has registered. setTagLists builds a TagInfo per requested name, seeding each
 * from the name-to-value list returned by ModuleDB's GetDBList command and reporting names not
 * found there. UpdateTagVal later overwrites the value of a registered tag when a notification
 * names it. Tags are kept in a hashtable for lookup by name and in an ArrayList in registration
 * order, and both are always cleared together.
 */
using System;
using System.Collections;

namespace NSServer
{
    /// <summary>
    /// Client class.
    /// 1. Registration information of the Client
    /// 2. Managing a client frame
    /// 3. Last sending time of the Client
    /// 4. Management a client tag.
    /// </summary>
    internal class ClientInfo
	{
        private string m_strUUID			= null;
        private string m_strIP				= null;
        private int    m_nPort				= 0;
        /// <summary>
        /// Lookup by tag name; every entry here is also in m_tagList, so the two must be changed
        /// together.
        /// </summary>
        private Hashtable m_tagHash			= new Hashtable();
        /// <summary>
        /// Holds the same TagInfo objects as m_tagHash, in the order they were first registered;
        /// getTagLists returns this list itself.
        /// </summary>
        private ArrayList m_tagList			= new ArrayList();
        private DateTime m_lastTime			= new DateTime();

        /// <summary>
        /// getBuffer returns this same array on every call, so callers share it; its size matches
        /// IMDOWNFRAME_OFFSET, whose CHKSUM index 1023 is the last byte.
        /// </summary>
        private byte[] m_preFrame			= new byte[1024];

		/// <summary>
		/// Keeps callers from creating a client without an identity.
		/// </summary>
		private ClientInfo()
		{

		}

        public ClientInfo(string uuid, string sip, int nport)
        {
            m_strUUID   = uuid;
            m_strIP     = sip;
            m_nPort     = nport;

            m_lastTime  = DateTime.Now;
        }

        public void removeTagLists()
        {
            m_tagHash.Clear();
            m_tagList.Clear();
        }

        public Byte[] getBuffer()
        {
            return  m_preFrame;
        }

        public DateTime getLastSendingTime()
        {
            return m_lastTime;
        }

        public String UUID { get { return m_strUUID;  } }
        public String IP { get { return m_strIP; } }
        public int    Port   { get { return m_nPort; } }

        public ArrayList getTagLists()
        {
            return m_tagList;
        }



        /// <summary>
        /// An empty array returns null before any clearing. Otherwise it returns the names missing
        /// from the DB list: for ["A","B"] with only A in the list, both are registered and ["B"]
        /// is returned.
        /// </summary>
        public ArrayList setTagLists(string[] tagLists, bool isClear)
        {
            int nCount  = tagLists.Length;
            if(nCount<1)
            {
                return null;
            }

            // With isClear false, new names are added to the existing registration.
            if(isClear)
            {
                m_tagHash.Clear();
                m_tagList.Clear();
            }

            ArrayList arrLost   = new ArrayList();

            NSSharedRun.ModuleDB dbModule   = NSSharedRun.ModuleDB.getInstance();
            SortedList listTags = (SortedList)dbModule.moduleCommand((int)NSSharedRun.PARAM_CODE_DB.GetDBList, null);

            for (int i = 0; i < nCount; i++)
            {
                object tagval = null;
                if(listTags.ContainsKey(tagLists[i]))
                {
                    tagval = listTags[tagLists[i]];
                }

                TagInfo infoTag = new TagInfo(i);
                if (tagval != null)
                {
                    infoTag.setTagValue(tagval);
                }
                else
                {
                    arrLost.Add(tagLists[i]);
                }

                // A name already registered keeps its existing TagInfo and value; a missing name
                // given twice is listed twice in the returned list.
                if(!m_tagHash.ContainsKey(tagLists[i]))
                {
                    m_tagHash.Add(tagLists[i], infoTag);
                    m_tagList.Add(infoTag);	
                }                
            }

            return arrLost;
        }

    

        public void setSendingTime(DateTime t)
		{
		    m_lastTime = t;            
		}

        public void UpdateTagVal(object taginfo)
		{
			// Throws if the argument is not an NOTI_TAG_INFO; names this client has not registered
			// are ignored.
			NSSharedRun.NOTI_TAG_INFO tag = (NSSharedRun.NOTI_TAG_INFO)taginfo;
			if(m_tagHash.ContainsKey(tag.TagName)  == true)
			{
                string strVal = string.Format("{0}={1}", tag.TagName, tag.TagValue);

                TagInfo infoTag = (TagInfo)m_tagHash[tag.TagName];
				// Also marks the entry updated, so getTagValue returns this value.
				infoTag.setTagValue(tag.TagValue);
			}
		}
	}
}
