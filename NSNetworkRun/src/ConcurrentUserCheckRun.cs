/*
 * Builds one fixed-size UDP frame holding a user ID, address and port, sends it to a configured
 * server and, for the verify call, reads a single reply. Each public send method first calls
 * initClient. initClient reads the project and network settings through the shared module
 * singletons, creates and binds a new socket and fills the endpoint fields. terminate closes that
 * socket and clears the fields. NetworkMain uses one instance per request and calls terminate
 * right after it.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace NSNetworkRun
{
    public class ConcurrentUserCheckRun
    {
        /// <summary>
        /// Every frame is exactly this many bytes: two leading bytes, then the text payload from
        /// index 2, then a checksum in the last byte (index 1023). VerifyConcurrentUser also
        /// requires a reply of this exact length.
        /// </summary>
        private const int TOTAL_FRAME_BYTES = 1024;
        private const int TOTAL_RETRY_CNT = 10;
        /// <summary>
        /// Evaluates to 1021, the room left between the two leading bytes and the trailing checksum
        /// byte.
        /// </summary>
        public const int DATA_FRAME_SIZE = (TOTAL_FRAME_BYTES - 3);

        /// <summary>
        /// Created and bound by initClient and released by terminate; the socket and both endpoints
        /// are only meaningful between those two calls.
        /// </summary>
        private System.Net.Sockets.Socket   _UdpClientSocket;
        private System.Net.EndPoint         _WelrozaXServerEP;
        private System.Net.EndPoint         _LocalClicentEP;
        private byte[] _SndBuffer = new byte[1]; 

        public ConcurrentUserCheckRun()
        {
        }

        /// <summary>
        /// Shuts down and closes the socket only when one exists, then drops the endpoints; a
        /// second call finds everything null and does nothing.
        /// </summary>
        public void terminate()
        {
            if (_UdpClientSocket != null)
            {
                if (_UdpClientSocket.IsBound)
                {
                    _UdpClientSocket.Shutdown(SocketShutdown.Both);
                }
                _UdpClientSocket.Close();
                _UdpClientSocket = null;
            }

            if(_WelrozaXServerEP != null)
            {
              _WelrozaXServerEP = null;
            }

            if (_LocalClicentEP != null)
            {
                _LocalClicentEP = null;
            }
        }

        /// <summary>
        /// Returns true only when a project is open, the port offset is not -1, both addresses
        /// parse and the socket is created and bound. A missing project or a socket error posts an
        /// alert through ModuleServer command 0. An offset of -1 or an unparsable address returns
        /// false with no message.
        /// </summary>
        private bool initClient()
        {
            NSSharedRun.ModuleProject moduleProject = NSSharedRun.ModuleProject.getInstance();
            NSSharedRun.ModuleServer moduleServer = NSSharedRun.ModuleServer.getInstance();
            string pathName = (string)(moduleProject.moduleCommand(0, null));
            string projectName = (string)(moduleProject.moduleCommand(1, null));
            object[] param;
            if (projectName == null || projectName == "" ||
                pathName == null || pathName == "")
            {
                param = new object[2];
                param[0] = NetworkMain.resourceManager.GetString("MSG_NO_OPEN_PROJECT");
                param[1] = NSSharedRun.MSGTYPE.Alert;
                moduleServer.moduleCommand(0, param);

                return false;
            }

            NSSharedRun.ModuleNetwork moduleNetwork = NSSharedRun.ModuleNetwork.getInstance();
            // Codes 2, 0 and 1 line up with the down IP address, server IP address and FEP port
            // offset that NetworkMain.moduleCommand returns for the same codes.
            string strLocal = (string)(moduleNetwork.moduleCommand(2, null));
            string strRemote = (string)(moduleNetwork.moduleCommand(0, null));
            int nportOffset = (int)(moduleNetwork.moduleCommand(1, null));
            IPAddress ipLocal = null, ipRemote = null;
            string strErrorMsg = "";

            if ((nportOffset != -1) &&
                    (System.Net.IPAddress.TryParse(strRemote, out ipRemote) &&
                      System.Net.IPAddress.TryParse(strLocal, out ipLocal)))
            {
                try
                {
                    _UdpClientSocket = new System.Net.Sockets.Socket(AddressFamily.InterNetwork,
                                SocketType.Dgram, ProtocolType.Udp);
                    // A receive that gets nothing within 1000 ms throws a SocketException, which
                    // VerifyConcurrentUser catches and turns into false.
                    _UdpClientSocket.ReceiveTimeout = 1000;
                    _WelrozaXServerEP = new System.Net.IPEndPoint(ipRemote, NSCommon.Communication.FEP_PORT_BASE + nportOffset);
                    // Port 0 lets the system pick a free local port, so only the local interface
                    // address is fixed.
                    _LocalClicentEP = new System.Net.IPEndPoint(ipLocal, 0);
                    _UdpClientSocket.Bind(_LocalClicentEP);
                }
                catch (System.Net.Sockets.SocketException e)
                {
                    strErrorMsg = String.Format("{0}({1})", e.Message, NSSharedRun.EXCEPTION_CODE.InitNetwork);
                    param = new object[2];
                    param[0] = strErrorMsg;
                    param[1] = NSSharedRun.MSGTYPE.Alert;
                    moduleServer.moduleCommand(0, param);
                    if(_UdpClientSocket.IsBound)
                    {
                       _UdpClientSocket.Shutdown(SocketShutdown.Both); 
                    }
                    _UdpClientSocket.Close();
                
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the leave frame without waiting for a reply. A missing ID or address, a failed
        /// initClient or any exception while sending ends the call silently.
        /// </summary>
        public void ByeClient(string strID, string strAddr, int nPort)
        {
            System.Text.Encoding encodingUTF8 = NSCommon.Common.getEUCKREncoding();
            if ((strID != null) && (strID.Length > 0) &&
                (strAddr != null) && (strAddr.Length > 0) &&
                (initClient()))
            { 
                try
                {
                    byte[] byteValues = new byte[TOTAL_FRAME_BYTES];
                    // The first byte is 0x07 here and 0x03 in VerifyConcurrentUser; it is the only
                    // part of the frame layout that differs between the two requests.
                    byteValues[0] = 0x07;
                    byteValues[1] = 0x8; // Server ID 

                    // The payload is ID, address and port joined by commas, e.g. "u1,pc1,502", 10
                    // characters at indices 2 to 11; every other payload byte stays zero.
                    string strValue = String.Format("{0},{1},{2}", strID, strAddr, nPort);
                    byte[] idValues = encodingUTF8.GetBytes(strValue);
                    // A payload longer than the 1022 bytes after index 2 makes Array.Copy throw,
                    // so nothing is sent.
                    System.Array.Copy(idValues, 0, byteValues, 2, idValues.Length);

                    // The checksum is the sum of bytes 0 to 1022 kept to its low 8 bits: for
                    // example, bytes 200 and 100 add to 300, which wraps to 44.
                    byte sum = 0;
                    for (int i = 0; i < (TOTAL_FRAME_BYTES - 1); i++)
                    {
                        sum += byteValues[i];
                    }
                    byteValues[TOTAL_FRAME_BYTES - 1] = sum;
                    _UdpClientSocket.SendTo(byteValues, _WelrozaXServerEP);
                }   
                catch (System.Exception) { } 
            }
        }

        /// <summary>
        /// Returns true only when the frame is sent and the single reply read within the timeout is
        /// 1024 bytes long, starts with 0x03 and comes from the server's IP address. Any failure,
        /// including a timeout, yields false.
        /// </summary>
        public bool VerifyConcurrentUser(string strID, string strAddr, int nPort)
        {
            bool retVal = false;
            System.Text.Encoding encodingUTF8 = NSCommon.Common.getEUCKREncoding();
            if ((strID != null) && (strID.Length > 0) &&
                (strAddr != null) && (strAddr.Length > 0) &&
                (initClient()))
            {
                try
                {
                    byte[] byteValues = new byte[TOTAL_FRAME_BYTES];
                    byteValues[0] = 0x03;
                    byteValues[1] = 0x8; // Server ID 

                    string strValue = String.Format("{0},{1},{2}", strID, strAddr, nPort);
                    byte[] idValues = encodingUTF8.GetBytes(strValue);
                    System.Array.Copy(idValues, 0, byteValues, 2, idValues.Length);

                    byte sum = 0;
                    int i;
                    for (i = 0; i < (TOTAL_FRAME_BYTES - 1); i++)
                    {
                        sum = (byte)(sum + byteValues[i]);
                    }
                    byteValues[TOTAL_FRAME_BYTES - 1] = sum;
                    _UdpClientSocket.SendTo(byteValues, _WelrozaXServerEP);

                    byte[] recvBuf = new byte[TOTAL_FRAME_BYTES];
                    // Only a reply from the server's address is accepted.
                    EndPoint replyEP = new IPEndPoint(IPAddress.Any, 0);
                    int nRecieve = _UdpClientSocket.ReceiveFrom(recvBuf, ref replyEP);
                    // Only the sender's address is compared, not its port.
                    if ((nRecieve == TOTAL_FRAME_BYTES) && (recvBuf[0] == 0x03) && ((IPEndPoint)replyEP).Address.Equals(((IPEndPoint)_WelrozaXServerEP).Address))
                    {
                        retVal = true;
                    }

                }
                catch (System.Exception) { retVal = false; }
            }
            return retVal;
        } 
    }
}
