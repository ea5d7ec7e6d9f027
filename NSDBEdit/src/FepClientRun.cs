/*
 * Fetches a list of tag names from a FEP server over UDP on a background thread and collects them
 * into a sorted, duplicate-free list. The constructor builds the socket from project and network
 * settings, then starts threadComm, which sends one 1024-byte frame per second and waits for the
 * reply. makeSendFrame and recvFrames share _eSendingStep as a two-step state machine: a
 * SENDING_FEP_TAG_LIST handshake, then repeated READ_FEP_TAG_LIST pages until the server's total
 * count is reached. Completion or too many failures calls terminate, which signals CompleteEvent
 * so a waiting caller can read GetTagLists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections;

using NSCommon;
using NSSharedEdit;

namespace NSDBEdit
{
    public class FepClientRun
    {
        /* variables */
        private const int TOTAL_FRAME_BYTES = 1024;
        /// <summary>
        /// Failures counted in _nRetryCnt are allowed up to this number; the sixth consecutive
        /// failure ends the session.
        /// </summary>
        private const int TOTAL_RETRY_CNT = (int)(5);
        /// <summary>
        /// The three bytes left out are the command byte, the unused byte 1 and the trailing
        /// checksum byte.
        /// </summary>
        public const int DATA_FRAME_SIZE = (TOTAL_FRAME_BYTES - 3);  //원래정석은 1024, 패킷 크기를 기존과 맞춰준다.(1021 0 , 1k 1)
        /* attribute */
        Socket _UdpClientSocket;
        EndPoint _WelrozaXServerEP, _LocalClicentEP;
        Thread _CommThread = null;
        // for thread safety
        private ManualResetEvent _completeEvent = new ManualResetEvent(false);

        Boolean _isRun;
        byte[] _SndBuffer = new byte[1];

        /// <summary>
        /// Which request makeSendFrame builds next; only recvFrames advances it, after the
        /// handshake reply arrives.
        /// </summary>
        IMFEPCOMMAND _eSendingStep;
        int _nRetryCnt;
        /// <summary>
        /// Offset of the next page to request; each reply overwrites it with the server's value
        /// before the received count is added.
        /// </summary>
        uint _nTagListStartIndex;
        uint _nTagListTotalCount;
        SortedList _tagLists;
        /// <summary>
        /// Keys are tag names and values are always null, so the keys alone carry the result.
        /// </summary>
        public SortedList GetTagLists { get { return _tagLists; } }
        /// <summary>
        /// Set by terminate, on both success and failure, so a waiter cannot tell the two apart
        /// from the event alone.
        /// </summary>
        public EventWaitHandle CompleteEvent { get { return _completeEvent; } }
        /* operation */
        public FepClientRun()
        {
            // If setup fails no thread is started, and terminate still sets the event so nothing
            // waits forever.
            if (true == initClient())
            {
                ThreadStart fpFromBuffer = new ThreadStart(threadComm);
                _CommThread = new Thread(fpFromBuffer);
                _CommThread.CurrentCulture = DBMain.moduleLang;
                _CommThread.CurrentUICulture = DBMain.moduleLang;
                _CommThread.Start();
            }
            else
            {
                this.terminate();
            }
        }
        public void terminate()
        {
            // The event is set first so waiters are released before the thread and socket are torn
            // down.
            _completeEvent.Set();
            if (_CommThread != null)
            {
                _CommThread.Abort();
                _CommThread = null;
            }
            if (_UdpClientSocket != null)
            {
                if (true == _UdpClientSocket.IsBound)
                {
                    _UdpClientSocket.Shutdown(SocketShutdown.Both);
                }
                _UdpClientSocket.Close();
                _UdpClientSocket = null;
            }
            if (_LocalClicentEP != null) _LocalClicentEP = null;
            if (_WelrozaXServerEP != null) _WelrozaXServerEP = null;
        }
        // private operations
        bool initClient()
        {
            ModuleProject module = ModuleProject.getInstance();
            string rootProjectPath = (string)module.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string projectName = (string)module.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
            // Without a project path and name, no socket is opened and the constructor goes
            // straight to terminate.
            if ((null == projectName) || ("" == projectName) || (null == rootProjectPath) || ("" == rootProjectPath) )
            {
                return false;
            }

            ModuleNetwork network = ModuleNetwork.getInstance();
            string strLocalHostIP = (string)network.moduleCommand((int)PARAM_CODE_NETWORK.GetDownIPAddress, null);
            string strWelrozaXServerIP = (string)network.moduleCommand((int)PARAM_CODE_NETWORK.GetIPAddress, null);
            int fepID = (int)network.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);

            IPAddress ipLocal = null, ipServer = null;
            string excMsg = "";
            // A fepID of -1 or an unparsable address leaves the socket unopened and reports
            // failure.
            if ((-1 != fepID) && IPAddress.TryParse(strWelrozaXServerIP, out ipServer) && IPAddress.TryParse(strLocalHostIP, out ipLocal))
            {
                try
                {
                    _UdpClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    // A ReceiveFrom with no reply within 3 seconds throws, which threadComm counts
                    // as a failed attempt.
                    _UdpClientSocket.ReceiveTimeout = 3000;
                    // Each FEP gets its own server port, offset from the common base by fepID.
                    _WelrozaXServerEP = new IPEndPoint(ipServer, (int)Communication.FEP_PORT_BASE + fepID);
                    // Port 0 lets the OS pick the local port; the socket binds to the address from
                    // GetDownIPAddress.
                    _LocalClicentEP = new IPEndPoint(ipLocal, 0);
                    _UdpClientSocket.Bind(_LocalClicentEP);

                    _SndBuffer = new byte[TOTAL_FRAME_BYTES];
                    _nRetryCnt = 0;
                    _eSendingStep = IMFEPCOMMAND.SENDING_FEP_TAG_LIST;
                    _nTagListStartIndex = 0;
                    _nTagListTotalCount = 0;
                    _tagLists = new SortedList();

                }
                catch (SocketException err)
                {
                    if (true == _UdpClientSocket.IsBound)
                    {
                        _UdpClientSocket.Shutdown(SocketShutdown.Both);
                    }
                    _UdpClientSocket.Close();
                    excMsg = string.Format("{0}({1})", err.Message, EXCEPTION_CODE.FepClientThread);
                    System.Windows.Forms.MessageBox.Show(excMsg);
                    return false;
                }

            }
            else
            {
                return false;
            }
            return true;
        }
        void threadComm()
        {
            _isRun = true;
            while (true == _isRun)
            {
                try
                {
                    // Counter values 0 to 5 still send; at 6 the user is told the server is
                    // unreachable and the session is torn down.
                    if (_nRetryCnt > TOTAL_RETRY_CNT)
                    {
                        string strMesg = string.Format(DBMain.resourceManager.GetString("MSG_CANNOT_COMM_CIMONX"), Common.getProgramName());
                        System.Windows.Forms.MessageBox.Show(strMesg);
                        this.terminate();
                        continue;
                    }
                    if (makeSendFrame())
                    {
                        byte checkSum = 0;
                        // The checksum is the byte sum of the first 1023 bytes, wrapping modulo
                        // 256, stored in the last byte.
                        for (int i = 0; i < (TOTAL_FRAME_BYTES - 1); i++)
                        {
                            checkSum += _SndBuffer[i];
                        }
                        _SndBuffer[(TOTAL_FRAME_BYTES - 1)] = checkSum;
                        _UdpClientSocket.SendTo(_SndBuffer, _WelrozaXServerEP);

                        byte[] recvData = new byte[TOTAL_FRAME_BYTES];
                        EndPoint replyEP = new IPEndPoint(IPAddress.Any, 0);
                        // Only one reply is read per request; a timeout or socket error falls to
                        // the generic catch and raises the retry count.
                        int recvLen = _UdpClientSocket.ReceiveFrom(recvData, ref replyEP);
                        int nReturn = -1;
                        //체크섬 계산
                        if (TOTAL_FRAME_BYTES == recvLen && ((IPEndPoint)replyEP).Address.Equals(((IPEndPoint)_WelrozaXServerEP).Address))
                        {
                            checkSum = 0;
                            for (int i = 0; i < (TOTAL_FRAME_BYTES - 1); i++)
                            {
                                checkSum += recvData[i];
                            }
                            if (checkSum == recvData[(TOTAL_FRAME_BYTES - 1)])
                            {
                                nReturn = recvFrames(recvData);
                            }
                        }
                        //리시브 데이터 처리
                        if (1 == nReturn)
                        {
                            _nRetryCnt = 0;
                        }
                        else
                        {
                            _nRetryCnt++;
                        }

                    }
                }
                catch (ThreadAbortException)
                {
                    // Raised when terminate aborts this thread, including when terminate is called
                    // from this thread itself on completion.
                    _isRun = false;
                }
                catch (Exception)
                {
                    _nRetryCnt++;
                }
                // The one-second pause runs after every round, successful or not, pacing both the
                // pages and the retries.
                Thread.Sleep(1000);
            }
        }
        Boolean makeSendFrame()
        {
            // The buffer is cleared each time so bytes from an earlier frame never leak into
            // unused positions.
            Array.Clear(_SndBuffer, 0, TOTAL_FRAME_BYTES);

            switch (_eSendingStep)
            {
                case IMFEPCOMMAND.SENDING_FEP_TAG_LIST:
                    _SndBuffer[0] = (byte)IMFEPCOMMAND.SENDING_FEP_TAG_LIST;
                    break;
                case IMFEPCOMMAND.READ_FEP_TAG_LIST:
                    _SndBuffer[0] = (byte)IMFEPCOMMAND.READ_FEP_TAG_LIST;
                    // The start index goes little-endian into bytes 2 to 5; for example 300 is
                    // written as 2C 01 00 00.
                    int indexByte = 2;
                    _SndBuffer[indexByte++] = (byte)(_nTagListStartIndex);
                    _SndBuffer[indexByte++] = (byte)(_nTagListStartIndex >> 8);
                    _SndBuffer[indexByte++] = (byte)(_nTagListStartIndex >> 16);
                    _SndBuffer[indexByte++] = (byte)(_nTagListStartIndex >> 24);
                    ReadingTagLists.SetProcess(_nTagListStartIndex, _nTagListTotalCount);
                    break;
            }
            return true;
        }
        /// <summary>
        /// Returns 1 when the reply matches the expected step and was consumed, -1 otherwise;
        /// threadComm uses this to reset or raise the retry count.
        /// </summary>
        int recvFrames(byte[] srcBytes)
        {
            System.Text.Encoding aEncode = Common.getEUCKREncoding();
            int nOut = 1;           //OK
            switch (srcBytes[0])
            {
                case (byte)IMFEPCOMMAND.SENDING_FEP_TAG_LIST:
                    if (_eSendingStep != IMFEPCOMMAND.SENDING_FEP_TAG_LIST)
                    {
                        nOut = -1;  //NG
                    }
                    else
                    {
                        // The handshake reply moves the state to paging; the next round requests
                        // the page at index 0.
                        _eSendingStep = IMFEPCOMMAND.READ_FEP_TAG_LIST;
                    }
                    break;
                case (byte)IMFEPCOMMAND.READ_FEP_TAG_LIST:
                    int indexByte = 2;
                    byte lb, ub;
                    ushort wLb, wUb;
                    // The reply carries the total tag count in bytes 2 to 5 and the page start
                    // index in bytes 6 to 9, each as two little-endian 16-bit halves.
                    lb = srcBytes[indexByte++]; ub = srcBytes[indexByte++]; wLb = (ushort)(ub << 8 | lb);
                    lb = srcBytes[indexByte++]; ub = srcBytes[indexByte++]; wUb = (ushort)(ub << 8 | lb);
                    _nTagListTotalCount = (uint)wUb << 16 | (uint)wLb;
                    lb = srcBytes[indexByte++]; ub = srcBytes[indexByte++]; wLb = (ushort)(ub << 8 | lb);
                    lb = srcBytes[indexByte++]; ub = srcBytes[indexByte++]; wUb = (ushort)(ub << 8 | lb);
                    _nTagListStartIndex = (uint)wUb << 16 | (uint)wLb;
                    // The text runs from byte 10 up to the checksum, 1013 bytes, decoded as
                    // EUC-KR.
                    string buffer = aEncode.GetString(srcBytes, indexByte, (TOTAL_FRAME_BYTES - indexByte - 1));
                    // Only the text before the first NUL is used; Split always yields at least one
                    // element, even when the text is empty.
                    string[] strSplits = buffer.Split('\0');
                    if (strSplits.Length < 1)
                    {
                        nOut = -1;  //NG
                        break;
                    }
                    string[] tagLists = strSplits[0].Split(',');
                    // count is the number of comma-separated pieces, including empty ones, which
                    // advance the index but are not stored.
                    uint count = (uint)tagLists.Length;

                    // 이미 리스트에 들어 있으면 추가 안함
                    for (uint index = 0; index < count; index++)
                    {
                        string str = tagLists[index].Trim();
                        if ((str.Length > 0) && (false == _tagLists.ContainsKey(str)))
                        {
                            _tagLists.Add(str, null);
                        }
                    }

                    // For example, total 250 with start 200 and 50 pieces completes; with start
                    // 100 and 50 pieces the next request starts at 150.
                    if (_nTagListTotalCount == (_nTagListStartIndex + count))
                    {// 받은 걸로 완료
                        this.terminate();       //Finish!
                    }
                    else
                    {
                        _nTagListStartIndex += count;
                    }
                    break;
                default:
                    nOut = -1;   //NG
                    break;
            }
            return nOut;
        }
    }
}
