namespace NSMsgSenderRun
{
	/// <summary>
	/// Result codes of the SMS web service (GetRemainCount, SendSMS) that MsgSenderWebRun treats as
	/// failures; used to name the code in the log. Codes without a known meaning keep their number.
	/// </summary>
	public enum RESULT_WEB_CODE
	{
		ERROR_50 = -50,
		ERROR_21 = -21,
		ERROR_13 = -13,
		ERROR_12 = -12,
		ERROR_11 = -11,
		ERROR_10 = -10,
		ERROR_9 = -9,
		ERROR_8 = -8,
		EMPTY_MESSAGE = -5,
		INVALID_TELNO = -4,
		NO_REMAIN_COUNT = -3,
		INVALID_KEY = -2,
		INVALID_ID = -1,
		NONE = 0
	}
}
