/*
 * Runs the message-sending module: it loads sender, device and web settings from an encrypted
 * project file into static fields, starts the device and web senders from them, and sends a server
 * sendMessage command to each recipient's phone number. initModule registers the file key and
 * reads the settings. startModule clears the log queue, resets both senders, rereads the settings
 * and starts the senders only when a sender number is set. The static getters let MsgSenderWebRun
 * read the loaded settings, and they stay null until a read gets past the version check.
 * stopModule stops both senders and clears the log queue.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Collections;
using System.IO;
using System.Text;
using NSCommon;
using NSSharedRun;
using System.Xml.XPath;

namespace NSMsgSenderRun
{
	/// <summary>
	/// 문자전송을 담당하는 MsgSenderMain 클래스입니다.
	/// </summary>
	public class MsgSenderMain: IModuleSharedRun, IRunning
	{
		/// <summary>
		/// 시스템 언어에 대한 리소스[MsgSenderResource](ResourceManager)
		/// </summary>
		public static ResourceManager resourceManager = new ResourceManager("NSMsgSenderRun.ResourceMain", Assembly.GetExecutingAssembly());
		/// <summary>
		/// 모듈의 언어 Culture 정보(CultureInfo)
		/// </summary>
		public static CultureInfo moduleLang = Thread.CurrentThread.CurrentCulture;

		/// <summary>
		/// MsgSender의 버전(int)
		/// </summary>
		private static int m_version = 1;

		/// <summary>
		/// 문자전송 정보를 가진 변수(MsgSenderInfo)
		/// </summary>
		private static MsgSenderInfo m_msgSenerInfo = null;
		/// <summary>
		/// 기기전송에 대한 정보를 가진 변수(DeviceInfo)
		/// </summary>
		private static DeviceInfo m_deviceInfo = null;
		/// <summary>
		/// 웹전송에 대한 정보를 가진 변수(WebInfo)
		/// </summary>
		private static WebInfo m_webInfo = null;

		/// <summary>
		/// 문자전송 정보를 돌려주는 method입니다.
		/// </summary>
		/// <returns>문자전송 정보(MsgSenderInfo)</returns>
		public static MsgSenderInfo getMsgSenderInfo()
		{
			return m_msgSenerInfo;
		}

		/// <summary>
		/// 기기전송 정보를 돌려주는 method입니다.
		/// </summary>
		/// <returns>기기전송 정보(DeviceInfo)</returns>
		public static DeviceInfo getDeviceInfo()
		{
			return m_deviceInfo;
		}

		/// <summary>
		/// 웹전송 정보를 돌려주는 method입니다.
		/// </summary>
		/// <returns>웹전송 정보(WebInfo)</returns>
		public static WebInfo getWebInfo()
		{
			return m_webInfo;
		}

		/// <summary>
		/// 모듈 실행에 대한 모듈 명령을 구현한 method입니다.
		/// </summary>
		/// <param name="strMsg">전송할 메시지</param>
		/// <param name="listUser">전송 대상자</param>
		/// <returns>처리 결과</returns>

		private object sendMessage(string strMsg, SortedList listUser)
		{
			// A null or empty recipient list sends nothing, and the method returns null in every
			// case, so callers get no result for each recipient.
			if(listUser != null && listUser.Count > 0)
			{
				// bFirst makes the start notice be logged once per call, before the first send.
				// bUsing is checked for each recipient, but once set it stays true for the rest of
				// the list.
				bool bFirst = true;
				bool bUsing = false;
				ModuleServer moduleS = ModuleServer.getInstance();
				ModuleUser moduleU = ModuleUser.getInstance();

				foreach(int nKey in listUser.Keys)
				{
					// Keys of the list are used as user IDs and turned into phone numbers by the
					// user module. A null or empty number logs a cannot-find alert and skips that
					// user.
					string strTelNO = (string)moduleU.moduleCommand((int)PARAM_CODE_USER.GetTelNoByUserID, new object[]{nKey});
					if(strTelNO != null && strTelNO.Length > 0)
					{
						if(MsgSenderDeviceRun.canToSend() || MsgSenderWebRun.canToSend())
						{
							bUsing = true;
						}

						if(bUsing)
						{
							if(bFirst)
							{
								moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{resourceManager.GetString("START_TO_SEND_MSG"), MSGTYPE.Notification});
								bFirst = false;
							}

							// Both channels are called for each number, and each sender decides
							// for itself whether it can send; MsgSenderWebRun returns false
							// without sending when it was not started.
							MsgSenderDeviceRun.sendMessage(strTelNO, strMsg);
							MsgSenderWebRun.sendMessage(strTelNO, strMsg);
						}
					}
					else
					{
						moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{resourceManager.GetString("MSG_CANNOT_FIND_USR"), MSGTYPE.Alert});
					}
				}
			}
			return null;
		}

		/// <summary>
		/// 파일을 Open하여 문자전송정보를 읽어 들이는 method입니다.
		/// 성공이면 true, 아니면 false
		/// </summary>
		/// <returns>문자전송정보 로딩여부</returns>
		private bool readMsgSenderInfoFromXML()
		{
			// Device and web settings are cleared first, so a failed read leaves them null, which
			// startModule treats as not configured. The sender info keeps its previous value until
			// the version check passes.
			m_deviceInfo = null;
			m_webInfo = null;

			ModuleProject moduleP = ModuleProject.getInstance();
			ModuleServer moduleS = ModuleServer.getInstance();
			string strPath		= (string)moduleP.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
			string strProjName  = (string)moduleP.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
			// Example: with root "C:\App\" and project "P", the file is C:\App\P\DATA\P.mml. The
			// decrypted copy goes beside it under a name built from the current time down to
			// milliseconds.
			string strFileName	= String.Format("{0}{1}\\DATA\\{1}.mml", strPath, strProjName);
			string strMMLTFileName	= String.Format("{0}{1}\\DATA\\{2}.tmp", strPath, strProjName, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
			try
			{
				// When the file does not exist, nothing is loaded and the method still returns
				// true, leaving device and web settings null.
				if(File.Exists(strFileName))
				{
					// The file is decrypted with the key registered under "MsgSender" in
					// initModule, and all parsing works on the temporary plain copy.
					FileSecurity.decryptFile(strFileName, strMMLTFileName, (string)FileSecurity.fileKeys["MsgSender"]);
							
					XPathDocument xpath = new XPathDocument(strMMLTFileName);
					XPathNavigator nav = xpath.CreateNavigator();
					XPathNodeIterator iter = nav.Select("/MSGSENDER");
					// Exactly one MSGSENDER root is required; otherwise the read fails.
					if(iter.Count != 1)
					{
						moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{resourceManager.GetString("MSG_INVALID_FILE_FORMAT"), MSGTYPE.Alert});
						return false;
					}

					iter.MoveNext();
	
					// With m_version 1, a file version of 2 is rejected with an alert and nothing
					// is loaded. A version of 0 logs a lower-version notice and parsing continues,
					// and a missing or non-numeric attribute is treated the same as a lower
					// version.
					string strVer	= iter.Current.GetAttribute("version", "");
					int ver = -1;
					if(strVer != null && int.TryParse(strVer, out ver))
					{
						if(ver > m_version)
						{
							moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{resourceManager.GetString("MSG_READ_HIGH_VERSION"), MSGTYPE.Alert});
							return false;
						}
						else if(ver < m_version)
						{
							moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{resourceManager.GetString("MSG_READ_LOWER_VERSION"), MSGTYPE.Notification});
						}
					}
					else
					{
						moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{resourceManager.GetString("MSG_READ_LOWER_VERSION"), MSGTYPE.Notification});
					}

					// New objects are created only after the version check, so a rejected file
					// leaves the previous sender info in place.
					m_msgSenerInfo	= new MsgSenderInfo();
					m_deviceInfo	= new DeviceInfo();
					m_webInfo		= new WebInfo();

					iter = nav.Select("/MSGSENDER/SENDER");
					iter.MoveNext();
					XPathNavigator nav2 = iter.Current;

					string strTelNO	= nav2.GetAttribute("telno", "");
					m_msgSenerInfo.setSenderTelNo(strTelNO);
				
					nav2.MoveToParent();
					
					iter = nav.Select("/MSGSENDER/DEVICE");
					iter.MoveNext();
					nav2 = iter.Current;
					
					string strType	= nav2.GetAttribute("type", "");
					string strUse	= nav2.GetAttribute("use", "");

					// Unparseable type or use attributes fall back to 0. Below, the defaults (8
					// data bits, 1 stop bit, parity -1, CRM 0) apply only when the element exists
					// but its value does not parse; a missing element leaves its setter uncalled.
					int nout = -1;
					if(int.TryParse(strType, out nout))
						m_deviceInfo.setSenderType(nout);
					else
						m_deviceInfo.setSenderType(0);

					if(int.TryParse(strUse, out nout))
						m_deviceInfo.setUse(nout);
					else
						m_deviceInfo.setUse(0);

					if(nav2.MoveToChild("COMPORT", ""))
					{
						string strPort	= nav2.GetAttribute("number", "");
						m_deviceInfo.setPort(strPort);
						
						// Each MoveToParent returns the navigator to DEVICE, so the next
						// MoveToChild searches DEVICE's children rather than the children of the
						// element just read.
						nav2.MoveToParent();
					}
								
					if(nav2.MoveToChild("BAUDRATE", ""))
					{
						string strBaud	= nav2.GetAttribute("value", "");
						m_deviceInfo.setBaudRate(strBaud);
			
						nav2.MoveToParent();
					}
					if(nav2.MoveToChild("DATABITS", ""))
					{
						string strBits	= nav2.GetAttribute("value", "");
						
						if(int.TryParse(strBits, out nout))
							m_deviceInfo.setDataBits(nout);
						else
							m_deviceInfo.setDataBits(8);

						nav2.MoveToParent();
					}
					if(nav2.MoveToChild("STOPBITS", ""))
					{
						string strBits	= nav2.GetAttribute("value", "");

						if(int.TryParse(strBits, out nout))
							m_deviceInfo.setStopBits(nout);
						else
							m_deviceInfo.setStopBits(1);
			
						nav2.MoveToParent();
					}
					if(nav2.MoveToChild("PARITY", ""))
					{
						string strPar	= nav2.GetAttribute("value", "");
						
						if(int.TryParse(strPar, out nout))
							m_deviceInfo.setParity(nout);
						else
							m_deviceInfo.setParity(-1);
			
						nav2.MoveToParent();
					}

					if(nav2.MoveToChild("CRM", ""))
					{
						string strCRM	= nav2.GetAttribute("type", "");

						if(int.TryParse(strCRM, out nout))
							m_deviceInfo.setCRM(nout);
						else
							m_deviceInfo.setCRM(0);

						nav2.MoveToParent();
					}
					
					// Web
					iter = nav.Select("/MSGSENDER/WEB");
					// WEB is read the same way as DEVICE and supplies the user ID and password
					// that MsgSenderWebRun uses to log in and send.
					iter.MoveNext();
					nav2 = iter.Current;
					
					strType	= nav2.GetAttribute("type", "");
					strUse	= nav2.GetAttribute("use", "");

					nout = -1;
					if(int.TryParse(strType, out nout))
						m_webInfo.setSenderType(nout);
					else
						m_webInfo.setSenderType(0);

					if(int.TryParse(strUse, out nout))
						m_webInfo.setUse(nout);
					else
						m_webInfo.setUse(0);

					if(nav2.MoveToChild("ID", ""))
					{
						string strID	= nav2.GetAttribute("value", "");
						m_webInfo.setUserID(strID);
						
						nav2.MoveToParent();
					}
								
					if(nav2.MoveToChild("PASSWORD", ""))
					{
						string strPWD	= nav2.GetAttribute("value", "");
						m_webInfo.setPassword(strPWD);
			
						nav2.MoveToParent();
					}

					return true;
				}
			}
			catch(SystemException)
			{
				// A read failure that raises a SystemException, such as an IO or XML parse error,
				// logs an alert and returns false. The settings objects may then be only partly
				// filled.
				moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{resourceManager.GetString("MSG_READING_ERROR"), MSGTYPE.Alert});
				return false;
			}
			finally
			{
				// This runs on every exit, including the returns inside the try, so the decrypted
				// copy is removed whether or not parsing succeeded.
				if(File.Exists(strMMLTFileName))
				{
					File.Delete(strMMLTFileName);
				}
			}
			return true;
		}

		/// <summary>
		/// 문자전송기 버젼을 돌려주는 method입니다.
		/// </summary>
		/// <returns>문자전송 버젼(int)</returns>
		public int getVersion()
		{
			return m_version;
		}

		/// <summary>
		/// 모듈 시 필요한 설정값을 초기화하는 method입니다.
		/// 성공이면 true, 아니면 false을 돌려줍니다.
		/// </summary>
		/// <returns>모듈초기화 성공유무</returns>
		public bool initModule()
		{
			// The key is added only when absent, so calling initModule more than once does not
			// register it twice.
			if(!FileSecurity.fileKeys.Contains("MsgSender"))
			{
				FileSecurity.fileKeys.Add("MsgSender", "MMLFILES");
			}

			bool bRes = readMsgSenderInfoFromXML();
			return bRes;
		}

		/// <summary>
		/// 모듈 종료 시 필요한 설정값을 제거하는 method입니다.
		/// </summary>
		public void releaseModule()
		{
			// Do Nothing
		}

		/// <summary>
		/// 서버 명령에 대해서 처리하는 method입니다.
		/// </summary>
		/// <param name="code">서버에서 넘어온 명령번호(int)</param>
		/// <param name="param">부가 변수(object[])</param>
		/// <returns>처리 결과(object)</returns>
		public object moduleCommand(int code, object[] param)
		{
			// Only sendMessage is handled, with param[0] as the message text and param[1] as a
			// SortedList keyed by int user IDs. Any other code returns null.
			switch((PARAM_CODE_MSG_SENDER)code)
			{
				case PARAM_CODE_MSG_SENDER.sendMessage:
				{
					return sendMessage((string)param[0], (SortedList)param[1]);
				}
			}
			return null;
		}

		/// <summary>
		/// 언어 변경 시 불려지는 method입니다.
		/// </summary>
		/// <param name="lang">언어(object)</param>
		public void updateUI(object lang)
		{
			moduleLang = (CultureInfo)lang;
		}

		/// <summary>
		/// 문자전송기를 시작하는 method입니다.
		/// </summary>
		public void startModule()
		{
			// The log queue and both senders are reset before the settings are reread, so state
			// left from a previous start is dropped before the new settings apply.
			MsgLogStorer.init();
			MsgSenderDeviceRun.init();
			MsgSenderWebRun.init();

			readMsgSenderInfoFromXML();
			ModuleServer moduleS = ModuleServer.getInstance();

			// The senders start when either channel is enabled and a non-empty sender number is
			// loaded. Otherwise only a notice is logged, and the web sender's canToSend stays
			// false.
			if((m_msgSenerInfo != null && m_deviceInfo != null && m_deviceInfo.getUse()) || (m_webInfo != null && m_webInfo.getUse()))
			{
				string strTelNo = m_msgSenerInfo.getSenderTelNo();
				if(strTelNo != null && strTelNo.Length > 0)
				{
					moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{resourceManager.GetString("START_MSG_SENDER"), MSGTYPE.Notification});
					MsgSenderDeviceRun.start();
					MsgSenderWebRun.start();
				}
				else
				{
					moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{resourceManager.GetString("MSG_INVALID_SENDER_TELNO"), MSGTYPE.Notification});
				}
			}
		}

		/// <summary>
		/// 문자전송기를 종료하는 method입니다.
		/// </summary>
		public void stopModule()
		{
			MsgSenderDeviceRun.stop();
			MsgSenderWebRun.stop();
			MsgLogStorer.init();
		}
	}
}
