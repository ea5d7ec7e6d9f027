/*
 * Keeps the project's tag list for the DB module and stores it in a per-project .dml XML file in
 * which each dotted tag name becomes nested GROUP elements ending in a TAG element. readFile loads
 * that file into m_DBList, which is a sorted set of upper-cased tag paths. During search and
 * replace it also renames matching tags and rewrites the file. createDBFile builds the XML from
 * the tag list returned by ModuleDB command 1. Other modules reach the list through moduleCommand.
 * The static tree helpers turn the same dotted names into TreeView group and tag nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Reflection;
using NSSharedEdit;
using NSCommon;

namespace NSDBEdit
{
	public class DBMain : IModuleSharedEdit, IProjectCommon, ISearchAndReplacable
	{
		#region " public 변수 정의 "
		public static ResourceManager resourceManager = new ResourceManager("NSDBEdit.ResourceMain", Assembly.GetExecutingAssembly());
		public static CultureInfo moduleLang = Thread.CurrentThread.CurrentCulture;

		/// <summary>
		/// The number written into the DBHEADER version attribute by createDBFile. readFile treats
		/// a missing or non-numeric version as 1 and reads version 2 as a nested GROUP/TAG
		/// structure.
		/// </summary>
		private static int m_version = 2;
		#endregion

		#region " private 변수 정의 "
		/// <summary>
		/// Used as an ordered set: keys are tag paths and every value is null, so ContainsKey
		/// checks stop duplicate adds.
		/// </summary>
		SortedList m_DBList = new SortedList();
		#endregion

		#region " 삭제예정 "
		/// <summary>
		/// Splits item at its first dot and recurses on the rest. For "A.B" it finds or makes group
		/// A, gets leaf B from the recursive call and adds it under A, then returns A for the
		/// caller to attach. Matching is case-insensitive and new nodes get upper-case text and
		/// name. A leaf that already exists returns null, so the caller adds nothing.
		/// </summary>
		public static TreeNode MakeNodes (Object ctrl, string item, TreeNode parent)
		{
			// item is the URL of a DB file the form of Tagname.tagdata.
			// So this function is to make dwrn tree with Tagname
			// If item doesn't have '.' it means there's only Tagname.

			int p = item.IndexOf('.');

			// here find one tag.
			if (p == -1)
			{
				bool bFind = false;

				// check same item.
				if (parent != null && parent.Nodes != null)
				{
					foreach (TreeNode node in parent.Nodes)
					{
						if (node.Text.ToUpper() == item.ToUpper())
						{
							bFind = true;
							break;
						}
					}
				}
				else
				{
					// With no parent node, duplicates are checked against the TreeView's top-level
					// nodes, so ctrl must be a TreeView here.
					foreach (TreeNode node in ((TreeView)ctrl).Nodes)
					{
						if (node.Text.ToUpper() == item.ToUpper())
						{
							bFind = true;
							break;
						}
					}
				}

				if (bFind == false)
				{
					TreeNode node = new TreeNode();
					node.Text = item.ToUpper();
					node.Name = item.ToUpper();
					node.ImageIndex = INDEX_TAGNAME;
					node.SelectedImageIndex = INDEX_TAGNAME;

					// 이 변수는 하위 루프에서 모든 하위 대그들을 그룹 노드에 add하기 위해서 사용된다.
					return node;
				}
				return null;
			}
			else
			{
				// get first group name
				string name2 = item.Substring(0, p);
				TreeNode node2 = null;

				if (parent != null)
				{
					foreach (TreeNode node in parent.Nodes)
					{
						if (node.Text.ToUpper() == name2.ToUpper())
						{
							node2 = node;
							break;
						}
					}
				}
				else
				{
					foreach (TreeNode node in ((TreeView)ctrl).Nodes)
					{
						if (node.Text.ToUpper() == name2.ToUpper())
						{
							node2 = node;
							break;
						}
					}
				}

				if (node2 == null)
				{
					node2 = new TreeNode();
					node2.Text = name2.ToUpper();
					node2.Name = name2.ToUpper();
					node2.ImageIndex = INDEX_GROUP;
					node2.SelectedImageIndex = INDEX_GROUP;
				}

				// 이 부분은 생각 보다 중요하다. 그룹노드를 0 level을 0, 1 level을 1등으로 정의하는 경우 자식노드의 수행결과는
				// 무조건 자식노드에게 돌아ㅏ간다. 즉 MakeNodes()안에서 무조건 무엇인가를 리턴하고, 이곳에서 MakeNodes()를 호출
				// 한 노드가 리턴 받은 값을 자신의 자식노드로 add한다.
				// 여기서 중요한 것은 넘어온 node와 자신이 만든 새로운 node에 동일한 key가 있을 경우에 대한 처리이다.

				TreeNode node3 = MakeNodes(ctrl, item.Substring(p + 1), node2);

				if (node3 != null)
				{
					if (!node2.Nodes.Contains(node3))
					{
						node2.Nodes.Add(node3);
					}
				}

				return node2;
			}

		}

		/// <summary>
		/// Collects nodes depth-first into lst. A node whose ImageIndex is INDEX_TAGNAME is added
		/// and ends that branch; any other node is added and then its children are visited. Groups
		/// therefore appear in lst before their own tags.
		/// </summary>
		public static void SearchTagsInNode(TreeNode node, ref ArrayList lst)
		{
			// If node is a tag insert this node to lst because this leef level.
			if (node == null)
			{
				return;
			}

			if (node.ImageIndex == INDEX_TAGNAME)
			{
				lst.Add(node);
				return;
			}

			if (node.Nodes != null)
			{
				lst.Add(node);

				foreach (TreeNode tmpNode in node.Nodes)
				{
					SearchTagsInNode(tmpNode, ref lst);
				}
			}
		}
		#endregion

		#region " private 함수정의 "
		/// <summary>
		/// Adds one dotted tag path under DBHEADER. For "A.B.C" it finds or creates GROUP A under
		/// the root and then GROUP B under A, and moves rootNode down each time. It then adds TAG C
		/// under B unless a TAG with that name is already there. A null or blank path leaves the
		/// document unchanged.
		/// </summary>
		private void insertTagToXml(String path, XmlDocument xd)
		{
			String xpath = "//DBHEADER";
			XmlNode rootNode = xd.SelectSingleNode(xpath);

			// DB file 에 Tag 가 없는 경우 Group Header만 만들어진다.
			// Tag 가 Tag1.Tag2.Tag3 형태인 경우
			// .DML file에는 <GROUP NAME="TAG1"> <GROUP NAME="TAG2"> <TAG NAME="TAG3"/> </GROUP> </GROUP> 형태로 저장.
			if (path != null && path.Trim().Length > 0)
			{
				XmlNode tmpNode = null;
				String[] partString = path.Split('.');
				int iIndex = 0;
				if (partString.Length > 1)
				{
					for (int len = partString.Length - 1; iIndex < len; iIndex++)
					{
						xpath += String.Format("/GROUP[@name={0}]", xpathLiteral(partString[iIndex]));

						tmpNode = xd.SelectSingleNode(xpath);
						if (tmpNode == null)
						{
							XmlElement groupNode = xd.CreateElement("GROUP");
							groupNode.SetAttribute("name", partString[iIndex]);
							rootNode.AppendChild(groupNode);
						}

						// Re-selecting with the extended xpath makes the group just created or
						// found the parent for the next level.
						rootNode = xd.SelectSingleNode(xpath);
					}
				}

				xpath += String.Format("/TAG[@name={0}]", xpathLiteral(partString[iIndex]));
				tmpNode = xd.SelectSingleNode(xpath);

				if (tmpNode == null)
				{
					XmlElement tagNode = xd.CreateElement("TAG");
					tagNode.SetAttribute("name", partString[iIndex]);
					rootNode.AppendChild(tagNode);
				}
			}
		}

		/// <summary>
		/// Wraps s as an XPath string literal so quotes in a tag name cannot break the predicate.
		/// If s has no single quote it uses single quotes; otherwise, if it has no double quote, it
		/// uses double quotes. When s has both, as in a'b"c, it becomes concat('a',"'",'b"c').
		/// </summary>
		private static string xpathLiteral(string s)
		{
			if (s.IndexOf('\'') < 0)
				return "'" + s + "'";
			if (s.IndexOf('"') < 0)
				return "\"" + s + "\"";
			return "concat('" + s.Replace("'", "',\"'\",'") + "')";
		}

		// DB 파일 생성
		private bool createDBFile()
		{
			// Stays false when the project path or name is empty or the write throws; callers use
			// false to show the no-open-project message.
			bool result = false;

			ModuleProject pm = ModuleProject.getInstance();

			string prjPath = (String)pm.moduleCommand(0, null);
			string prjName = (String)pm.moduleCommand(1, null);

			if (prjPath != null && prjPath.Length > 0 && prjName != null && prjName.Length > 0)
			{
				// The file ends up at prjPath + prjName + "\" + prjName + ".dml"; this is the same
				// path readFile opens.
				string tempPath = prjPath + prjName + "\\";
				if (!Directory.Exists(tempPath))
				{
					Directory.CreateDirectory(tempPath);
				}

				XmlDocument xmlDoc = new XmlDocument();
				// The header carries the current version, so a file written here is always read
				// back through the version-2 branch.
				xmlDoc.LoadXml(String.Format("<?xml version='1.0' encoding='euc-kr'?><DBHEADER version='{0}'/>", getVersion().ToString()));

				ModuleDB mdb = ModuleDB.getInstance();
				SortedList dblist = (SortedList)mdb.moduleCommand(1, null);

				foreach (Object key in dblist.Keys)
				{
					insertTagToXml((string)key, xmlDoc);
				}

				try
				{
					// Written with the encoding from Common.getEUCKREncoding so it matches the
					// euc-kr declaration in the header.
					XmlTextWriter wtr = new XmlTextWriter(tempPath + prjName + ".dml", Common.getEUCKREncoding());
					wtr.Formatting = Formatting.Indented;
					xmlDoc.WriteContentTo(wtr);
					wtr.Close();
					result = true;
				}
				catch (System.Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
			return result;
		}

		#endregion

		#region " public command 정의 "
		private object getDBList()
		{
			return m_DBList;
		}

		private object removeTag(string tagname)
		{
			if (m_DBList.ContainsKey(tagname))
			{
				m_DBList.Remove(tagname);
			}

			return null;
		}

		private object clearDBList()
		{
			m_DBList.Clear();
			return null;
		}

		/// <summary>
		/// When the dialog returns OK, the dialog's tag list replaces m_DBList and the file is
		/// rewritten. On cancel, both stay as they were.
		/// </summary>
		private object showRegTagConfiguration(object searchedItem)
		{
			FormRegTag frm = new FormRegTag(searchedItem);
			if (DialogResult.OK == frm.ShowDialog())
			{
				m_DBList.Clear();
				foreach (string key in frm.GetTagList().Keys)
				{
					m_DBList.Add(key, null);
				}

				if (!createDBFile())
				{
					MessageBox.Show(resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
				}
			}
			return null;
		}

		private object showDBTagList(Object tb)
		{
			TagListForm frm = new TagListForm();

			if (frm.ShowDialog() == DialogResult.OK)
			{
				((TextBox)tb).Text = frm.selectedTagName();
			}

			return null;
		}
		#endregion


		/// <summary>
		/// Walks the children of xmlNode. A TAG child adds path plus its upper-cased name, and any
		/// other child recurses with path extended by its name and a dot. For example, GROUP a
		/// holding TAG b gives "A.B". It returns true only when a Replace operation changed at
		/// least one name.
		/// </summary>
		private bool addXmlNodeToList(XmlNode xmlNode, string path, object searchPara, ref ArrayList rstList)
		{
			bool bChanged = false;

			if (xmlNode.HasChildNodes)
			{
				XmlNodeList lst = xmlNode.ChildNodes;
				for (int i = 0; i < lst.Count; i++)
				{
					XmlNode childNode = xmlNode.ChildNodes[i];
					XmlAttributeCollection attr = childNode.Attributes;
					XmlAttribute nameAttr = attr["name"];

					// TAG인 경우만 list에 add 처리
					if (childNode.Name == "TAG")
					{
						String tagName = String.Format("{0}{1}", path, nameAttr.Value.ToUpper());

						if (tagName != null && tagName.Length > 0)
						{
							// 이부분에 find and replace 수행
							if (searchPara != null)
							{
								SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;
								// A non-null result means the name matched. The match is recorded,
								// and the returned string is what goes into m_DBList.
								string chagedStr = SharedEdit.SearchAndReplace(tagName, info);

								if (chagedStr != null)
								{
									if (info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
									{
										bChanged = true;
									}

									SEARCH_AND_REPLACE_RESULT rst;
									rst.Module = (int)MODULES.DB;
									rst.FileName = "*Configuration*";
									rst.Ref = chagedStr;
									rst.Location = "TAG";
									rst.SearchedStr = tagName;

									rstList.Add(rst);
									tagName = chagedStr;
								}
							}

							if (!m_DBList.ContainsKey(tagName))
							{
								m_DBList.Add(tagName, null);
							}
						}
					}
					else
					{
						string partialPath = String.Format("{0}{1}.", path, nameAttr.Value.ToUpper());
						if (addXmlNodeToList(childNode, partialPath, searchPara, ref rstList) == true)
							bChanged = true;
					}
				}
			}
			return bChanged;
		}

		/// <summary>
		/// Clears the list, then loads tags from the project's .dml file and returns the list of
		/// search results, which is empty when searchPara is null. If that file is missing, an
		/// older file in the DATA subfolder is decrypted to the new path and deleted; if neither
		/// exists, an empty file is created.
		/// </summary>
		private object readFile(object searchPara)
		{
			clearDBList();
			ModuleProject pm = ModuleProject.getInstance();

			// 여기에 설정된 path, name은 dir만의 parameter
			string prjPath = (String)pm.moduleCommand(0, null);
			string prjName = (String)pm.moduleCommand(1, null);

			string strFilename = String.Format("{0}{1}\\{1}.dml", prjPath, prjName);
			ArrayList rstList = new ArrayList();

			try
			{
				if (!File.Exists(strFilename))
				{
					string oldFile = String.Format("{0}{1}\\DATA\\{1}.dml", prjPath, prjName);

					if (!File.Exists(oldFile))
					{
						if (!createDBFile())
						{
							if (searchPara == null)
							{
								MessageBox.Show(resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
							}
						}
					}
					else
					{
						// Uses the key that initModule registers under "DB", so initModule must
						// run before a legacy file can be converted.
						FileSecurity.decryptFile(oldFile, strFilename, (string)FileSecurity.fileKeys["DB"]);
						File.Delete(oldFile);
					}
				}

				XPathDocument xmlDoc = new XPathDocument(strFilename);
				XPathNavigator xmlNavi = xmlDoc.CreateNavigator();
				XPathNodeIterator hdi = xmlNavi.Select("/DBHEADER");

				if (hdi.Count != 1)
				{
					MessageBox.Show(resourceManager.GetString("MSG_INVALID_FILE_FORMAT"));
				}
				else
				{
					hdi.MoveNext();
					// check search and replace에서 하나라도 바뀌었으면 true.
					bool bChanged = false;

					string strVer = hdi.Current.GetAttribute("version", "");
					int ver = -1;
					// A missing or unparsable version falls back to 1.
					if (strVer == null || !int.TryParse(strVer, out ver))
					{
						ver = 1;
					}

					if (ver == 1)
					{
						// 명시적으로 /DBHEADER/TAG라고 쓰지 않으면 객체 리터레이터에 포함되지 않는다.
						XPathNodeIterator iter = xmlNavi.Select("/DBHEADER/TAG");

						while (iter.MoveNext())
						{
							// 검색 조건 적용시 xml을 다시 작성해야하기 때문에 검색 조건 테스트 부분 추가.
							XPathNavigator lineValue = iter.Current;

							lineValue.MoveToChild("TAG", "");
							string str = lineValue.GetAttribute("name", "");

							if (str != null && str.Length > 0)
							{
								// 이부분에 find and replace 수행
								if (searchPara != null)
								{
									SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;
									string chagedStr = SharedEdit.SearchAndReplace(str, info);

									if (chagedStr != null)
									{
										if (info.Operation == (int)SEARCH_AND_REPLACE_OPERATION.Replace)
										{
											bChanged = true;
										}

										SEARCH_AND_REPLACE_RESULT rst;
										rst.Module = (int)MODULES.DB;
										rst.FileName = "*Configuration*";
										rst.Ref = chagedStr;
										rst.Location = "TAG";
										rst.SearchedStr = str;

										rstList.Add(rst);
										str = chagedStr;
									}
								}

								if (!m_DBList.ContainsKey(str))
								{
									m_DBList.Add(str, null);
								}
							}
						}
					}
					else if (ver == 2)
					{
						XmlDocument doc = new XmlDocument();
						doc.Load(strFilename);
						if (addXmlNodeToList(doc.DocumentElement, "", searchPara, ref rstList) == true)
							bChanged = true;
					}

					// file changed
					if (bChanged == true)
					{
						// After a replacement the file is rebuilt so that the renamed tags are
						// saved to disk.
						createDBFile();
					}
				}
			}
			catch (SystemException)
			{
				// Any SystemException from the steps above, including file and XML errors, ends
				// here, and rstList is returned with whatever it held so far.
				MessageBox.Show(resourceManager.GetString("MSG_READING_ERROR") + "(" + EXCEPTION_CODE.InitDBList + ")");
			}

			return rstList;
		}

		// ModuleInterface.cs에 정의된 메소드들을 정의

		public int getVersion()
		{
			return m_version;
		}
		/// <summary>
		/// Image indexes for tree nodes; SearchTagsInNode uses INDEX_TAGNAME to tell tags from
		/// groups.
		/// </summary>
		public static int INDEX_GROUP = 0;
		public static int INDEX_TAGNAME = 1;

		/// <summary>
		/// Registers the "DB" decryption key only once, so calling this again does not throw on a
		/// duplicate key.
		/// </summary>
		public void initModule()
		{
			if (!FileSecurity.fileKeys.Contains("DB"))
			{
				FileSecurity.fileKeys.Add("DB", "DMLFILES");
			}
		}

		public void releaseModule()
		{
		}

		public void updateUI(Object lang)
		{
			// lang must be a CultureInfo, or the cast throws.
			moduleLang = (CultureInfo)lang;
		}


		// command
		public Object moduleCommand(int code, Object[] param)
		{
			// The commands MainForm, RemoveTag and ShowDBTagList read param[0], so param must have
			// at least one element for them. An unknown code returns null.
			PARAM_CODE_DB cmd = (PARAM_CODE_DB)code;
			switch (cmd)
			{
				case PARAM_CODE_DB.MainForm: return showRegTagConfiguration(param[0]);
				case PARAM_CODE_DB.GetDBList: return getDBList();
				case PARAM_CODE_DB.RemoveTag: return removeTag((string)(param[0]));
				case PARAM_CODE_DB.ClearDBList: return clearDBList();
				case PARAM_CODE_DB.ShowDBTagList: return showDBTagList(param[0]);
				default: return null;
			}
		}

		// implement ProjectCommon interface

		public void notiProjectLoaded()
		{
			// disk에서 읽어 오거나 search and replace 결과 창으로 데이타를 받아 온다.
			readFile(null);
		}

		public void notiSaved()
		{
			// XML 파일을생성한다.
			if (createDBFile() == false)
			{
				MessageBox.Show(resourceManager.GetString("MSG_NO_OPEN_PROJECT"));
			}
		}

		// iSeachAndReplacable 은 changed 리스트를 반환한다.
		public object searchAndReplace(SEARCH_AND_REPLACE_INFO info)
		{
			// Runs a full reload with the search info applied and returns the list of
			// SEARCH_AND_REPLACE_RESULT values.
			return readFile(info);
		}
	}

}
