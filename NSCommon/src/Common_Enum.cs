using System;

namespace NSCommon
{
    //----------------------------EnumTypes-for-TCP-Communication---------------------------------------
    public enum IMFEPCOMMAND 
    {
        WRITE = 0,	/* tag write    */
        BLOCK_REG,	/* tag block register */
        BLOCK_READ,	/* block read	*/
        PING,       /* client keep alive */
        /// <summary>
        /// Value 4 is skipped; members after ACK count on from 5, so NAK is 6 and READ_FEP_TAG_LIST
        /// is 12.
        /// </summary>
        ACK = 5,	/* OK			*/
        NAK,		/* failed		*/
        BYE,		/* disconnect	*/
        SEQ_BLOCK_READ,
        TAG_LIST,
        LOGIN,
        SENDING_FEP_TAG_LIST,	/* tag list of WelrozaX: start */
        READ_FEP_TAG_LIST	/* tag list of WelrozaX: one page */
    }

    /// <summary>
    /// Stored as int in DeviceInfo, where -1 means no code set.
    /// </summary>
    public enum CRMCode
    {
        SKT = 129,
        LGT = 127
    }

    /// <summary>
    /// Bits combine; All = 255 sets all eight bits of the one-byte FLAG field.
    /// </summary>
    [Flags]
    public enum IMFEPFLAG
    {
        None = 0,
        Active = 1,
        Clear = 2,
        Busy = 4,
        Client = 8,
        Reserved1 = 16,
        Reserved2 = 32,
        Reserved3 = 64,
        Reserved4 = 128,
        All = 255
    }

    /// <summary>
    /// Byte offsets in a frame: command at 0, flag at 1, data from 2, checksum at 1023, so data
    /// spans bytes 2 to 1022 (1021 bytes).
    /// </summary>
    public enum IMFEPFRAME_OFFSET 
    {
        CMD     = 0,				/* 1 byte command > 255 < 512 */
        FLAG    = 1,                /* 1 byte flag */
        DATA    = 2,				/* data */
        CHKSUM	= 1023				/* 1 byte checksum, 더하기,빼기 사용*/
    }
    //------------------------------------------------------------------------------------------------
}
