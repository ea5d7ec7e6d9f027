/*
 * Buffers log entries in memory and appends them to a file. addItem stores each LogInfo in a
 * sorted list keyed by its getKeyTime string. writeFileForAllData writes every buffered entry in
 * key order to SYSLOG under the startup path, in a file named from the saved hour, then empties
 * the buffer. Until setSavedHour is called the name part is empty. Both methods lock the list's
 * SyncRoot.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using System.IO;
using System.Text;
namespace NSServer
{
	class LogMsgStorer
	{
        private static String       m_strSavedTime	= null;
        /// <summary>
        /// Sorted by key, so entries are written in key order; a second entry with an existing key
        /// is rejected by Add.
        /// </summary>
        private static SortedList   m_msgList       = new SortedList();

		public static String getSavedHour()
		{
			return m_strSavedTime;
		}

		public static void setSavedHour(String timeFormat)
		{
			m_strSavedTime = timeFormat;
		}

   
		public static void addItem(DateTime dtime, String strType, String strMsg)
		{
			LogInfo infoMsg = new LogInfo(dtime, strType, strMsg);

            String  strkey  = infoMsg.getKeyTime();
			// Add throws on a duplicate key; the catch swallows it and that entry is not stored.
			try
			{
                lock (m_msgList.SyncRoot)   // 스레드간 동기화
                {
                    m_msgList.Add(strkey, infoMsg);
                }
			}
            catch (Exception ex)
			{
				String strErr = String.Format("{0}({1})", ex.Message, NSSharedRun.EXCEPTION_CODE.ServerLog);
			}
		}

		public static int getCount()
		{
			return m_msgList.Count;
		}

		public static bool writeFileForAllData()
		{
            // With nothing buffered no file is touched and true is still returned.
            if (m_msgList.Count > 0)
            {
                String dirDay = String.Format(@"{0}\SYSLOG\", Application.StartupPath);
                if (!Directory.Exists(dirDay))
                {
                    Directory.CreateDirectory(dirDay);
                }

                String strFileName  = String.Format(@"{0}{1}.log", dirDay, m_strSavedTime);


                FileStream      fileStream  = null; ;
                StreamWriter    sw          = null;

                lock (m_msgList.SyncRoot)   // 스레드간 동기화
                {
                    fileStream  = new FileStream(strFileName, FileMode.OpenOrCreate, FileAccess.Write);
                    sw          = new StreamWriter(fileStream, Encoding.UTF8);

                    // OpenOrCreate does not truncate, so seeking to the end makes these writes
                    // append to an existing file.
                    sw.BaseStream.Seek(0, SeekOrigin.End);

                    for (int i = 0; i < m_msgList.Count; i++)
                    {
                        LogInfo infoMsg = (LogInfo)m_msgList.GetByIndex(i);

                        sw.WriteLine(infoMsg.ToString());
                    }

                    // Clearing under the same lock as addItem means no entry can be added between
                    // writing and clearing and then lost.
                    m_msgList.Clear();

                    sw.Close();
                    sw.Dispose();
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }

            

			return true;
		}
	}
}
