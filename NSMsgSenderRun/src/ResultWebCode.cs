namespace NSMsgSenderRun
{
	/// <summary>
	/// Result code of the SMS web service (GetRemainCount, SendSMS) that MsgSenderWebRun treats as
	/// a failure; the log shows its number.
	/// </summary>
	public enum RESULT_WEB_CODE
	{
	}
}
