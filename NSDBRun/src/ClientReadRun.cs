/*
 * Starts and stops the single background reader that keeps the shared tag list current. When a
 * port offset is configured it creates the UDP client that polls the remote server. Otherwise it
 * runs a thread that reads each tag from the COM object returned by SharedRun and stores the
 * values that changed. Both paths write into the list obtained from the DB module and notify
 * SharedRun of each change.
 */
using System;
using System.Threading;
using NSCommon;
using NSSharedRun;

namespace NSDBRun
{
    public class ClientReadRun
    {
        /// <summary>
        /// Holds either a ClientReadFepRun or a Thread, depending on the mode chosen in start, and
        /// is null while nothing runs.
        /// </summary>
        static object client = null;

        static public bool start()
        {
            ModuleDB modDb = ModuleDB.getInstance();
            System.Collections.SortedList DBList = (System.Collections.SortedList)modDb.moduleCommand((int)PARAM_CODE_DB.GetDBList, null);
            // Calling start while a reader exists, or with an empty tag list, does nothing and
            // returns false.
            if (client == null && DBList.Keys.Count > 0)
            {
                ModuleNetwork modNet = ModuleNetwork.getInstance();
                int primaryClientId = (int)modNet.moduleCommand((int)PARAM_CODE_NETWORK.GetFepPortOffset, null);

                if (primaryClientId != -1)
                {
                    client = new ClientReadFepRun();
                }
                else
                {
                    client = new System.Threading.Thread(new System.Threading.ThreadStart(threadDBforOLE));
                    (client as Thread).CurrentCulture = DBMain.moduleLang;
                    (client as Thread).CurrentUICulture = DBMain.moduleLang;
                    (client as System.Threading.Thread).Start();
                }

                ModuleServer modLog = ModuleServer.getInstance();
                object[] param = { DBMain.resourceManager.GetString("START_DB"), (int)MSGTYPE.Notification };
                modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                return true;
            }
            return false;
        }

        static public bool stop()
        {
            if (client != null)
            {
                // The exact runtime type decides how the reader is ended: a plain thread is
                // aborted, while the UDP client also releases its socket.
                if (client.GetType() == typeof(Thread))
                {
                    (client as Thread).Abort();
                }
                else if (client.GetType() == typeof(ClientReadFepRun))
                {
                    (client as ClientReadFepRun).terminate();
                }

                client = null;

                return true;
            }
            return false;
        }

        // ole db thread
        static private void threadDBforOLE()
        {
            ModuleDB modDb = ModuleDB.getInstance();
            System.Collections.SortedList DBList = (System.Collections.SortedList)modDb.moduleCommand((int)PARAM_CODE_DB.GetDBList, null);
            bool isRunning = false;
            // Full passes over the list repeat until isRunning becomes true, which happens on a
            // thread abort or once the COM object is gone.
            while (isRunning == false)
            {
                try
                {
                    ModuleWelrozaX mdWelroza = SharedRun.getWelrozaObject();

                    for (int i = 0; i < DBList.Keys.Count; i++)
                    {
                        string DBKey = DBList.GetKey(i) as string;
                        // Every entry, whether skipped or read, is followed by a 5 ms sleep, so
                        // one pass over 200 entries takes at least one second.
                        if (DBKey == null || DBKey.Length < 1)
                        {
                            Thread.Sleep(5);
                            continue;
                        }

                        if (mdWelroza.m_comObject != null)
                        {
                            Object obj = mdWelroza.GetTagVal(DBKey);
                            bool isGet = false;

                            if (obj == null)
                            {
                                Thread.Sleep(5);
                                continue;
                            }

                            // Values of any type other than double or string are ignored.
                            if (obj.GetType() != typeof(double) && obj.GetType() != typeof(string))
                            {
                                Thread.Sleep(5);
                                continue;
                            }

                            if (obj.GetType() == typeof(double))
                            {
                                // Compares by the new value's type. A stored value of the other
                                // type counts as a change.
                                if (DBList[DBKey] == null || !(DBList[DBKey] is double) || (double)DBList[DBKey] != (double)obj)
                                {
                                    isGet = true;
                                }
                            }
                            else
                            {
                                if (DBList[DBKey] == null || !(DBList[DBKey] is string) || (string)DBList[DBKey] != (string)obj)
                                {
                                    isGet = true;
                                }
                            }

                            if (isGet)
                            {
                                DBList.SetByIndex(i, obj);

                                NOTI_TAG_INFO notiTag;
                                notiTag.TagName = DBKey;
                                notiTag.TagValue = obj;
                                SharedRun.notiTagVal(notiTag);
                            }
                        }
                        else
                        {
                            // Without the COM object the reader ends after this pass, clears the
                            // tag list and logs that the DB stopped.
                            isRunning = true;
                            DBMain.removeDBList();

                            ModuleServer modLog = ModuleServer.getInstance();

                            object[] param = { DBMain.resourceManager.GetString("STOP_DB"), (int)MSGTYPE.Notification };
                            modLog.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, param);
                        }

                        Thread.Sleep(5);
                    }
                }
                catch (ThreadAbortException)
                {
                    isRunning = true;
                }
                catch (System.Exception)
                {
                }

                Thread.Sleep(5);
            }
        }
    }
}
