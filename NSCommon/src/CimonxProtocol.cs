namespace NSCommon
{
    /// <summary>
    /// Byte codes of the FEP frames that the run modules exchange with the SCADA runtime over UDP
    /// (1024 bytes: [0] command, [1] flag, data from [2], [1023] checksum). The values are those
    /// of the server half of the same protocol (IMFEPCOMMAND, IMFEPFLAG, IMFEPFRAME_OFFSET);
    /// a reply echoes the command of its request.
    /// </summary>
    public static class CIMONXPROTOCOL
    {
        public const byte DATAFILL_REQ_ACK = (byte)IMFEPCOMMAND.PING;                  // handshake
        public const byte DATAFILL_REQ = (byte)IMFEPCOMMAND.BLOCK_REG;                 // tag registration
        public const byte DATAFILL_ENTIRETY_CHECK_REQ = (byte)IMFEPCOMMAND.BLOCK_READ; // changed values
        public const byte DATAFILL_CHECK_ENTIRETY_RES = (byte)IMFEPCOMMAND.BLOCK_READ;
        public const byte REREQ_ENTIRETY_CHECK_REQ = (byte)IMFEPCOMMAND.NAK;           // resend the last reply

        public const byte REQ_ENTIRETY = (byte)IMFEPFLAG.Clear;                        // first frame: a new tag list
        public const byte REQ_DELTA = (byte)IMFEPFLAG.None;                            // follow-on frame: append

        public const int HEADER_SIZE = (int)IMFEPFRAME_OFFSET.DATA;
        public const int DATAFILL_REQ_DATA_INDEX = (int)IMFEPFRAME_OFFSET.DATA;

        public const byte DELIMETER_ITEM = 0x01;
        public const byte DELIMETER_END = 0x00;
        public const byte NO_ERROR = 0x00;
    }

    /// <summary>
    /// Answers of the SCADA runtime to a LOGIN frame ([0] = IMFEPCOMMAND.LOGIN, "ID=password"):
    /// an accepted login echoes the command, a refused one answers NAK.
    /// </summary>
    public static class WelrozaXProtocol
    {
        public const byte CMD_LOGIN_SUCCESS = (byte)IMFEPCOMMAND.LOGIN;
    }
}
