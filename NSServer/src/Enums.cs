/*
 * Shared server constants: product type codes, download command codes, byte offsets in a download
 * frame and a packed date-time record.
 */
using System.Windows.Forms;
using NSSharedRun;



namespace NSServer
{
	public enum WelrozaTypeCode
	{
		CM01_DEMO		= 0,
		CM01_0075_DS,
		CM01_0150_DS,
		CM01_0500_DS,
		CM01_1500_DS,
		CM01_FULL_DS,
		CM01_0075_RS,
		CM01_0150_RS,
		CM01_0500_RS,
		CM01_1500_RS,
		CM01_FULL_RS,
		CM01_0002_WS,
		CM01_0005_WS,
		CM01_0010_WS,
		CM01_FULL_WS,
		CM01_FULL_CL,
		CM01_EDUC_WS,
		CM01_TOUCH_01 = 50,
		CM01_TOUCH_02 = 51,

		/// <summary>
		/// Shares the value 0 with CM01_DEMO, so the two compare equal.
		/// </summary>
		CM01_NOOPTION = 0,
		CM01_OPTION1 = 100,
		CM01_OPTION2 = 200,
		CM01_OPTION3 = 300,
		CM01_OPTION4 = 400,
	};

	public enum IMDOWNCOMMAND
	{
		PING		= 0,
		LOGIN,
		FILES,
		FILE,
		ERROR,
		ALMFILES,
		ALMFILE,
	};

	/// <summary>
	/// Header takes bytes 0-1, the command is byte 2 and data starts at 3; the checksum is the
	/// final byte of a 1024-byte frame.
	/// </summary>
	public enum IMDOWNFRAME_OFFSET
	{
		HEADER		= 0,
		CMD			= HEADER + 2,
		DATA		= CMD + 1,
		CHKSUM		= 1023,
	};

	/// <summary>
	/// Pack = 1 keeps the six fields in order with no padding, six bytes in total.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	public struct FILE_DATE_TIME
	{
		public byte			Year;
		public byte			Month;
		public byte			Day;
		public byte			Hour;
		public byte			Minute;
		public byte			Second;
	};
}
