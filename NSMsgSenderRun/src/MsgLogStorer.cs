using System;
using System.Collections;
using System.IO;
using System.Text;
using NSSharedRun;

namespace NSMsgSenderRun
{
	/// <summary>
	/// 문자전송 로그를 나타내는 MsgLogStorer 클래스입니다.
	/// </summary>
	public class MsgLogStorer
	{
		/// <summary>
		/// This is shared by all threads. Every access takes SyncRoot, but the file write in
		/// removeItem happens outside the lock.
		/// </summary>
		private static ArrayList m_sendingQueue = new ArrayList();
		/// <summary>
		/// MsgLogStorer를 초기화하는 method입니다.
		/// </summary>
		public static void init()
		{
			lock(m_sendingQueue.SyncRoot)
			{
				m_sendingQueue.Clear();
			}
		}
		
		/// <summary>
		/// 문자전송 로그를 추가하는 method입니다.
		/// </summary>
		/// <param name="msgInfo">문자전송 로그정보(MsgLogInfo)</param>
		public static void addItem(MsgLogInfo msgInfo)
		{
			lock(m_sendingQueue.SyncRoot)
			{
				m_sendingQueue.Add(msgInfo);
			}
		}

		/// <summary>
		/// 문자전송 로그정보를 추출하는 method입니다.
		/// </summary>
		/// <returns>문자전송 로그정보(MsgLogInfo)</returns>
		public static MsgLogInfo getItem()
		{
			MsgLogInfo msgLog = null;
			lock(m_sendingQueue.SyncRoot)
			{
				if(m_sendingQueue.Count > 0)
				{
					// This peeks at the oldest entry without removing it. It returns null when the
					// queue is empty.
					msgLog = (MsgLogInfo)m_sendingQueue[0];
				}
			}
			return msgLog;
		}

		/// <summary>
		/// 문자전송 로그정보를 삭제하는 method입니다.
		/// </summary>
		/// <param name="pLogInfo">문자전송 로그정보(MsgLogInfo)</param>
		public static void removeItem(MsgLogInfo pLogInfo)
		{
			if(pLogInfo != null)
			{
				// Add additional log file 
				ModuleProject moduleP = ModuleProject.getInstance();
				// The path is <current dir><project name>\SMSLOG\. strPath is expected to end with
				// a separator.
				string strPath		= (string)moduleP.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
				string strProjName  = (string)moduleP.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
				string strProgDir	= String.Format("{0}{1}\\SMSLOG\\", strPath, strProjName);
				string strFileName = pLogInfo.getTimeForFileName();
				string strLogFileName = strProgDir + strFileName + ".log";

				if(!Directory.Exists(strProgDir))
				{
					Directory.CreateDirectory(strProgDir);
				}
		
				// OpenOrCreate plus the seek to the end makes this an append. Without the seek,
				// new text would overwrite the start of an existing file.
				FileStream writeStream= new FileStream(strLogFileName, FileMode.OpenOrCreate, FileAccess.Write);
				StreamWriter writer = new StreamWriter(writeStream, Encoding.UTF8);
				// Each call writes one line, and the UTF-8 writer may put a BOM at the seek
				// position.
				writer.BaseStream.Seek(0, SeekOrigin.End);
				writer.WriteLine(pLogInfo.ToString());
				writer.Close();
				writer.Dispose();
				writeStream.Close();
				writeStream.Dispose();

				lock(m_sendingQueue.SyncRoot)
				{
					// The entry is removed only after a successful write. If the file write
					// throws, the entry stays queued.
					m_sendingQueue.Remove(pLogInfo);
				}
			}
		}
	}
}
