using System;
using System.IO.Ports;
using System.Threading;
using NSCommon;
using NSSharedRun;

namespace NSMsgSenderRun
{
	/// <summary>
	/// 기기(CDMA 모뎀)로 문자전송을 담당하는 MsgSenderDeviceRun 클래스입니다.
	/// The modem is the serial port set in the .mml DEVICE element; messages wait in the
	/// MsgLogStorer queue (their text in the frame) and a thread sends them with the SMS text-mode
	/// AT commands (AT+CMGF=1, AT+CMGS="tel",CRM, text, Ctrl-Z); each result goes to the SMSLOG file.
	/// </summary>
	public class MsgSenderDeviceRun
	{
		private static SerialPort m_port = null;
		private static Thread m_thread = null;
		private static volatile bool m_bRun = false;

		public static void init()
		{
			stop();
		}

		public static bool canToSend()
		{
			return m_port != null;
		}

		public static void start()
		{
			ModuleServer moduleS = ModuleServer.getInstance();
			DeviceInfo info = MsgSenderMain.getDeviceInfo();
			if(info == null || !info.getUse() || m_port != null)
				return;

			try
			{
				Parity parity = info.getParity() < 0 ? Parity.None : (Parity)info.getParity();
				StopBits stopBits = info.getStopBits() == 2 ? StopBits.Two : StopBits.One;
				m_port = new SerialPort(info.getPort(), int.Parse(info.getBaudRate()), parity, info.getDataBits(), stopBits);
				m_port.Encoding = Common.getEUCKREncoding();
				m_port.Open();

				// Echo off first, so that only the modem's answers come back.
				string resp = command("ATE0\r", "OK", 3000);
				if(resp.IndexOf("OK") >= 0)
					resp = command("AT+CMGF=1\r", "OK", 3000);
				if(resp.IndexOf("OK") < 0)
					throw new Exception(string.Format("{0}: {1}", info.getPort(), resp.Trim()));

				m_bRun = true;
				m_thread = new Thread(new ThreadStart(threadDevice));
				m_thread.IsBackground = true;
				m_thread.Start();
			}
			catch(Exception e)
			{
				moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{String.Format("{0}({1})", e.Message, EXCEPTION_CODE.MsgSenderDeviceThread), MSGTYPE.Alert});
				stop();
			}
		}

		public static void stop()
		{
			m_bRun = false;
			if(m_thread != null)
			{
				m_thread.Join(5000);
				m_thread = null;
			}
			if(m_port != null)
			{
				try
				{
					m_port.Close();
				}
				catch(Exception e)
				{
					ModuleServer.getInstance().moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{String.Format("{0}({1})", e.Message, EXCEPTION_CODE.MsgSenderClose), MSGTYPE.Alert});
				}
				m_port = null;
			}
		}

		/// <summary>
		/// 지정한 번호에게 메시지를 기기로 보내도록 대기열에 넣는 method입니다.
		/// </summary>
		public static bool sendMessage(string telNo, string msg)
		{
			if(m_port == null)
				return false;

			MsgLogInfo logInfo = new MsgLogInfo(msg, telNo);
			logInfo.setFrame(String.Format("[{0}]\r\n{1}", logInfo.getTime(), msg));
			MsgLogStorer.addItem(logInfo);
			return true;
		}

		private static string command(string text, string expect, int timeout)
		{
			m_port.DiscardInBuffer();
			m_port.Write(text);
			string resp = "";
			DateTime end = DateTime.Now.AddMilliseconds(timeout);
			while(DateTime.Now < end && resp.IndexOf(expect) < 0 && resp.IndexOf("ERROR") < 0)
			{
				Thread.Sleep(20);
				if(m_port.BytesToRead > 0)
					resp += m_port.ReadExisting();
			}
			return resp;
		}

		private static void threadDevice()
		{
			ModuleServer moduleS = ModuleServer.getInstance();
			while(m_bRun)
			{
				// The web sender's entries (no frame) only pass through the queue; they are not ours.
				MsgLogInfo item = MsgLogStorer.getItem();
				if(item == null || item.getFrame() == null)
				{
					Thread.Sleep(100);
					continue;
				}

				string resp = "";
				try
				{
					resp = command(String.Format("AT+CMGS=\"{0}\",{1}\r", item.getTelNo(), MsgSenderMain.getDeviceInfo().getCRM()), ">", 5000);
					if(resp.IndexOf(">") >= 0)
						resp = command(item.getFrame() + "\x1A", "OK", 30000);
				}
				catch(Exception e)
				{
					resp = String.Format("{0}({1})", e.Message, EXCEPTION_CODE.MsgSenderDeviceThread);
				}

				if(resp.IndexOf("OK") >= 0 && resp.IndexOf("ERROR") < 0)
				{
					item.setResult("DOK");
				}
				else
				{
					item.setResult("DERROR");
					string msgIfo = String.Format(MsgSenderMain.resourceManager.GetString("MSG_ERROR_TO_SEND"), item.getMsg(), item.getTelNo());
					moduleS.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[]{String.Format("{0}({1})", msgIfo, resp.Trim()), MSGTYPE.Notification});
				}
				MsgLogStorer.removeItem(item);
			}
		}
	}
}
