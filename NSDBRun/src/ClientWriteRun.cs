/*
 * Sends one caller-built 1024-byte frame to the primary station over UDP and returns the station's
 * 1024-byte reply, with one exchange and no retries. writeTags first runs initClient, which needs
 * an open project, reads the addresses and port offset from the network module, and binds a fresh
 * socket. It then stamps the checksum, sends, and waits once for the answer. The socket and
 * endpoint fields are shared by initClient, writeTags and terminate, so the expected order is
 * writeTags, then terminate.
 */
using System;
using System.Net.Sockets;
using System.Net;
using NSCommon;
using NSSharedRun;

namespace NSDBRun
{
    /// <summary>
    /// One-shot UDP writer. Each writeTags call opens its own socket to the primary station, and
    /// the caller must call terminate afterwards to close it.
    /// </summary>
    public class ClientWriteRun
    {
        #region CONS, MEM
        /// <summary>
        /// Both the sent frame and the reply must be exactly this long; writeTags returns null for
        /// any other length in either direction.
        /// </summary>
        private const int TOTAL_FRAME_BYTES = 1024;
        private const int TOTAL_RETRY_CNT = 10;
        public const int DATA_FRAME_SIZE = 1021;

        private byte[] _SndBuffer = new byte[1];        // 송신용 버퍼
        private Socket _UdpClientSocket;
        private EndPoint _WelrozaXServerEP;               //서버 End Point
        private EndPoint _LocalClicentEP;               //LocalClient End Point
        #endregion

        #region PUBLIC FUNCTION
        public ClientWriteRun()
        {
        }

        // 리모트 스토리지와 연결을 종료합니다.
        public void terminate()
        {
            // Each step checks for null, so terminate can run when writeTags failed before any
            // socket was made, or run twice.
            if (_UdpClientSocket != null)
            {
                // Shutdown is only tried on a bound socket; Close releases the socket either way.
                if (_UdpClientSocket.IsBound)
                {
                    _UdpClientSocket.Shutdown(SocketShutdown.Both);
                }
                _UdpClientSocket.Close();
                _UdpClientSocket = null;
            }

            if (_WelrozaXServerEP != null)
            {
                _WelrozaXServerEP = null;
            }

            if (_LocalClicentEP != null)
            {
                _LocalClicentEP = null;
            }
        }
        #endregion

        #region PRIVATE FUNCTION
        // 서버 End Point 설정
        private bool initClient()
        {
            ModuleProject modPrj = ModuleProject.getInstance();
            ModuleServer modLog = ModuleServer.getInstance();

            string prjdir = (string)modPrj.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string prjname = (string)modPrj.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            // With no open project nothing is sent: an alert is logged and writeTags returns null.
            if (prjname == null || prjname == "" || prjdir == null || prjdir == "")
            {
                object[] param = { DBMain.resourceManager.GetString("MSG_NO_OPEN_PROJECT"), (int)MSGTYPE.Alert };
                modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);

                return false;
            }

            ModuleNetwork modNet = ModuleNetwork.getInstance();

            string recvIP = (string)modNet.moduleCommand((int)PARAM_CODE_NETWORK.GetDownIPAddress, null);
            string primaryIP = (string)modNet.moduleCommand((int)PARAM_CODE_NETWORK.GetIPAddress, null);
            // An offset of -1 means no primary station is set; that case, or an address that fails
            // to parse, returns false with nothing logged.
            int primaryClientId = (int)modNet.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);

            IPAddress ipRecv = null;
            IPAddress ipPrimary = null;

            string strError = "";
            if (primaryClientId != -1 && IPAddress.TryParse(primaryIP, out ipPrimary) && IPAddress.TryParse(recvIP, out ipRecv))
            {
                try
                {
                    _UdpClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    // A reply not received within 1 s throws, and writeTags returns null.
                    _UdpClientSocket.ReceiveTimeout = 1000;

                    // The station's port is FEP_PORT_BASE plus the offset, so offset 2 targets the
                    // base port plus 2.
                    _WelrozaXServerEP = new IPEndPoint(ipPrimary, Communication.FEP_PORT_BASE + primaryClientId);
                    // Port 0 lets the system pick a free local port, while the receive address
                    // fixes which local interface the reply arrives on.
                    _LocalClicentEP = new IPEndPoint(ipRecv, 0);
                    _UdpClientSocket.Bind(_LocalClicentEP);

                    return true;
                }
                catch (SocketException e1)
                {
                    // The log text is the socket error message followed by the client-thread
                    // exception code in parentheses.
                    strError = string.Format("{0}({1})", e1.Message, (int)EXCEPTION_CODE.FepClientThread);
                    object[] param = { strError, (int)MSGTYPE.Alert };
                    modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);

                    if (_UdpClientSocket.IsBound)
                    {
                        _UdpClientSocket.Shutdown(SocketShutdown.Both);
                    }

                    _UdpClientSocket.Close();

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// The frame must be exactly 1024 bytes. Byte 1023 of the caller's array is overwritten
        /// with the checksum before sending. Returns the raw reply; its checksum is not checked
        /// here. Returns null on a bad size, a timeout or any error.
        /// </summary>
        public byte[] writeTags(byte[] sndFrame)
        {
            System.Text.Encoding ksc = Common.getEUCKREncoding();
            if (initClient())
            {
                try
                {
                    if (sndFrame != null && sndFrame.Length == TOTAL_FRAME_BYTES)
                    {
                        byte chkSum = 0;
                        // An 8-bit sum over bytes 0 to 1022 that wraps on overflow; for example,
                        // bytes 255 and 3 give 2.
                        for (int i = 0; i < 1023; i++)
                        {
                            chkSum += sndFrame[i];
                        }

                        sndFrame[1023] = chkSum;

                        _UdpClientSocket.SendTo(sndFrame, _WelrozaXServerEP);

                        byte[] recvBytes = new byte[TOTAL_FRAME_BYTES];

                        // ReceiveFrom fills this with the reply's sender, which is then compared
                        // against the station.
                        EndPoint replyEP = new IPEndPoint(IPAddress.Any, 0);
                        int nRead = _UdpClientSocket.ReceiveFrom(recvBytes, ref replyEP);

                        // Only the sender's address is compared, not its port. A short reply or a
                        // datagram from another host ends the call with null instead of waiting
                        // for a further datagram.
                        if (nRead != TOTAL_FRAME_BYTES || !((IPEndPoint)replyEP).Address.Equals(((IPEndPoint)_WelrozaXServerEP).Address))
                        {
                            return null;
                        }

                        return recvBytes;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (System.Exception e1)
                {
                    // A receive timeout lands here as a SocketException; the socket stays open
                    // until terminate closes it.
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
