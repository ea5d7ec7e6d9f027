/*
 * Sends SMS messages through the ServiceSMS web service, using the web credentials loaded by
 * MsgSenderMain. start creates the service proxy and keeps it only when a remaining-count check
 * returns a positive value. Having that proxy is what canToSend reports and what sendMessage
 * requires. Each send is recorded as a MsgLogInfo and passed through MsgLogStorer, which writes it
 * to the daily log file.
 */
using System;
using System.Security.Authentication;
using System.Web.Security;
using NSCommon;
using NSSharedRun;
using NSMsgSenderRun.kr.co.youiwe.webservice;

namespace NSMsgSenderRun
{
	/// <summary>
	/// 웹문자전송을 담당하는 MsgSenderWebRun 클래스입니다.
	/// </summary>
	public class MsgSenderWebRun
	{
		private static ServiceSMS m_serviceSMS = null;

		/// <summary>
		/// MsgSenderWebRun을 초기화하는 method입니다.
		/// </summary>
		public static void init()
		{
			m_serviceSMS = null;
		}

		/// <summary>
		/// Web에서 문자전송기가 시작되었다면 true, 아니면 false을 돌려줍니다.
		/// </summary>
		/// <returns>문자전송기가 시작되었다면 true, 아니면 false</returns>
		public static bool canToSend()
		{
			if(m_serviceSMS != null)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// MsgSenderWebRun을 시작하는 method입니다.
		/// </summary>
		public static void start()
		{
			ModuleServer moduleS = ModuleServer.getInstance();
			WebInfo webInfo = MsgSenderMain.getWebInfo();
			if(webInfo != null)
			{
				if(webInfo.getUse())
				{
					string userID = webInfo.getUserID();
					string pwd = webInfo.getPassword();
					// The login key is the MD5 hex digest of the user ID joined with the password,
					// computed by FormsAuthentication.
					string key0 = FormsAuthentication.HashPasswordForStoringInConfigFile(userID+pwd, "MD5");
					try
					{
						m_serviceSMS = new ServiceSMS();
						RESULT_WEB_CODE res = (RESULT_WEB_CODE)m_serviceSMS.GetRemainCount(userID, key0);
						// A positive remaining count confirms the login. Zero, a negative code or
						// any exception logs an alert and drops the proxy, so canToSend returns
						// false.
						if((int)res > 0)
						{
							moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{MsgSenderMain.resourceManager.GetString("MSG_COMPLETE_INIT_WEB"), MSGTYPE.Notification});
						}
						else
						{
							moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{String.Format("{0}({1})", MsgSenderMain.resourceManager.GetString("MSG_ERROR_INIT_WEB"), res), MSGTYPE.Alert});
							m_serviceSMS = null;
						}
					}
					catch(Exception e)
					{
						moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{String.Format("{0}({1})", e.Message, EXCEPTION_CODE.MsgSenderWebInit), MSGTYPE.Alert});
						m_serviceSMS = null;
					}
				}
			}
		}

		/// <summary>
		/// MsgSenderWebRun을 종료하는 method입니다.
		/// </summary>
		/// <returns>성공이라면 true, 아니면 false</returns>
		public static bool stop()
		{
			if(m_serviceSMS != null)
			{
				m_serviceSMS = null;
			}
			return true;
		}

		/// <summary>
		/// 지정한 번호에게 메시지를 웹으로 보내는 method입니다.
		/// </summary>
		/// <param name="telNo">받는 사람의 전화번호(문자열)</param>
		/// <param name="msg">메시지(문자열)</param>
		/// <returns>성공이면 true, 아니면 false</returns>
		public static bool sendMessage(string telNo, string msg)
		{
			ModuleServer moduleS = ModuleServer.getInstance();
			MsgSenderInfo info = MsgSenderMain.getMsgSenderInfo();
			WebInfo webInfo = MsgSenderMain.getWebInfo();

			if(m_serviceSMS != null && webInfo != null)
			{
				string userID = webInfo.getUserID();
				string pwd = webInfo.getPassword();
				// The send key also appends the recipient number, so it differs for each
				// recipient.
				string key0 = FormsAuthentication.HashPasswordForStoringInConfigFile(userID+pwd+telNo, "MD5");
				MsgLogInfo logInfo = new MsgLogInfo(msg, telNo);
				// The text sent is prefixed with the send time in brackets and a line break, in
				// the form "[yyyy/MM/dd HH:mm:ss]" followed by CRLF and the message.
				string snMsg = String.Format("[{0}]\r\n{1}", logInfo.getTime(), msg);

				string SEQ_NO = m_serviceSMS.SendSMS(userID, key0, info.getSenderTelNo(), telNo, snMsg);

				bool bSendSuccess = false;
				int nSendNO = 0;
				// SendSMS returns its result as a string. 0 and the listed negative codes count as
				// failures and any other integer as success. A non-numeric reply is a failure,
				// with nSendNO left at 0 by TryParse.
				if(int.TryParse(SEQ_NO, out nSendNO))
				{
					switch(nSendNO)
					{
						case -50:
						case -21:
						case -13:
						case -12:
						case -11:
						case -10:
						case -9:
						case -8:
						case -5:
						case -4:
						case -3:
						case -2:
						case -1:
						case 0:
							bSendSuccess = false;
							break;
						default:
							bSendSuccess = true;
							break;
					}
				}
				else
				{
					bSendSuccess = false;
				}

				if(!bSendSuccess)
				{
					logInfo.setResult("WERROR");
					string msgIfo = String.Format(MsgSenderMain.resourceManager.GetString("MSG_ERROR_TO_SEND"), msg, telNo);
					msgIfo = String.Format("{0}({1})", msgIfo, (RESULT_WEB_CODE)nSendNO);
					moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{msgIfo, MSGTYPE.Notification});
				}
				else
				{
					logInfo.setResult("WOK");
				}

				// Adding and then removing at once writes the record straight to the daily log
				// file and leaves the queue as it was.
				MsgLogStorer.addItem(logInfo);
				MsgLogStorer.removeItem(logInfo);
				

				// True only means a send was attempted; the outcome is the logged result, WOK or
				// WERROR.
				return true;
			}
			return false;
		}
	}
}
