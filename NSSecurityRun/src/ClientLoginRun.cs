/*
 * Performs a one-shot login check against a server over UDP. login first calls initClient, which
 * reads the project and network settings, creates a datagram socket bound to the local address and
 * works out the server endpoint. It then sends one fixed-size frame holding the credentials and a
 * checksum, and waits for a single reply. The socket and endpoints stay in fields after login
 * returns, so the caller must call terminate afterwards to close them. Each login call creates a
 * new socket through initClient.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using NSCommon;
using NSSharedRun;

namespace NSSecurityRun
{
    public class ClientLoginRun
    {
        /// <summary>
        /// Every frame sent and accepted is exactly this many bytes; a reply of any other length is
        /// treated as a failure.
        /// </summary>
        private const int TOTAL_FRAME_BYTES = 1024;
        private const int TOTAL_RETRY_CNT = 10;
        /// <summary>
        /// Room left for data once the two leading header bytes and the trailing checksum byte are
        /// taken out: 1024 - 3 = 1021.
        /// </summary>
        public const int DATA_FRAME_SIZE = TOTAL_FRAME_BYTES - 3;

        private Socket _UdpClientSocket;
        private EndPoint _WelrozaXServerEP;
        private EndPoint _LocalClicentEP;

        private byte[] _SndBuffer = new byte[1];
        
        public ClientLoginRun()
        {
        }

        // 종료 함수
        public void terminate()
        {
            if (_UdpClientSocket != null)
            {
                // Shutdown is only attempted on a bound socket; Close runs either way.
                if(_UdpClientSocket.IsBound)
                {
                    _UdpClientSocket.Shutdown(SocketShutdown.Both);
                }
                _UdpClientSocket.Close();
                // Clearing the field makes a second terminate call do nothing.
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

        /// <summary>
        /// initializes a client program.
        /// </summary>
        private bool initClient()
        {
            ModuleProject moduleProject = ModuleProject.getInstance();
            ModuleServer moduleServer = ModuleServer.getInstance();
            
            string projDir = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string projName = (string)moduleProject.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);

            // Without an open project there is nothing to log into, so a warning is logged and no
            // socket is created.
            if (projName == null || projName == "" || projDir == null || projDir == "")
            {
                object[] param = new object[] { SecurityMain.resourceManager.GetString("MSG_NO_OPEN_PROJECT"), (int)MSGTYPE.Warming };
                moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                return false;
            }

            IPAddress objIpLocalClientNode;
            IPAddress objIpWelrozaXServer;

            ModuleNetwork moduleNetwork = ModuleNetwork.getInstance();

            string strLocalHostIP = (string)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetDownIPAddress, null);
            string strWelrozaXServerIP = (string)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetIPAddress, null);
            int nNodeID = (int)moduleNetwork.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);

            objIpLocalClientNode = null;
            objIpWelrozaXServer = null;
            string strErrMsg = "";
            // An offset of -1 means no port is configured; it, or any unparsable address, skips
            // socket creation and returns false without logging.
            if (nNodeID != -1
                && IPAddress.TryParse(strWelrozaXServerIP, out objIpWelrozaXServer)
                && IPAddress.TryParse(strLocalHostIP, out objIpLocalClientNode))
            {
                try
                {
                    _UdpClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

                    // Receive waits at most 1000 ms, after which ReceiveFrom in login throws and
                    // login returns false.
                    _UdpClientSocket.ReceiveTimeout = 1000;
                    // The server port is the base port plus the node offset, e.g. an offset of 3
                    // gives FEP_PORT_BASE + 3.
                    _WelrozaXServerEP = new System.Net.IPEndPoint(objIpWelrozaXServer, Communication.FEP_PORT_BASE + nNodeID);
                    // Port 0 lets the operating system pick a free local port on the configured
                    // address.
                    _LocalClicentEP = new IPEndPoint(objIpLocalClientNode, 0);

                    _UdpClientSocket.Bind(_LocalClicentEP);

                    return true;
                }
                catch (SocketException objExp)
                {
                    strErrMsg = string.Format("{0}({1})", objExp.Message, EXCEPTION_CODE.InitSecurity);
                    object[] param = new object[] { strErrMsg, (int)MSGTYPE.Warming };
                    moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);

                    if (_UdpClientSocket.IsBound == true)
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
        /// performs a server login task 
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="userPwd"></param>
        public bool login(string userID, string userPwd)
        {        
            bool bRtn = false;
            System.Text.Encoding encoding = Common.getEUCKREncoding();
            if (userID != null && userID.Length > 0
             && userPwd != null && userPwd.Length > 0
             && initClient() == true)
            {
                try
                {
                    byte[] sndBuffer = new byte[TOTAL_FRAME_BYTES];

                    // Byte 0 carries the retry count, byte 1 stays zero and the credential text
                    // starts at byte 2.
                    sndBuffer[0] = TOTAL_RETRY_CNT;

                    string idPwdStr = string.Format("{0}={1}", userID, userPwd);

                    byte[] idPwdBuf = encoding.GetBytes(idPwdStr);

                    // A credential text longer than 1022 bytes makes Array.Copy throw, which the
                    // catch turns into false.
                    Array.Copy(idPwdBuf, 0, sndBuffer, 2, idPwdBuf.Length);

                    // 체크섬
                    byte checksum = 0;
                    int i;
                    // The checksum is the sum of every byte before the last, wrapping modulo 256;
                    // e.g. a frame holding only 10 and "A=B" (65, 61, 66) sums to 202.
                    for (i = 0; i < TOTAL_FRAME_BYTES - 1; i++)
                    {
                        checksum += sndBuffer[i];
                    }
                    // 저장
                    sndBuffer[TOTAL_FRAME_BYTES - 1] = checksum;

                    _UdpClientSocket.SendTo(sndBuffer, _WelrozaXServerEP);

                    byte[] recvBuffer = new byte[TOTAL_FRAME_BYTES];
                    EndPoint replyEP = new IPEndPoint(IPAddress.Any, 0);
                    // Only one datagram is read; nothing is resent if it times out.
                    int nRcvBufferLen = _UdpClientSocket.ReceiveFrom(recvBuffer, ref replyEP);

                    // Only the sender's IP address is compared, not its port.
                    bool bFromServer = ((IPEndPoint)replyEP).Address.Equals(((IPEndPoint)_WelrozaXServerEP).Address);

                    if (bFromServer && nRcvBufferLen == TOTAL_FRAME_BYTES && recvBuffer[0] == (byte)WelrozaXProtocol.CMD_LOGIN_SUCCESS)
                    {
                        bRtn = true;
                    }
                }
                catch (System.Exception )
                {
                    // Socket errors, timeouts and encoding or copy errors all end as a plain false
                    // with nothing logged.
                    bRtn = false;
                }
            }
            return bRtn;
        }

    }
}
