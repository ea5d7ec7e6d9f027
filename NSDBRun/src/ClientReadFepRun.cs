/*
 * Polls tag values from a remote server over UDP using fixed 1024-byte frames, each ending in a
 * one-byte additive checksum. The constructor binds the socket and starts a background thread.
 * Every 500 ms that thread builds the request for the current step, sends it, waits up to one
 * second for the reply and hands a valid reply to recvFrames. Steps move from PING to BLOCK_REG,
 * which registers the names in the shared DB list over as many frames as needed, and then to
 * BLOCK_READ, whose replies carry index=value pairs that are written back into that list and
 * announced through SharedRun. More than ten failed exchanges in a row send the client back to
 * PING, and terminate stops the thread and releases the socket.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using NSCommon;
using NSSharedRun;

namespace NSDBRun
{
    public class ClientReadFepRun
    {
        #region CONS, MEM
        /// <summary>
        /// Every frame sent or accepted is exactly this long, and byte 1023 holds the checksum of
        /// bytes 0 to 1022.
        /// </summary>
        private const int TOTAL_FRAME_BYTES = 1024;
        /// <summary>
        /// The retry count has to exceed this value, so the eleventh consecutive failed exchange
        /// triggers the return to PING.
        /// </summary>
        private const int TOTAL_RETRY_CNT = 10;
        /// <summary>
        /// Room for tag data in a frame. A registration frame stops before any tag whose bytes
        /// would reach this offset, and reply payloads are copied in chunks of this size starting
        /// at HEADER_SIZE.
        /// </summary>
        public const int DATA_FRAME_SIZE = 1021;

        /// <summary>
        /// Replaced by a fresh zero-filled 1024-byte array on every makeSendFrame call, so any byte
        /// the current step does not write is sent as zero.
        /// </summary>
        private byte[] _SndBuffer = new byte[1];        // 송신용 버퍼

        private Socket _UdpClientSocket;                //소켓
        /// <summary>
        /// Server address built in initClient from the primary IP and from FEP_PORT_BASE plus the
        /// port offset; replies from any other address are ignored.
        /// </summary>
        private EndPoint _WelrozaXServerEP;               //서버 End Point
        /// <summary>
        /// Bound with port 0, so the operating system picks the local port that the server replies
        /// to.
        /// </summary>
        private EndPoint _LocalClicentEP;               //LocalClient End Point

        private Thread _CommThread;                     //Thread의 수행
        /// <summary>
        /// Set by threadComm when it starts and cleared by terminate or by a thread abort; the loop
        /// ends once it is false.
        /// </summary>
        private bool _isRun = false;

        /// <summary>
        /// Protocol step order is PING (handshake), then BLOCK_REG (repeated until all tags fit), then
        /// BLOCK_READ. After too many failed exchanges the client returns to PING.
        /// </summary>
        private IMFEPCOMMAND _eSendingStep;
        /// <summary>
        /// Counts consecutive failed exchanges and goes back to 0 on any reply that recvFrames
        /// accepts. In BLOCK_READ a nonzero value also switches the request code to the re-request
        /// variant.
        /// </summary>
        private int _nRetryCnt = 0;
        /// <summary>
        /// Position in the sorted DB list where the next registration frame begins. A value of 0
        /// means either the first frame or that the previous frame held the last tag.
        /// </summary>
        private int _nRegTagStartIndex = 0;
        #endregion

        #region PUBLIC FUNCTION

        // 생성자
        public ClientReadFepRun()
        {
            // The thread starts only when the socket could be bound, so a failed initClient leaves
            // an object that never sends anything.
            if (initClient())
            {
                _CommThread = new System.Threading.Thread(new System.Threading.ThreadStart(threadComm));
                // The culture is copied from the module language when the thread is created, so a
                // later language change reaches this thread only after a restart.
                _CommThread.CurrentCulture = DBMain.moduleLang;
                _CommThread.CurrentUICulture = DBMain.moduleLang;
                _CommThread.Start();
            }
        }

        // 리모트 스토리지와 연결을 종료합니다.
        public void terminate()
        {
            if (_CommThread != null)
            {
                // Abort raises ThreadAbortException inside threadComm, whose handler clears
                // _isRun.
                _CommThread.Abort();
                _CommThread = null;
            }

            if (_LocalClicentEP != null)
            {
                _LocalClicentEP = null;
            }

            if (_WelrozaXServerEP != null)
            {
                _WelrozaXServerEP = null;
            }

            if (_UdpClientSocket != null)
            {
                if (_UdpClientSocket.IsBound)
                {
                    _UdpClientSocket.Shutdown(SocketShutdown.Both);
                }
                _UdpClientSocket.Close();
                _UdpClientSocket = null;
            }

            // Counters and step go back to the same initial values that initClient sets.
            _nRetryCnt = 0;
            _nRegTagStartIndex = 0;
            _eSendingStep = IMFEPCOMMAND.PING;
            
            _isRun = false;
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

            // The socket is created only while a project is open; a missing project name or root
            // path logs an alert and returns false.
            if (prjname == null || prjname == "" || prjdir == null || prjdir == "")
            {
                object[] param = { DBMain.resourceManager.GetString("MSG_NO_OPEN_PROJECT"), (int)MSGTYPE.Alert };
                modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);

                return false;
            }

            ModuleNetwork modNet = ModuleNetwork.getInstance();

            // The local bind address and the server address come from separate settings: recvIP is
            // the local interface and primaryIP is the server.
            string recvIP = (string)modNet.moduleCommand((int)PARAM_CODE_NETWORK.GetDownIPAddress, null);
            string primaryIP = (string)modNet.moduleCommand((int)PARAM_CODE_NETWORK.GetIPAddress, null);
            int primaryClientId = (int)modNet.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);

            IPAddress ipRecv = null;
            IPAddress ipPrimary = null;

            string strError = "";
            // A port offset of -1, or either address failing to parse, returns false without any
            // log message.
            if (primaryClientId != -1 && IPAddress.TryParse(primaryIP, out ipPrimary) && IPAddress.TryParse(recvIP, out ipRecv))
            {
                try
                {
                    _UdpClientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    // ReceiveFrom throws a SocketException after 1000 ms without a datagram, and
                    // threadComm counts that as one failed exchange.
                    _UdpClientSocket.ReceiveTimeout = 1000;

                    _WelrozaXServerEP = new IPEndPoint(ipPrimary, Communication.FEP_PORT_BASE + primaryClientId);
                    _LocalClicentEP = new IPEndPoint(ipRecv, 0);
                    _UdpClientSocket.Bind(_LocalClicentEP);

                    _nRetryCnt = 0;
                    _eSendingStep = IMFEPCOMMAND.PING;
                    _nRegTagStartIndex = 0;

                    return true;
                }
                catch (SocketException e1)
                {
                    strError = string.Format("{0}({1})", e1.Message, (int)EXCEPTION_CODE.FepClientThread);
                    object[] param = { strError, (int)MSGTYPE.Alert };
                    modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);

                    // On a socket error the socket is closed before returning false, and the
                    // constructor then starts no thread.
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

        // Datafill 요청
        // 서버에 등록된 태그의 변경시에 Feedback을 수행
        private void threadComm()
        {
            // Counts returns to PING since the last accepted reply and is used to throttle the
            // alert that each return logs.
            int nCheckEntirety = 0;
            ModuleServer modLog = ModuleServer.getInstance();
            _isRun = true;
            while (_isRun)
            {
                try
                {
                    //최대 10회 재시도 시, 초기화
                    if (_nRetryCnt > TOTAL_RETRY_CNT)
                    {
                        bool isNeedPrint = true;
                        object[] param = null;

                        // For the first ten returns the short alert is logged every time. After
                        // that the longer alert appears only when the count is a multiple of 50,
                        // for example at 50 and 100, while 10 through 49 stay silent.
                        if (nCheckEntirety >= TOTAL_RETRY_CNT)
                        {
                            if (nCheckEntirety % 50 == 0)	//25초(500 * 50)에 한번씩 표시
                            {
                                string strmsg = string.Format(DBMain.resourceManager.GetString("MSG_CANNOT_COMM_CIMONX_TOO_LONG"), Common.getProgramName());
                                param = new object[] { strmsg, (int)MSGTYPE.Alert };
                            }
                            else
                            {
                                isNeedPrint = false;
                            }
                        }
                        else
                        {
                            string strmsg = string.Format(DBMain.resourceManager.GetString("MSG_CANNOT_COMM_CIMONX"), Common.getProgramName());
                            param = new object[] { strmsg, (int)MSGTYPE.Alert };
                        }

                        if (isNeedPrint)
                        {
                            modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                        }

                        _nRetryCnt = 0;
                        _nRegTagStartIndex = 0;
                        _eSendingStep = IMFEPCOMMAND.PING;
                        nCheckEntirety++;

                        // continue skips the 500 ms sleep, so the PING goes out on the very next
                        // pass.
                        continue;
                    }

                    //패킷 송신
                    if (makeSendFrame())
                    {
                        byte chkSum = 0;
                        // The checksum is the byte sum of bytes 0 to 1022 with carries dropped.
                        // For example, bytes 0x80 and 0x90 with all others zero sum to 0x110,
                        // which is stored as 0x10.
                        for (int i = 0; i < 1023; i++)
                        {
                            chkSum += _SndBuffer[i];
                        }

                        _SndBuffer[1023] = chkSum;

                        _UdpClientSocket.SendTo(_SndBuffer, _WelrozaXServerEP);

                        //패킷 수신
                        byte[] recvBytes = new byte[TOTAL_FRAME_BYTES];

                        // The sender of the reply is received separately, and only a reply from
                        // the server's address is read.
                        EndPoint senderEP = new IPEndPoint(IPAddress.Any, 0);
                        int nRead = _UdpClientSocket.ReceiveFrom(recvBytes, ref senderEP);
                        // Any result other than 1 counts as a failed exchange, including -1 from
                        // recvFrames for a reply that does not fit the current step.
                        int ret = -1;

                        // A short reply, another sender or a bad checksum leaves ret at -1 and counts as
                        // a retry.
                        if (nRead == TOTAL_FRAME_BYTES && ((IPEndPoint)senderEP).Address.Equals(((IPEndPoint)_WelrozaXServerEP).Address))
                        {
                            chkSum = 0;
                            for (int i = 0; i < 1023; i++)
                            {
                                chkSum += recvBytes[i];
                            }

                            if (chkSum == recvBytes[1023])
                            {
                                ret = recvFrames(recvBytes);
                            }
                        }

                        // An accepted reply clears both counters, so the throttling of alerts
                        // starts over on the next outage.
                        if (ret == 1)
                        {
                            _nRetryCnt = 0;
                            nCheckEntirety = 0;
                        }
                        else
                        {
                            _nRetryCnt++;
                        }
                    }
                }
                catch (ThreadAbortException)
                {
                    // The runtime rethrows ThreadAbortException after this handler, so the thread
                    // ends here.
                    _isRun = false;
                }
                catch (System.Exception)
                {
                    // Any other exception, including the receive timeout, counts as one failed
                    // exchange.
                    _nRetryCnt++;
                }

                Thread.Sleep(500);
            }
        }

        // Datafill 요청 Frame 생성
        private bool makeSendFrame()
        {
            _SndBuffer = new byte[TOTAL_FRAME_BYTES];
            // Tag names are encoded with the EUC-KR encoding from Common, the same one recvFrames
            // uses to decode replies.
            System.Text.Encoding ksc = Common.getEUCKREncoding();
            switch (_eSendingStep)
            {
                case IMFEPCOMMAND.BLOCK_REG:
                    // The module reports busy while tags are being registered; BLOCK_READ and PING
                    // clear the flag.
                    DBMain.SetBusy = true;

                    _SndBuffer[0] = CIMONXPROTOCOL.DATAFILL_REQ;
                    // Byte 1 tells the server whether this frame starts a full registration or
                    // continues the previous one.
                    if (_nRegTagStartIndex != 0)
                    {
                        _SndBuffer[1] = CIMONXPROTOCOL.REQ_DELTA;
                    }
                    else
                    {
                        _SndBuffer[1] = CIMONXPROTOCOL.REQ_ENTIRETY;
                    }

                    ModuleDB modDb = ModuleDB.getInstance();
                    // Tags are taken in the list's sorted key order, and BLOCK_READ replies refer
                    // to entries by this same position.
                    System.Collections.SortedList DBList = (System.Collections.SortedList)(modDb.moduleCommand((int)PARAM_CODE_DB.GetDBList, null));

                    int frameStIndex = CIMONXPROTOCOL.DATAFILL_REQ_DATA_INDEX;
                    int i;
                    for (i = _nRegTagStartIndex; i < DBList.Keys.Count; i++)
                    {
                        string strTag = DBList.GetKey(i) as string;
                        byte[] binTag = ksc.GetBytes(strTag);
                        int nTagLen = 0;
                        if (binTag != null)
                        {
                            nTagLen = binTag.Length;

                            // A tag is added only when its bytes end before DATA_FRAME_SIZE, which
                            // leaves its delimiter at index 1020 at most. The first tag that does
                            // not fit becomes the start of the next frame.
                            if (frameStIndex + nTagLen >= DATA_FRAME_SIZE)
                            {
                                _nRegTagStartIndex = i;

                                // If not even the first tag of this frame fitted, there is no
                                // delimiter to overwrite. The frame then goes out with no tag
                                // data, and the start index stays at this tag.
                                if (frameStIndex - 1 < CIMONXPROTOCOL.DATAFILL_REQ_DATA_INDEX)
                                {
                                    break;
                                }

                                // The delimiter after the previous tag, at frameStIndex - 1,
                                // becomes the end marker.
                                _SndBuffer[frameStIndex - 1] = CIMONXPROTOCOL.DELIMETER_END; // End of Data Packets

                                break;
                            }

                            Array.Copy(binTag, 0, _SndBuffer, frameStIndex, nTagLen);
                            // Each tag is followed by an item delimiter, and the last tag of the
                            // whole list by the end marker. For example, a three-byte tag at data
                            // index D fills D to D+2, its delimiter sits at D+3, and the next tag
                            // starts at D+4.
                            if (i == DBList.Keys.Count - 1)
                            {
                                _SndBuffer[frameStIndex + nTagLen++] = CIMONXPROTOCOL.DELIMETER_END;
                            }
                            else
                            {
                                _SndBuffer[frameStIndex + nTagLen++] = CIMONXPROTOCOL.DELIMETER_ITEM;
                            }
                            frameStIndex += nTagLen;
                        }
                    }

                    // Only when every tag fits does the start index go back to 0, which makes the
                    // next reply advance to BLOCK_READ.
                    if (i == DBList.Keys.Count)
                    {
                        _nRegTagStartIndex = 0;
                    }
                    break;

                case IMFEPCOMMAND.BLOCK_READ:
                    DBMain.SetBusy = false;

                    if (_nRetryCnt == 0)
                    {
                        _SndBuffer[0] = CIMONXPROTOCOL.DATAFILL_ENTIRETY_CHECK_REQ;
                    }
                    else
                    {
                        _SndBuffer[0] = CIMONXPROTOCOL.REREQ_ENTIRETY_CHECK_REQ;
                    }
                    break;

                case IMFEPCOMMAND.PING:
                    DBMain.SetBusy = false;

                    // The handshake frame carries only its command byte, and recvFrames accepts a
                    // reply with this same code as the PING answer.
                    _SndBuffer[0] = CIMONXPROTOCOL.DATAFILL_REQ_ACK;

                    break;

                default:
                    return false;
            }

            return true;
        }

        // Datafill 요청 결과 처리 (수신된 Frame)
        private int recvFrames(byte[] srcBytes)
        {
            // Returns 1 when the reply's command byte matches the current step and the reply is
            // processed, and -1 otherwise.
            System.Text.Encoding ksc = Common.getEUCKREncoding();
            ModuleServer modLog = ModuleServer.getInstance();

            string msg = "";
            object[] param = null;
            int ret = 1;

            switch (srcBytes[0])
            {
                case CIMONXPROTOCOL.DATAFILL_REQ:
                    // A registration reply is accepted only in BLOCK_REG.
                    if (_eSendingStep != IMFEPCOMMAND.BLOCK_REG)
                    {
                        ret = -1;
                    }
                    else if (srcBytes[CIMONXPROTOCOL.HEADER_SIZE] != CIMONXPROTOCOL.NO_ERROR)
                    {
                        try
                        {
                            // A status other than NO_ERROR is handled as a list of rejected tags,
                            // which gets logged. The copy starts at the status byte itself, and
                            // the text is cut at the first zero byte.
                            byte[] tmpTags = new byte[DATA_FRAME_SIZE];
                            Array.Copy(srcBytes, CIMONXPROTOCOL.HEADER_SIZE, tmpTags, 0, DATA_FRAME_SIZE);

                            string strTemp = "";
                            string tmp = ksc.GetString(tmpTags);

                            string[] hmiTagSet = tmp.Split(new Char[] { '\0' });
                            if (hmiTagSet.Length < 1)
                            {
                                ret = -1;
                                break;
                            }
                            // The \x1 separators become commas for the log, so A\x1B is shown as
                            // A,B.
                            strTemp = hmiTagSet[0].Replace('\x1', ',');

                            msg = string.Format("{0}('{1}')", DBMain.resourceManager.GetString("MSG_TAGS_NOT_REGISTERED"), strTemp);
                            param = new object[] { msg, (int)MSGTYPE.Warming };
                            modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);

                            // makeSendFrame advanced the start index before sending. A nonzero
                            // value here therefore means tags remain for another BLOCK_REG frame,
                            // while 0 means registration is complete and reading begins.
                            if (_nRegTagStartIndex != 0)
                            {
                                _eSendingStep = IMFEPCOMMAND.BLOCK_REG;
                            }
                            else
                            {
                                _eSendingStep = IMFEPCOMMAND.BLOCK_READ;
                                msg = DBMain.resourceManager.GetString("MSG_COMPLETE_TAG_REGISTRATION");
                                param = new object[] { msg, (int)MSGTYPE.Notification };
                                modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                            }
                        }
                        catch (System.Exception e1)
                        {
                            ret = -1;
                        }
                    }
                    else
                    {
                        // A clean registration reply advances the step the same way, only without
                        // the warning.
                        if (_nRegTagStartIndex != 0)
                        {
                            _eSendingStep = IMFEPCOMMAND.BLOCK_REG;
                        }
                        else
                        {
                            _eSendingStep = IMFEPCOMMAND.BLOCK_READ;
                            msg = DBMain.resourceManager.GetString("MSG_COMPLETE_TAG_REGISTRATION");
                            param = new object[] { msg, (int)MSGTYPE.Notification };
                            modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                        }
                    }
                    break;

                case CIMONXPROTOCOL.DATAFILL_CHECK_ENTIRETY_RES:

                    // Data replies are accepted only in BLOCK_READ. With a NO_ERROR status nothing
                    // is updated, and the exchange still counts as a success that keeps polling.
                    if (_eSendingStep != IMFEPCOMMAND.BLOCK_READ)
                    {
                        ret = -1;
                    }
                    else if (srcBytes[CIMONXPROTOCOL.HEADER_SIZE] != CIMONXPROTOCOL.NO_ERROR)
                    {
                        try
                        {
                            ModuleDB modDb = ModuleDB.getInstance();
                            System.Collections.SortedList DBList = (System.Collections.SortedList)(modDb.moduleCommand((int)PARAM_CODE_DB.GetDBList, null));

                            byte[] tmpBytes = new byte[DATA_FRAME_SIZE];
                            Array.Copy(srcBytes, CIMONXPROTOCOL.HEADER_SIZE, tmpBytes, 0, DATA_FRAME_SIZE);

                            string tmpStr = ksc.GetString(tmpBytes);
                            string[] dataSet = tmpStr.Split(new Char[] { '\0' });
                            if (dataSet.Length < 1)
                            {
                                ret = -1;
                                break;
                            }

                            // dataset의 index=value 형태의 data를 분리하여 tag db에 반영
                            string[] values = dataSet[0].Split(new Char[] { '\x1' });

                            if (values.Length > 0)
                            {
                                for (int i = 0; i < values.Length; i++)
                                {
                                    // An entry without exactly one '=' keeps its first part as the
                                    // index and gets an empty value. For example, 5=12.3 sets
                                    // entry 5 to "12.3", and 7 on its own sets entry 7 to an empty
                                    // string.
                                    string[] tgtvalue = values[i].Split(new Char[] { '=' });
                                    string idx = null;
                                    string strTemp = null;

                                    if (tgtvalue.Length != 2)
                                    {
                                        idx = tgtvalue[0];
                                        strTemp = "";
                                    }
                                    else
                                    {
                                        idx = tgtvalue[0];
                                        strTemp = tgtvalue[1];
                                    }

                                    int index = 0;
                                    // The index is a position in the sorted list, matching the
                                    // order in which BLOCK_REG sent the names; an index that does
                                    // not parse is skipped.
                                    if (int.TryParse(idx, out index) && DBList.Count >= index)
                                    {
                                        string key = (string)DBList.GetKey(index);
                                        // Only a changed or still-empty entry is stored and
                                        // announced, so repeated polls of an unchanged value raise
                                        // no notification.
                                        if (DBList[key] == null || ((DBList[key] != null) && (string)DBList[key] != strTemp))
                                        {
                                            DBList.SetByIndex(index, strTemp);

                                            NOTI_TAG_INFO notiTag;
                                            notiTag.TagName = key;
                                            notiTag.TagValue = strTemp;
                                            SharedRun.notiTagVal(notiTag);
                                        }
                                    }
                                }
                            }
                        }
                        catch (System.Exception e1)
                        {
                            ret = -1;
                        }
                    }
                    break;

                case CIMONXPROTOCOL.DATAFILL_REQ_ACK:
                    // The handshake answer is accepted only in PING. It moves the client to
                    // registration, which starts from the first list entry because the start index
                    // is 0 after a reset.
                    if (_eSendingStep != IMFEPCOMMAND.PING)
                    {
                        ret = -1;
                    }
                    else
                    {
                        _eSendingStep = IMFEPCOMMAND.BLOCK_REG;

                        ModuleDB modDb = ModuleDB.getInstance();
                        System.Collections.SortedList DBList = (System.Collections.SortedList)(modDb.moduleCommand((int)PARAM_CODE_DB.GetDBList, null));

                        if (DBList != null && DBList.Count > 0)
                        {
                            // The count logged is the number of list entries.
                            msg = string.Format(DBMain.resourceManager.GetString("MSG_START_TAG_REGISTRATION"), DBList.Count);
                            param = new object[] { msg, (int)MSGTYPE.Notification };
                            modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                        }
                    }

                    break;

                default:
                    ret = -1;
                    break;
            }

            return ret;
        }
        #endregion
    }
}
