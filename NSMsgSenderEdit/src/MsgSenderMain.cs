/*
 * Loads, edits and saves a project's message-sender settings: a sender telephone number, a serial
 * device setup and a web account, kept as an encrypted XML file named after the project in its
 * DATA folder. readFile decrypts that file into a timestamped temporary copy and parses it into
 * three static objects that the static getters expose to the rest of the program. It then deletes
 * the copy. createMsgSenderFile does the reverse: it writes the static objects to a temporary XML
 * file and encrypts that over the project file. Project load, save, the settings dialog and
 * search-and-replace all pass through these two methods, and both look up the file key that
 * initModule registers under "MsgSender".
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Text;
using NSCommon;
using NSSharedEdit;

namespace NSMsgSenderEdit
{
	/// <summary>
	/// Implements the module, project-notification and search interfaces over one set of static
	/// settings; instances hold no state of their own.
	/// </summary>
	public class MsgSenderMain : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
	{
		/// <summary>
		/// Supplies the localized message strings shown in message boxes, loaded from the
		/// ResourceMain resources embedded in this assembly.
		/// </summary>
		public static ResourceManager resourceManager = new ResourceManager("NSMsgSenderEdit.ResourceMain", System.Reflection.Assembly.GetExecutingAssembly());
		
		/// <summary>
		/// Written as the version attribute of the root MSGSENDER element by createMsgSenderFile
		/// through getVersion.
		/// </summary>
		private static int m_version = 1;
		/// <summary>
		/// Static, so one set of settings is shared by every instance and by the static getters;
		/// readFile and showSMSConfiguration replace these objects, and createMsgSenderFile writes
		/// only those that are non-null.
		/// </summary>
		private static MsgSenderInfo m_msgSenerInfo = null;
		private static DeviceInfo m_deviceInfo = null;
		private static WebInfo m_webInfo = null;		
		
		#region Public Method
		//SMS발송시 발신번호 얻어오기
		public static MsgSenderInfo getMsgSenderInfo()
		{
			// Returns null until a project file has been read successfully or the dialog has been
			// confirmed, and again after a read finds no valid root element.
			return m_msgSenerInfo;
		}
		
		public static DeviceInfo getDeviceInfo()
		{
			return m_deviceInfo;
		}
		
		public static WebInfo getWebInfo()
		{
			return m_webInfo;
		}
		#endregion Public Method
		
		#region Method in NSMsgSenderEdit.MsgSenderMain Class
		/// <summary>
		/// Passing null means a plain project load, where format and read errors are reported in
		/// message boxes. Passing a SEARCH_AND_REPLACE_INFO instead runs the telephone number and
		/// web ID through SharedEdit.SearchAndReplace and shows no messages. Returns an ArrayList
		/// of SEARCH_AND_REPLACE_RESULT entries, which is empty on load or when nothing matched.
		/// </summary>
		private Object readFile(Object searchPara)
		{
			// All settings are cleared up front so that nothing from a previously loaded project
			// is kept or written into this project's file.
			m_msgSenerInfo = null;
			m_deviceInfo = null;
			m_webInfo = null;
			
			ModuleProject pModuleProject = ModuleProject.getInstance();
			// The two values are combined as root folder and project name: root "C:\P\" and
			// project "A" give "C:\P\A\DATA\A.mml".
			string root = (string)(pModuleProject.moduleCommand(0, null));
			string prjName = (string)(pModuleProject.moduleCommand(1, null));
			
			string strPrjFullPath = string.Format(@"{0}{1}\DATA\{1}.mml", root, prjName);
			// The decrypted copy is named by the current time down to milliseconds (17 digits), so
			// it sits beside the project file and is removed in the finally block.
			string strOriginalDecrypt = string.Format(@"{0}{1}\DATA\{2}.tmp", root, prjName, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
			
			ArrayList arrSearchedPos = new ArrayList();
			
			try
			{
				if(File.Exists(strPrjFullPath) == false)
				{
					// A missing file is created from the in-memory settings, which were just
					// cleared, so the new file holds only the root element with its version
					// attribute.
					createMsgSenderFile(ref root, ref prjName);
				}
				
				FileSecurity.decryptFile(strPrjFullPath, strOriginalDecrypt, (string)FileSecurity.fileKeys["MsgSender"]);
				
				XPathDocument originalXpathDocument;
				XmlReaderSettings readerSettings = new XmlReaderSettings();
				// With DTD processing prohibited, a DTD in the decrypted file makes reading throw,
				// and the catch below handles it like any other read error.
				readerSettings.DtdProcessing = DtdProcessing.Prohibit;
				readerSettings.XmlResolver = null;
				// The reader is closed at the end of the using block, before the finally block
				// deletes the temporary file it read from.
				using(XmlReader originalReader = XmlReader.Create(strOriginalDecrypt, readerSettings))
				{
					originalXpathDocument = new XPathDocument(originalReader);
				}
				XPathNavigator originalNav = originalXpathDocument.CreateNavigator();
				
				XPathNodeIterator msgSenderIter = (XPathNodeIterator)originalNav.Select("/MSGSENDER");
				
				// Exactly one MSGSENDER root is required; otherwise the settings stay null, and
				// during a search an empty result list is returned without any message.
				if(msgSenderIter.Count != 1)
				{
					//searchPara == null 일 때 : 신규 프로젝트 로딩 시
					if(searchPara == null)
					{
						MessageBox.Show(resourceManager.GetString("MSG_INVALID_FILE_FORMAT"));
					}
				}
				else
				{
					msgSenderIter.MoveNext();
					
					bool bChanged = false;
					
					//version 획득
					string version = msgSenderIter.Current.GetAttribute("version", "");
					
					// Fresh objects are built only for a file with a valid root, so any setter the
					// parsing below does not reach leaves that value at the object's constructed
					// default.
					m_msgSenerInfo = new MsgSenderInfo();
					m_deviceInfo = new DeviceInfo();
					m_webInfo = new WebInfo();
					XPathNodeIterator xpath_iter_search_method = (XPathNodeIterator)originalNav.Select("/MSGSENDER/SENDER");
					xpath_iter_search_method.MoveNext();
					
					{//version: 1
						XPathNavigator xpath_nav_node = xpath_iter_search_method.Current;
							
						string telNo = xpath_nav_node.GetAttribute("telno", "");
						if(searchPara != null)
						{
							SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;
							// A non-null ref_str means the number matched; it becomes the stored
							// number, and for a Replace operation bChanged causes the file to be
							// rewritten below.
							string ref_str = SharedEdit.SearchAndReplace(telNo, info);
								
							// 검색된 문자열이 있으면
							if(ref_str != null)
							{
								if(info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
								{
									bChanged = true;
								}
								
								SEARCH_AND_REPLACE_RESULT result;
								result.Module = (int)MODULES.MsgSender;
								// FileName and Location let the search results show the match as
								// coming from the configuration, with "TEL" for the number and
								// "ID" for the web account.
								result.FileName = "*Configuration*";
								result.Ref = ref_str;
								result.Location = "TEL";
								result.SearchedStr = telNo;
								arrSearchedPos.Add(result);
								
								telNo = ref_str;
							}
						}
						m_msgSenerInfo.setSenderTelNo(telNo);

						xpath_nav_node.MoveToParent();
					}
					
					{//version: 2
						xpath_iter_search_method = (XPathNodeIterator)originalNav.Select("/MSGSENDER/DEVICE");
						xpath_iter_search_method.MoveNext();
						
						XPathNavigator device_nav_node = xpath_iter_search_method.Current;
						
						string strType = device_nav_node.GetAttribute("type", "");
						string strUse = device_nav_node.GetAttribute("use", "");
						
						int nType = -1;
						// Non-numeric or missing type and use values fall back to 0. For example,
						// use="1" gives setUse(1) while use="" gives setUse(0), and
						// createMsgSenderFile writes use back as 1 or 0 from getUse.
						if(int.TryParse(strType, out nType))
						{
							m_deviceInfo.setSenderType(nType);
						}
						else
						{
							m_deviceInfo.setSenderType(0);
						}
						
						if(int.TryParse(strUse, out nType))
						{
							m_deviceInfo.setUse(nType);
						}
						else
						{
							m_deviceInfo.setUse(0);
						}
						
						// Each optional child is entered and then left with MoveToParent, so the
						// navigator is back on DEVICE before the next child is tested; a missing
						// child leaves that setting at its default.
						if(device_nav_node.MoveToChild("COMPORT", ""))
						{
							string strCOM = device_nav_node.GetAttribute("number", "");
							m_deviceInfo.setPort(strCOM);
							device_nav_node.MoveToParent();
						}
						
						if(device_nav_node.MoveToChild("BAUDRATE", ""))
						{
							string strBaudRate = device_nav_node.GetAttribute("value", "");
							m_deviceInfo.setBaudRate(strBaudRate);
							device_nav_node.MoveToParent();
						}
						
						if(device_nav_node.MoveToChild("DATABITS", ""))
						{
							string strDataBits = device_nav_node.GetAttribute("value", "");
							if(int.TryParse(strDataBits, out nType))
							{
								m_deviceInfo.setDataBits(nType);
							}
							else
							{
								// Unparsable serial values fall back to 8 data bits, 1 stop bit,
								// parity -1 and CRM type 0.
								m_deviceInfo.setDataBits(8);
							}
							device_nav_node.MoveToParent();
						}
						
						if(device_nav_node.MoveToChild("STOPBITS", ""))
						{
							string strStopBits = device_nav_node.GetAttribute("value", "");
							if(int.TryParse(strStopBits, out nType))
							{
								m_deviceInfo.setStopBits(nType);
							}
							else
							{
								m_deviceInfo.setStopBits(1);
							}
							device_nav_node.MoveToParent();
						}
						
						if(device_nav_node.MoveToChild("PARITY", ""))
						{
							string strParity = device_nav_node.GetAttribute("value", "");
							if(int.TryParse(strParity, out nType))
							{
								m_deviceInfo.setParity(nType);
							}
							else
							{
								m_deviceInfo.setParity(-1);
							}
							device_nav_node.MoveToParent();
						}
						
						if(device_nav_node.MoveToChild("CRM", ""))
						{
							string strType2 = device_nav_node.GetAttribute("type", "");
							if(int.TryParse(strType2, out nType))
							{
								m_deviceInfo.setCRM(nType);
							}
							else
							{
								m_deviceInfo.setCRM(0);
							}
							device_nav_node.MoveToParent();
						}
					}
					
					{//version: 2
						xpath_iter_search_method = (XPathNodeIterator)originalNav.Select("/MSGSENDER/WEB");
						xpath_iter_search_method.MoveNext();
						
						XPathNavigator web_nav_node = xpath_iter_search_method.Current;
						
						string strType = web_nav_node.GetAttribute("type", "");
						string strUse = web_nav_node.GetAttribute("use", "");
						
						int nType = -1;
						if(int.TryParse(strType, out nType))
						{
							m_webInfo.setSenderType(nType);
						}
						else
						{
							m_webInfo.setSenderType(0);
						}
						
						if(int.TryParse(strUse, out nType))
						{
							m_webInfo.setUse(nType);
						}
						else
						{
							m_webInfo.setUse(0);
						}
						
						// The web user ID is searched like the telephone number; the password is
						// read as stored and is never searched or replaced.
						if(web_nav_node.MoveToChild("ID", ""))
						{
							string userId = web_nav_node.GetAttribute("value", "");
							if(searchPara != null)
							{
								SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;
								string ref_str = SharedEdit.SearchAndReplace(userId, info);
									
								// 검색된 문자열이 있으면
								if(ref_str != null)
								{
									if(info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
									{
										bChanged = true;
									}
									
									SEARCH_AND_REPLACE_RESULT result;
									result.Module = (int)MODULES.MsgSender;
									result.FileName = "*Configuration*";
									result.Ref = ref_str;
									result.Location = "ID";
									result.SearchedStr = userId;
									arrSearchedPos.Add(result);
									
									userId = ref_str;
								}
							}
							
							m_webInfo.setUserID(userId);
							web_nav_node.MoveToParent();
						}
						
						if(web_nav_node.MoveToChild("PASSWORD", ""))
						{
							string strPassword = web_nav_node.GetAttribute("value", "");
							m_webInfo.setPassword(strPassword);
							web_nav_node.MoveToParent();
						}
					}
					
					//searchPara가 null이 아니고 replace였으면
					if(bChanged == true)
					{
						// The rewrite serializes the static objects, which now hold the replaced
						// values, so every match found in this pass is saved at once.
						createMsgSenderFile(ref root, ref prjName);
					}
				}
			}
			catch(SystemException)
			{
				//searchPara == null 일 때 : 신규 프로젝트 로딩 시
				if(searchPara == null)
				{
					// Any SystemException, including XML parse and file errors, leaves the
					// settings filled only as far as parsing got; only a plain load shows the
					// error together with its code.
					MessageBox.Show(resourceManager.GetString("MSG_READING_ERROR") + "(" + EXCEPTION_CODE.InitMsgSender + ")");
				}
			}
			finally
			{
				// Runs on success and failure alike, so the decrypted copy never outlives the
				// call.
				if(File.Exists(strOriginalDecrypt))
				{
					File.Delete(strOriginalDecrypt);
				}
			}
			
			return arrSearchedPos;
		}
		
		/// <summary>
		/// The ref parameters are only read here. Writes the non-null static settings as indented
		/// XML to a timestamped temporary file, in the encoding from Common.getEUCKREncoding. It
		/// then encrypts that file onto DATA\&lt;project&gt;.mml and deletes the temporary one, and
		/// it creates the DATA folder first when it is missing.
		/// </summary>
		private void createMsgSenderFile(ref string strRoot, ref string strPrjName)
		{
			Encoding enc = Common.getEUCKREncoding();
			
			string strDir = string.Format(@"{0}{1}\DATA\", strRoot, strPrjName);
			string strPrjFullPath = string.Format(@"{0}{1}.mml", strDir, strPrjName);
			string strOriginalFullPath = string.Format(@"{0}{1}\DATA\{2}.tmp", strRoot, strPrjName, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
			
			if(Directory.Exists(strDir) == false)
			{
				Directory.CreateDirectory(strDir);
			}
			
			XmlTextWriter originalXmlWriter = new XmlTextWriter(strOriginalFullPath, enc);
			originalXmlWriter.Formatting = Formatting.Indented;

			originalXmlWriter.WriteStartDocument();

			originalXmlWriter.WriteStartElement("MSGSENDER");
			originalXmlWriter.WriteAttributeString("version", getVersion().ToString());
			
			{//version: 1
				if(m_msgSenerInfo != null)
				{
					string strSenderTelNo = m_msgSenerInfo.getSenderTelNo();
					originalXmlWriter.WriteStartElement("SENDER");
					originalXmlWriter.WriteAttributeString("telno", strSenderTelNo);
					originalXmlWriter.WriteEndElement();
				}
			}

			{//version: 2
				if(m_deviceInfo != null)
				{
					// getUse returns a bool here while setUse takes an int, so true is stored as
					// "1" and false as "0".
					int iEnable = (m_deviceInfo.getUse() ? 1 : 0);
					int iMsgSenderType = m_deviceInfo.getSenderType();
					int iCRM = m_deviceInfo.getCRM();
					string strCOM = m_deviceInfo.getPort();
					string strBaudRate = m_deviceInfo.getBaudRate();
					int iDataBits = m_deviceInfo.getDataBits();
					int iStopBits = m_deviceInfo.getStopBits();
					int iParity = m_deviceInfo.getParity();
					originalXmlWriter.WriteStartElement("DEVICE");
					originalXmlWriter.WriteAttributeString("type", iMsgSenderType.ToString());
					originalXmlWriter.WriteAttributeString("use", iEnable.ToString());
					originalXmlWriter.WriteStartElement("COMPORT");
					originalXmlWriter.WriteAttributeString("number", strCOM);
					originalXmlWriter.WriteEndElement();
					originalXmlWriter.WriteStartElement("BAUDRATE");
					originalXmlWriter.WriteAttributeString("value", strBaudRate);
					originalXmlWriter.WriteEndElement();
					originalXmlWriter.WriteStartElement("DATABITS");
					originalXmlWriter.WriteAttributeString("value", iDataBits.ToString());
					originalXmlWriter.WriteEndElement();
					originalXmlWriter.WriteStartElement("STOPBITS");
					originalXmlWriter.WriteAttributeString("value", iStopBits.ToString());
					originalXmlWriter.WriteEndElement();
					originalXmlWriter.WriteStartElement("PARITY");
					originalXmlWriter.WriteAttributeString("value", iParity.ToString());
					originalXmlWriter.WriteEndElement();
					originalXmlWriter.WriteStartElement("CRM");
					originalXmlWriter.WriteAttributeString("type", iCRM.ToString());
					originalXmlWriter.WriteEndElement();
					originalXmlWriter.WriteEndElement();
				}

				if(m_webInfo != null)
				{
					int iEnable = (m_webInfo.getUse() ? 1 : 0);
					int iMsgSenderType = m_webInfo.getSenderType();
					string strUserID = m_webInfo.getUserID();
					string strPassword = m_webInfo.getPassword();
					originalXmlWriter.WriteStartElement("WEB");
					originalXmlWriter.WriteAttributeString("type", iMsgSenderType.ToString());
					originalXmlWriter.WriteAttributeString("use", iEnable.ToString());
					originalXmlWriter.WriteStartElement("ID");
					originalXmlWriter.WriteAttributeString("value", strUserID);
					originalXmlWriter.WriteEndElement();
					originalXmlWriter.WriteStartElement("PASSWORD");
					originalXmlWriter.WriteAttributeString("value", strPassword);
					originalXmlWriter.WriteEndElement();
					originalXmlWriter.WriteEndElement();
				}
			}

			originalXmlWriter.WriteEndElement();
			originalXmlWriter.WriteEndDocument();

			// Closing flushes the writer and releases the file before encryptFile reads it.
			originalXmlWriter.Close();
			
			FileSecurity.encryptFile(strOriginalFullPath, strPrjFullPath, (string)FileSecurity.fileKeys["MsgSender"]);

			if(File.Exists(strOriginalFullPath))
			{
				File.Delete(strOriginalFullPath);
			}
		}
		
		
		/// <summary>
		/// Opens the settings dialog with the item found by a search, if any. On OK with an open
		/// project, it replaces all three static objects with new ones built from the dialog, saves
		/// them at once and returns true. Cancel, or no open project, returns null and leaves the
		/// settings unchanged.
		/// </summary>
		private Object showSMSConfiguration(Object searchedItem)
		{
			//발신번호 설정창 보이기
			SMSConfigurationForm configForm = new SMSConfigurationForm(searchedItem);
			if(configForm.ShowDialog() == DialogResult.OK)
			{
				ModuleProject pModuleProject = ModuleProject.getInstance();
				string root = (string)(pModuleProject.moduleCommand(0, null));
				string prjName = (string)(pModuleProject.moduleCommand(1, null));
				
				// An empty root or project name means no project is open, so nothing is changed or
				// written.
				if((root != null) && (root.Length > 0)
				   && (prjName != null) && (prjName.Length > 0))
				{
					{//발신번호 인스턴스 생성 및 갱신
						MsgSenderInfo msgSenderInfo = new MsgSenderInfo();
						msgSenderInfo.setSenderTelNo(configForm.getSenderTelNo());
						m_msgSenerInfo = msgSenderInfo;
					}
					
					{//발신디바이스 인스턴스 생성 및 갱신
						DeviceInfo pDeviceInfo = new DeviceInfo();
					
						if(configForm.getUseDevice())
						{
							pDeviceInfo.setUse(1);
						}
						else
						{
							pDeviceInfo.setUse(0);
						}
						
						pDeviceInfo.setPort(configForm.getPort());
						pDeviceInfo.setCRM(configForm.getCRM());
						pDeviceInfo.setBaudRate(configForm.getBaudRate());
						pDeviceInfo.setDataBits(configForm.getDataBits());
						pDeviceInfo.setStopBits(configForm.getStopBits());
						pDeviceInfo.setParity(configForm.getParity());
						
						m_deviceInfo = pDeviceInfo;
					}
					
					{//발신Web 인스턴스 생성 및 갱신
						WebInfo webInfo = new WebInfo();
						if(configForm.getUseWeb())
						{
							webInfo.setUse(1);
						}
						else
						{
							webInfo.setUse(0);
						}
						webInfo.setUserID(configForm.getUserID());
						webInfo.setPassword(configForm.getPassword());
						m_webInfo = webInfo;
					}
					
					// Saving here makes the confirmed dialog take effect on disk without waiting
					// for notiSaved.
					createMsgSenderFile(ref root, ref prjName);
					return true;
				}
				else
				{
					MessageBox.Show(resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
				}
			}
			return null;
		}
		#endregion Method in NSMsgSenderEdit.MsgSenderMain Class

		#region Method of IModuleSharedEdit
		public int getVersion()
		{
			return m_version;
		}

		public void initModule()
		{
			// The entry is added only when absent, so repeated calls leave the existing key alone.
			if(FileSecurity.fileKeys.Contains("MsgSender") == false)
			{
				FileSecurity.fileKeys.Add("MsgSender", "MMLFILES");
			}
		}

		public void releaseModule()
		{
		}
		
		public void updateUI(Object lang)
		{
		}
		
		/// <summary>
		/// Only the MainForm code is handled, and it passes param[0] to the dialog as the searched
		/// item; any other code returns null.
		/// </summary>
		public Object moduleCommand(int code, Object[] param)
		{
	    	switch(code)
	    	{
	    		case (int)PARAM_CODE_MSG_SENDER.MainForm:
		    	{
		    		return showSMSConfiguration(param[0]);
		    	}
	    		
	    	}
			return null;
		}
		#endregion Method of IModuleSharedEdit
				
		#region Method of IProjectCommon
		//프로젝트 및 서브모듈 처리
		public void notiProjectLoaded()
		{
			// A plain load: errors appear as message boxes and the result list is discarded.
			readFile(null);
		}
		
		public void notiSaved()
		{
			ModuleProject pModuleProject = ModuleProject.getInstance();
			string root = (string)(pModuleProject.moduleCommand(0, null));
			string prjName = (string)(pModuleProject.moduleCommand(1, null));
			
			// Writes whatever is in memory; if the last read found no valid root, all three
			// objects are null and the file is rewritten with only the root element.
			createMsgSenderFile(ref root, ref prjName);
		}
		#endregion Method of IProjectCommon
				
		#region Method of ISearchAndReplacable
		public Object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
		{
			// Follows the same read path as a project load, but with matching enabled; a Replace
			// operation also rewrites the file when anything matched.
			return readFile(info);
		}
		#endregion Method of ISearchAndReplacable
	}
}
