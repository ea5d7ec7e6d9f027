/*
 * Runs one background thread that repeatedly compares live tag values against the alarm thresholds
 * and reports each raise and release. start creates the thread only when none exists and the
 * shared alarm list from ModuleAlarm is non-empty; stop aborts it, and the thread also ends itself
 * once the list becomes empty. On each transition the thread buffers a record in AlarmMsgStorer
 * and logs the message through ModuleServer. When receivers are set, it also passes the message to
 * ModuleMsgSender. At each hour change it flushes the buffer to the previous hour's file.
 */
using System;
using System.Threading;
using System.Collections;

using NSSharedRun;
using NSCommon;

namespace NSAlarmRun
{
    internal class AlarmRun
    {
        /// <summary>
        /// Null whenever no polling thread runs; start, stop and the thread itself all set it.
        /// </summary>
        static Thread m_alarmThread = null;

		#region Static Public Methods
        public static bool start()
        {
            ModuleAlarm moduleAlarm = ModuleAlarm.getInstance();
            ArrayList list = (ArrayList) (moduleAlarm.moduleCommand((int) PARAM_CODE_ALARM.GetAlarmList, null));

			// Declines a second thread and an empty list, returning false in both cases without
			// logging.
			if(m_alarmThread == null && list.Count > 0)
			{
                ThreadStart ts = new ThreadStart(threadAlarm);

                m_alarmThread = new Thread(ts);
                m_alarmThread.CurrentCulture = AlarmMain.moduleLang;
                m_alarmThread.CurrentUICulture = AlarmMain.moduleLang;
                m_alarmThread.Start();

                // Sets the saved hour to the current one, so the thread's first pass sees no hour
                // change and skips writing the still-empty buffer.
                DateTime curT = DateTime.Now;
                string nowTimeString = curT.ToString("yyyyMMddHH");
                AlarmMsgStorer.setSavedHour(nowTimeString);

                ModuleServer moduleServer = ModuleServer.getInstance();
                moduleServer.moduleCommand((int) PARAM_CODE_SERVER.InsertLogMsg, new object[] { AlarmMain.resourceManager.GetString("START_ALARM"), 0 });

				return true;
			}

			return false;
		}

		public static bool stop()
		{
            if (m_alarmThread != null)
            {
                // Abort raises ThreadAbortException in the thread, whose loop catches it and
                // leaves; the field is cleared so that start can create a new thread.
                m_alarmThread.Abort();
                m_alarmThread = null;

                return true;
            }

			return false;
		}
		#endregion Static Public Methods

		#region Static Private Methods
		/// <summary>   
		/// 알람 처리 Thread   
		/// </summary>
		private static void threadAlarm()
		{
            ModuleAlarm moduleAlarm = ModuleAlarm.getInstance();
            // This is the same list object AlarmMain holds, so entries added, edited or cleared
            // elsewhere show up on the next pass.
            ArrayList list = (ArrayList) (moduleAlarm.moduleCommand((int) PARAM_CODE_ALARM.GetAlarmList, null));

            bool bAbortMessageDisplayed = false;

			while(!bAbortMessageDisplayed)
			{
				try
				{
                    DateTime curT = DateTime.Now;
                    string nowTimeString = curT.ToString("yyyyMMddHH");
                    // On the first pass of a new hour, records buffered during the previous hour
                    // go to that hour's file before the saved hour moves on: saved ...13 and now
                    // ...14 write to ...13.aog. If writeFileForAllData throws, the hour is not
                    // updated and the write is tried again on the next pass.
                    if (nowTimeString != AlarmMsgStorer.getSavedHour())
                    {
                        if (AlarmMsgStorer.getCount() > 0)
                            AlarmMsgStorer.writeFileForAllData();

                        AlarmMsgStorer.setSavedHour(nowTimeString);
                    }

					for(int i = 0; i < list.Count; i++)
					{
						AlarmInfo info = (AlarmInfo) (list[i]);

                        string tagName = info.getTagName();
                        string strTagValue = info.getTagValue();
                        OPERATIONS operation = info.getOperation();

                        double tagValueToCheck = 0;

						// Entries with no threshold, or a non-numeric one, are skipped on every
						// pass.
						if(strTagValue == null || !double.TryParse(strTagValue, out tagValueToCheck))
                            continue;

                        ModuleDB modTagDB = ModuleDB.getInstance();
                        SortedList listTagDB = (SortedList) (modTagDB.moduleCommand((int) PARAM_CODE_DB.GetDBList, null));

						// The SortedList indexer returns null for an absent key, so a tag missing
						// from the DB list is skipped.
						object val = listTagDB[tagName];

						if(val == null)
							continue;

                        double tagValue;

                        // A value that is not a double is cast to string; any other type throws
                        // InvalidCastException, which the catch below takes, ending the current
                        // pass.
                        if (val.GetType() != typeof(double))
                        {
                            if (!double.TryParse((string) val, out tagValue))
                                continue;
                        }
                        else
                            tagValue = (double) val;

						bool bCanGenerate = false;

                        // The threshold is the left operand: MORE_LESS fires when threshold < live
                        // value, so with threshold 10 a live value of 12 raises it.
                        switch (operation)
                        {
                            case OPERATIONS.EQ:
                                if (tagValueToCheck == (double)tagValue)
                                    bCanGenerate = true;
                                break;
                            case OPERATIONS.MORE_LESS:
                                if (tagValueToCheck < (double)tagValue)
                                    bCanGenerate = true;
                                break;
                            case OPERATIONS.MORE_LESS_OR_EQ:
                                if (tagValueToCheck <= (double)tagValue)
                                    bCanGenerate = true;
                                break;
                            case OPERATIONS.MORE_BIGGER:
                                if (tagValueToCheck > (double)tagValue)
                                    bCanGenerate = true;
                                break;
                            case OPERATIONS.MORE_BIGGER_OR_EQ:
                                if (tagValueToCheck >= (double)tagValue)
                                    bCanGenerate = true;
                                break;
                        }

						// Only transitions are reported: a raise when the flag goes from 0 to 1
						// and a release when it goes from 1 to 0. With threshold 10 under
						// MORE_LESS, live values 12, 12, 8 give one raise, then nothing, then one
						// release.
						if(bCanGenerate)
						{
							if(info.isGeneraled() == 0)
							{
								info.setGeneral(1);

								string strMsg = info.getGenMsg();

                                if (strMsg == null || strMsg.Length <= 0)
                                    strMsg = string.Format(AlarmMain.resourceManager.GetString("MSG_DEFAULT_ALARM_ON"), tagName);

                                // Runs after setGeneral(1), so the stored record gets status 1 and
                                // the generate message.
                                AlarmMsgStorer.addItem(info, tagValue.ToString());

                                ModuleServer moduleServer = ModuleServer.getInstance();
                                moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[] { strMsg, 0 });

								SortedList sendlist = info.getGenUserList();

								if(sendlist != null && sendlist.Count > 0)
								{
									ModuleMsgSender moduleMsgSender = ModuleMsgSender.getInstance();
									moduleMsgSender.moduleCommand((int)PARAM_CODE_MSG_SENDER.sendMessage, new object[] {strMsg, sendlist});
								}
							}
							else
							{
								info.setGeneral(1);
							}
						}
						else
						{
							if(info.isGeneraled() == 1)
							{
								info.setGeneral(0);
								
								string strMsg = info.getRelMsg();

                                if (strMsg == null || strMsg.Length <= 0)
                                    strMsg = string.Format(AlarmMain.resourceManager.GetString("MSG_DEFAULT_ALARM_OFF"), tagName);

                                // Runs after setGeneral(0), so the stored record gets status 0 and
                                // the release message.
                                AlarmMsgStorer.addItem(info, tagValue.ToString());

                                ModuleServer moduleServer = ModuleServer.getInstance();
                                moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[] {strMsg, 0});

								SortedList sendlist = info.getRelUserList();

								if(sendlist != null && sendlist.Count > 0)
								{
									ModuleMsgSender moduleMsgSender = ModuleMsgSender.getInstance();
									moduleMsgSender.moduleCommand((int)PARAM_CODE_MSG_SENDER.sendMessage, new object[] {strMsg, sendlist});
								}
							}
							else
							{
								info.setGeneral(0);
							}
						}
					}

					// An empty list ends the thread, clears m_alarmThread so start can run again,
					// and logs the stop notice.
					if(list.Count == 0)
					{
                        bAbortMessageDisplayed = true;
                        m_alarmThread = null;

                        ModuleServer moduleServer = ModuleServer.getInstance();
                        moduleServer.moduleCommand((int)PARAM_CODE_SERVER.InsertLogMsg, new object[] { AlarmMain.resourceManager.GetString("STOP_ALARM"), 0 });
					}
				}
                catch (ThreadAbortException)
                {
                    bAbortMessageDisplayed = true;
                }
				catch(Exception)
				{
				}

				// Pauses 1 ms between passes; any other exception is swallowed above, and polling
				// continues.
				Thread.Sleep(1);
			}
		}
		#endregion Static Private Methods
	}
}
