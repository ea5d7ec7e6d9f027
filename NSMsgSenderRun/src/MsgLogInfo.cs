using System;

namespace NSMsgSenderRun
{
	/// <summary>
	/// 문자전송 기록정보를 나타내는 MsgLogInfo 클래스입니다.
	/// </summary>
	public class MsgLogInfo
	{
		private DateTime	m_genTime;
		private string		m_strFrame;
		private string		m_strMessage;
		private string		m_strTelNo;
		private string		m_strResult;

		/// <summary>
		/// The time is captured at construction and is never changed. The time shown in the
		/// message, the log line and the log file name all come from this single value.
		/// </summary>
		private MsgLogInfo()
		{
			DateTime dt = DateTime.Now;
			m_genTime = dt;
			m_strFrame = null;
			// This stays "NO SEND" until setResult is called, so an entry logged without a result
			// is marked that way.
			m_strResult = "NO SEND";
		}

		/// <summary>
		/// 받는 번호와 문자 메시지를 입력해서 MsgLogInfo 객체를 생성하는 constructor입니다.
		/// </summary>
		/// <param name="msg">문자 메시지(문자열)</param>
		/// <param name="tel">받는 사람의 전화번호(문자열)</param>
		public MsgLogInfo(string msg, string tel):this()
		{
			m_strMessage = msg;
			m_strTelNo = tel;
		}
	
		/// <summary>
		/// 전화번호를 돌려주는 method입니다.
		/// </summary>
		/// <returns>전화번호(문자열)</returns>
		public string getTelNo()
		{
			return m_strTelNo;
		}

		/// <summary>
		/// 메시지를 돌려주는 method입니다.
		/// </summary>
		/// <returns>메시지(문자열)</returns>
		public string getMsg()
		{
			return m_strMessage;
		}

		/// <summary>
		/// 전송 Frame를 돌려주는 method입니다.
		/// </summary>
		/// <returns>전송 Frame(문자열)</returns>
		public string getFrame()
		{
			return m_strFrame;
		}

		/// <summary>
		/// 전송 결과를 돌려주는 method입니다.
		/// </summary>
		/// <returns>전송 결과</returns>
		public string getResult()
		{
			return m_strResult;
		}

		/// <summary>
		/// 문자전송 시간(문자열)을 돌려주는 method입니다.
		/// </summary>
		/// <returns>문자전송 시간</returns>
		public string getTime()
		{
			// The hour uses 24-hour HH and the format uses the current culture. '/' is the
			// culture's date separator, so the output can differ by locale.
			string strTime = m_genTime.ToString("yyyy/MM/dd HH:mm:ss");
			return strTime;
		}

		/// <summary>
		/// 파일 이름을 생성하기위한 문자전송 시간(문자열)을 돌려주는 method입니다.
		/// </summary>
		/// <returns>파일 이름을 생성하기위한 문자전송 시간(문자열)</returns>
		public string getTimeForFileName()
		{
			// Entries are grouped into one log file per calendar day of creation, for example
			// 20240105.log.
			string strTime = m_genTime.ToString("yyyyMMdd");
			return strTime;
		}

		/// <summary>
		/// 전송 Frame를 설정하는 method입니다.
		/// </summary>
		/// <param name="frm">전송 Frame(문자열)</param>
		public void setFrame(string frm)
		{
			m_strFrame = frm;
		}

		/// <summary>
		/// 전송 결과를 설정하는 method입니다.
		/// </summary>
		/// <param name="result">전송 결과(문자열)</param>
		public void setResult(string result)
		{
			m_strResult = result;
		}

		/// <summary>
		/// 기록정보를 문자열로 돌려주는 method입니다.
		/// </summary>
		/// <returns>문자전송 기록정보 문자열</returns>
		public override string ToString()
		{
			// The line is tab-separated in the order time, number, message, result. A tab or
			// newline inside the message would break this column layout.
			string str = String.Format("{0}\t{1}\t{2}\t{3}", this.getTime(), m_strTelNo, m_strMessage, m_strResult);
			return str;
		}
	}
}
