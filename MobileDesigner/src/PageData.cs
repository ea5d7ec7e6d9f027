/*
 * Holds one designer page's state: size, scale mode, background color, saved flag, file name and
 * an ordered list of figures. Undoable edits are recorded by snapshotting that state into
 * ActionStep objects on two stacks. Undo and Redo push the current state onto the opposite stack
 * before restoring the popped one. SavePageData writes the page as XML under a PGHEADER root, with
 * each figure writing its own part. OpenPage reads such a file back, checking the root and
 * version, and CreateObjectFromXML builds the figures by numeric type code; in search mode the
 * page path comes from the project module and matches are returned as a list.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Xml;
using System.Xml.XPath;
using System.Drawing;

namespace MobileDesigner
{
    public class PageData
    {
        /// <summary>
        /// Format version written to the PGHEADER version attribute; OpenPage rejects files with a
        /// greater number, so a file marked 3 opens and one marked 4 does not.
        /// </summary>
        public static int version = 3;

        /// <summary>
        /// -1 after InitData; on open it takes the file's version, or -1 when that attribute is not
        /// an integer.
        /// </summary>
        private int pageVersion;
        private System.Windows.Size pageSize;
        private int scaleMode;
        private System.Windows.Media.Color pageColor;
        /// <summary>
        /// Backing field for IsSaved; assign through the property so the explorer bar is reloaded.
        /// </summary>
        private bool isSaved;

        /// <summary>
        /// Holds a generated default name until a save or open replaces it with a full path.
        /// </summary>
        private string fileName = "";

        // Created Shape(Object) List
        private MyArrayList objList = new MyArrayList();

        /// <summary>
        /// Each entry is an ActionStep snapshot of size, scale, color and figure list; Undo moves
        /// the current state to redo_stack and restores from undo_stack, Redo does the reverse.
        /// </summary>
        private Stack undo_stack = new Stack();
        private Stack redo_stack = new Stack();

        /// <summary>
        /// Static, so the counters are shared by every PageData in the process: the first page gets
        /// default suffix 1, the next 2, and a reset through InitData also takes a new number.
        /// </summary>
        private static long fileID = 1;
        private static long objID = 1;

        public PageData()
        {
            // The constructor and a later reset share the same defaults by going through InitData.
            InitData();
        }

        /// <summary>
        /// Resets the page to a fresh document: the size returned by GetPageFitSize(0), white
        /// background, scale mode 3, a new default name, no figures and empty undo and redo stacks.
        /// </summary>
        public void InitData()
        {
            this.pageVersion = -1;
            pageSize = PageViewManager.GetPageFitSize(0);
            pageColor = System.Windows.Media.Color.FromRgb(255, 255, 255);
            scaleMode = 3;

            // Page Save File Name
            this.fileName = String.Format("{0}{1}",
                ResourceClass.rcManager.GetString("DEFAULT_PAGE_NAME"), fileID++);

            // Remove all element
            if (objList != null) objList.Clear();

            // Stack for Undo and Redo
            if (undo_stack != null) undo_stack.Clear();
            if (redo_stack != null) redo_stack.Clear();

            // Set through the property rather than the field so the explorer bar refreshes for the
            // new page.
            this.IsSaved = true;
        }

        public bool IsSaved {
            // Every assignment reloads the explorer bar, even when the value does not change, so
            // each push, pop, save and open triggers a reload.
            set {
                this.isSaved = value;
                ExploreBar.Reload();
            }
            
            get {
                return this.isSaved;
            }
        }

        public string FileName {
            set {
                this.fileName = value;
            }

            get {
                return this.fileName;
            }
        }

        /// <summary>
        /// Numbers come from a static counter shared by all pages, so the first call returns
        /// "Object1" and the second "Object2" whichever page asks.
        /// </summary>
        public static string GetNewObjectName()
        {
            return String.Format("{0}{1}",
                "Object", (objID++).ToString());
        }
        
        public int PageVersion {
            set { pageVersion = value; }
            get { return pageVersion; }
        }

        public System.Windows.Size PageSize
        {
            get { return pageSize; }
        }

        public int Scale
        {
            get { return scaleMode; }
            set { scaleMode = value; }
        }

        public System.Windows.Media.Color PageColor
        {
            get { return pageColor; }
            set { pageColor = value; }
        }

        public Figure LastestSelectedFigure
        {
            // Scans every figure and keeps the selected one with the largest m_nSelectedTime;
            // because the comparison is strict, on a tie the one earlier in the list wins. Returns
            // null when nothing is selected.
            get
            {
                Figure lastest = null;
                foreach (Figure temp in this.objList)
                {
                    if (temp.isSelected())
                    {
                        if (lastest == null ||
                            lastest.m_nSelectedTime < temp.m_nSelectedTime)
                        {
                            lastest = temp;
                        }
                    }
                }

                return lastest;
            }
        }       

        public ArrayList SelectedFigures
        {
            // Returns null instead of an empty list when no figure is selected, so callers must
            // check for null; the order follows objList.
            get
            {
                ArrayList figures = new ArrayList();

                int cnt = 0;
                foreach (Figure temp in this.objList)
                {
                    if (temp.isSelected())
                    {
                        figures.Add(temp);
                        cnt++;
                    }
                }

                if (cnt == 0) return null;

                return figures;
            }
        }

        public void SelectAllFigure(bool isAllSelecting)
        {
            // Selecting walks the list with foreach, while clearing goes by index through
            // GetObjectElementAt; both touch every figure.
            if (isAllSelecting == true)
            {
                if (this.objList != null)
                {
                    foreach (Figure temp in this.objList)
                    {
                        temp.selected(true);
                    }
                }
            }
            else
            {
                int nObjectCnt = this.ObjectSize;
                for (int nIdx = 0; nIdx < nObjectCnt; nIdx++)
                {
                    Figure fig = this.GetObjectElementAt(nIdx);
                    fig.selected(false);
                }
            }
        }

        public int ObjectSize
        {
            get { return objList.Count; }
        }

        public Figure GetObjectElementAt(int n)
        {
            // Returns null for an index past the end: with three figures, n = 2 gives the last one
            // and n = 3 gives null.
            Figure sp = null;
            if (n + 1 <= ObjectSize)
            {
                sp = (Figure)objList[n];
            }
            return sp;
        }

        public int GetObjectIndexAt(Figure obj)
        {
            return objList.IndexOf(obj);
        }

        /// <summary>
        /// pageSize is a struct field, so setting its Width and Height changes the stored value
        /// directly; the size held in undo snapshots is not affected.
        /// </summary>
        public void SetPageSize(int w, int h)
        {
            // Exped Page Area
            pageSize.Width = w;
            pageSize.Height = h;
        }

        // Add a new figure
        public void AddObject(Figure figure)
        {
            objList.Add(figure);
        }

        public void MoveToRearObject(Figure figure)
        {
            // The figure is replaced by a clone placed at the start of the list, so the caller's
            // reference is no longer in the list and later edits must use the list's copy.
            Figure newFigure = (Figure)figure.Clone();
            objList.Remove(figure);
            objList.Insert(0, newFigure);
        }

        public void MoveToFowardObject(Figure figure)
        {
            // As above, but the clone goes to the end of the list.
            Figure newFigure = (Figure)figure.Clone();
            objList.Remove(figure);
            objList.Add(newFigure);
        }

        // Remove a figure
        public void RemoveObject(Figure f)
        {
            // Removes only the first figure for which Figure.Equals returns true; nothing happens
            // for null or when no figure matches.
            if (f == null) return;
            int nObjectCnt = this.ObjectSize;
            for (int nIdx = 0; nIdx < nObjectCnt; nIdx++)
            {
                Figure fig = this.GetObjectElementAt(nIdx);
                if (fig.Equals(f))
                {
                    objList.RemoveAt(nIdx);
                    return;
                }
            }
        }

        // Push a action to Undo Stack
        public void PushUndoStack()
        {
            // Called before a change, so the snapshot holds the state to return to; the page is
            // marked unsaved at once.
            IsSaved = false;

            // The list is cloned so later adds and removes on objList do not alter the list kept
            // in the snapshot.
            ActionStep action = new ActionStep(this.pageSize,
                                                this.scaleMode,
                                                this.pageColor,
                                                (MyArrayList)(this.objList.Clone()));
            undo_stack.Push(action);
        }

        // Push a action to Redo Stack
        public void PushRedoStack()
        {
            IsSaved = false;

            ActionStep action = new ActionStep(this.pageSize,
                                                this.scaleMode,
                                                this.pageColor,
                                                (MyArrayList)(this.objList.Clone()));
                                                
            // Used by Undo to keep the state being left, so Redo can bring it back.
            redo_stack.Push(action);
        }

        // Pop a action from Undo Stack
        public void PopUndoStack()
        {
            IsSaved = false;

            // Stack.Pop throws on an empty stack; Undo checks the count before calling this.
            ActionStep action = (ActionStep)undo_stack.Pop();
            this.pageSize = action.GetSize();
            this.scaleMode = action.GetScaleMode();
            this.pageColor = action.GetColor();
            // The snapshot's list becomes the live list, replacing objList rather than copying
            // into it.
            this.objList = action.GetObjects();
        }

        // Pop a action from Redo Stack
        public void PopRedoStack()
        {
            IsSaved = false;

            ActionStep action = (ActionStep)redo_stack.Pop();
            this.pageSize = action.GetSize();
            this.scaleMode = action.GetScaleMode();
            this.pageColor = action.GetColor();
            this.objList = action.GetObjects();
        }

        // Undo operating
        public void Undo()
        {
            // With nothing to undo the call does nothing, not even changing the tool.
            if (undo_stack.Count < 1)
                return;

            // Restore To Arrow Mouse State When is not in drawing
            if (RibbonBar.Hold == false)
                RibbonBar.SetCurrentTool(FIGURE.ARROW, this);

            PageView.CurrentFigures.Clear();
            // Order matters: the current state must be pushed before the pop overwrites it. With
            // current state B and undo stack [A], Undo pushes B onto redo and restores A; Redo
            // then pushes A back onto undo and restores B.
            PushRedoStack();
            PopUndoStack();
        }

        // Redo operating
        public void Redo()
        {
            if (redo_stack.Count < 1)
                return;

            // Restore To Arrow Mouse State When is not in drawing
            if (RibbonBar.Hold == false)
                RibbonBar.SetCurrentTool(FIGURE.ARROW, this);

            PageView.CurrentFigures.Clear();
            // Goes through PushUndoStack, which also marks the page unsaved.
            PushUndoStack();
            PopRedoStack();
        }

        // Write Page Save File
        public int SavePageData(String name)
        {
            String fullPath = name;

            // An empty name fails before any path parsing.
            if (name == "") return (int)RETURN_VAL.OPERATION_FAIL;

            // Analyze Name of Page Save File
            String dwName = Path.GetDirectoryName(fullPath);
            String fileName = Path.GetFileNameWithoutExtension(fullPath);
            String fileExt = Path.GetExtension(fullPath);

            // Only the base name is uppercased, so "C:\pages\home.pgl" is saved as
            // "C:\pages\HOME.pgl" with the directory and extension unchanged.
            fileName = fileName.ToUpper();

            // Search Blank & Special Characters
            if (Regex.IsMatch(fileName,
            @"[\s~!@#$%\^&\*()\-\+=\|\\{\[\}\]\:\;""\',<\.>/\?]+"))
            {
                // Any whitespace or listed punctuation in the base name, including '.' and '-',
                // gives the invalid-argument code; letters, digits and '_' pass.
                return (int)RETURN_VAL.OPERATION_INVALIDE_ARG;
            }
            
            // Check Page Save File Path
            if (dwName == null || dwName.Length <= 0 ||
                fileName == null || fileName.Length <= 0 ||
                fileExt == null || fileExt.Length <= 0)
            {
                // A directory, a name and an extension are all required, so a bare "HOME.pgl" with
                // no directory fails.
                return (int)RETURN_VAL.OPERATION_FAIL;
            }

            // Create Page Name
            fullPath = String.Format("{0}\\{1}{2}", dwName, fileName, fileExt);

            // Create XML File
            FileInfo fileinfo = new FileInfo(fullPath);

            XmlTextWriter xmlWriter = new XmlTextWriter(fullPath, NSCommon.Common.getEUCKREncoding());

            // The origin is fixed at 0,0 and the size is truncated to whole numbers, so a width of
            // 320.7 is written as 320.
            Rect pageRect = new Rect(0, 0, (int)this.pageSize.Width, (int)this.pageSize.Height);

            // Six lowercase hex digits in RRGGBB order with alpha dropped, e.g. R=255, G=128, B=0
            // gives "ff8000"; OpenPage restores alpha as 255.
            String bgcolor = String.Format("{0:x2}{1:x2}{2:x2}", pageColor.R, pageColor.G, pageColor.B);

            // Struct XML File
            xmlWriter.Formatting = Formatting.Indented;
            xmlWriter.WriteStartDocument();

            xmlWriter.WriteStartElement("PGHEADER");
            xmlWriter.WriteAttributeString("version", version.ToString());
            xmlWriter.WriteAttributeString("bgcolor", bgcolor);
            xmlWriter.WriteAttributeString("x", pageRect.getLeft().ToString());
            xmlWriter.WriteAttributeString("y", pageRect.getTop().ToString());
            xmlWriter.WriteAttributeString("width", pageRect.getWidth().ToString());
            xmlWriter.WriteAttributeString("height", pageRect.getHeight().ToString());
            xmlWriter.WriteAttributeString("scale", this.scaleMode.ToString());

            // Write Shapes(Objects)
            for (int nIdx = 0; nIdx < this.objList.Count; nIdx++)
            {
                Figure fig = (Figure)this.objList[nIdx];
                // Figures are written in list order inside the open PGHEADER element; each
                // xmlCreate returns the writer, which is kept for the next figure.
                xmlWriter = fig.xmlCreate(dwName, xmlWriter);
            }

            // The header is closed only after every figure, so the figures end up nested inside
            // it.
            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Close();

            // After writing, the page takes the rebuilt path with the uppercased name, and the
            // title and saved flag follow.
            this.FileName = fullPath;
            RibbonBar.SetTitle(this.FileName);

            IsSaved = true;

            return (int)RETURN_VAL.OPERATION_SUCCESS;
        }

        // Read Page Save File
        public Object OpenPage(String fileName, Object searchPara)
        {
            // Returns a boxed RETURN_VAL code on most paths, or an ArrayList of matches when run
            // in search mode and matches were found.
            String pageDir;
            String fullPath;
            ArrayList searchList = new ArrayList();

            // Analyze Page Save File From Search
            if (searchPara != null)
            {
                // Search mode builds the path from the project root and project name.
                NSSharedEdit.ModuleProject moduleProject = NSSharedEdit.ModuleProject.getInstance();

                String strRootProjectPath = (String)moduleProject.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetRootProjectPath, null);
                String strProjectName = (String)moduleProject.moduleCommand((int)NSSharedEdit.PARAM_CODE_PROJECT.GetProjectName, null);
                if (
                    (strRootProjectPath != null && strRootProjectPath.Length > 0) ||
                    (strProjectName != null && strProjectName.Length > 0)
                )
                {
                    pageDir = String.Format("{0}{1}", strRootProjectPath, strProjectName);
                    // The search path joins root path and project name with no separator, then
                    // appends the page name with a ".pgl" extension; it fails only when both parts
                    // are empty.
                    fullPath = String.Format("{0}\\{1}.pgl", pageDir, fileName);
                }
                else
                {
                    return (int)RETURN_VAL.OPERATION_FAIL;
                }
            }
            
            // Analyze Page Save File From Explorer
            else
            {
                // Explorer mode opens the given path directly and uses its directory as the page
                // directory.
                pageDir = Path.GetDirectoryName(fileName);
                fullPath = fileName;
            }

            try
            {
                XPathDocument pgDoc = new XPathDocument(fullPath);
                XPathNavigator pageNavigator = pgDoc.CreateNavigator();
                // The document must have exactly one PGHEADER root; otherwise a PRJHEADER root
                // marks a project file and anything else a wrong document.
                XPathNodeIterator pageIter = pageNavigator.Select("/PGHEADER");

                // Check Page Save File 
                if (pageIter.Count != 1)
                {
                    XPathNodeIterator projectIter = pageNavigator.Select("/PRJHEADER");
                    if (projectIter.Count == 1)
                    {
                        // Project Save File
                        return (int)RETURN_VAL.PAGE_OPERATION_DIFF_FILE_DOCUMENT;
                    }
                    else
                    {
                        // Other File
                        return (int)RETURN_VAL.PAGE_OPERATION_WRONG_PAGE_DOCUMENT;
                    }
                }
                // Moves onto the header element so Current can read its attributes.
                pageIter.MoveNext();

                // Get Page Save File
                String strVersion = pageIter.Current.GetAttribute("version", "");
                String strBgColor = pageIter.Current.GetAttribute("bgcolor", "");
                String strX = pageIter.Current.GetAttribute("x", "");
                String strY = pageIter.Current.GetAttribute("y", "");
                String strWidth = pageIter.Current.GetAttribute("width", "");
                String strHeight = pageIter.Current.GetAttribute("height", "");
                String strScale = pageIter.Current.GetAttribute("scale", "");

                // Check Page Save File Version
                int iVersion = -1;
                // A missing or non-numeric version becomes -1, which is still accepted because -1
                // is not greater than version.
                if (!int.TryParse(strVersion, out iVersion))
                {
                    iVersion = -1;
                }
                if (iVersion > version)
                {
                    // Incompatibility Save File
                    return (int)RETURN_VAL.PAGE_OPERATION_WRONG_VERSION;
                }
                PageVersion = iVersion;

                // Set Page Save File Infomation
                Rectangle pageRect = new Rectangle(int.Parse(strX), int.Parse(strY), int.Parse(strWidth), int.Parse(strHeight));
                // int.Parse throws FormatException on a missing or non-numeric x, y, width or
                // height; that is a SystemException, so the catch below returns failure. Only
                // width and height are kept.
                SetPageSize(pageRect.Width, pageRect.Height);
               
                int nScale;
                // A missing or non-numeric scale falls back to FIT_PAGE.ACTUAL_SIZE.
                if (!int.TryParse(strScale, out nScale)) nScale = (int)FIT_PAGE.ACTUAL_SIZE;
                Scale = nScale;

                // bgcolor needs at least six hex characters; a shorter value makes Substring
                // throw, which is also caught below. Alpha is set to 255.
                int nPageBgclrR = int.Parse(strBgColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                int nPageBgclrG = int.Parse(strBgColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                int nPageBgclrB = int.Parse(strBgColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                // Figures read next are appended to objList as it stands; nothing in this method
                // clears it first.
                pageColor = System.Windows.Media.Color.FromArgb(255, (byte)nPageBgclrR, (byte)nPageBgclrG, (byte)nPageBgclrB);

                // Read Shapes(Objects)
                Object retVal = CreateObjectFromXML(pageNavigator.Select("/PGHEADER/OBJBASE"), pageDir, searchPara);

                // When Search And Replace Property Is Active
                NSSharedEdit.SEARCH_AND_REPLACE_INFO info;
                // When CreateObjectFromXML found no matches it returns true, so even in search
                // mode the else branch runs and the page is marked saved.
                if (searchPara != null && retVal.GetType() == typeof(ArrayList))
                {
                    searchList.AddRange((ArrayList)retVal);
                    info = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)searchPara;

                    // A Replace operation writes the page back to the same path, whose base name
                    // SavePageData uppercases.
                    if (info.Operation == (int)NSSharedEdit.SEARCH_AND_REPLACE_OPERATION.Replace)
                        SavePageData(fullPath);

                    FileName = fullPath;
                    return searchList;
                }
                else
                {
                    FileName = fullPath;
                    this.IsSaved = true;
                }
            }
            catch (SystemException)
            {
                // The error box is shown only when opening from the explorer; in search mode the
                // failure code is returned silently.
                if (searchPara == null)
                {
                    System.Windows.Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_READ_ERROR_PAGE") + "(" + NSSharedEdit.EXCEPTION_CODE.OpenPage + ")");
                }

                return (int)RETURN_VAL.OPERATION_FAIL;
            }

            return (int)RETURN_VAL.OPERATION_SUCCESS;
        }

        // Create Figure Using Page Save File Data
        public Object CreateObjectFromXML(XPathNodeIterator iter, String pageDir, Object searchPara)
        {
            // Returns an ArrayList of matches when any figure reported some, otherwise a boxed
            // true.
            ArrayList searchList = new ArrayList();

            while (iter.MoveNext())
            {
                Figure figure = null;

                String strType = iter.Current.GetAttribute("type", "");
                // A missing or non-numeric type makes int.Parse throw; unknown codes leave figure
                // null and the element is skipped.
                int nType = (int.Parse(strType));

                if (nType == (int)FIGURE.LINE)
                {
                    figure = new LineFigure();
                }
                else if (nType == (int)FIGURE.FREELINE)
                {
                    figure = new FreeLineFigure();
                }
                else if (nType == (int)FIGURE.POLYLINE)
                {
                    figure = new PolyLineFigure();
                }
                else if (nType == (int)FIGURE.RECT)
                {
                    figure = new RectFigure();
                }
                else if (nType == (int)FIGURE.ROUNDRECT)
                {
                    figure = new RoundRectFigure();
                }
                else if (nType == (int)FIGURE.OVAL)
                {
                    figure = new OvalFigure();
                }
                else if (nType == (int)FIGURE.IMAGE)
                {
                    figure = new ImageFigure();
                }
                else if (nType == (int)FIGURE.TAGVAL)
                {
                    figure = new TagValFigure();
                }
                else if (nType == (int)FIGURE.TEXT)
                {
                    figure = new TextFigure();
                }
                else if (nType == (int)FIGURE.ARC)
                {
                    figure = new ArcFigure();
                }
                else if (nType == (int)FIGURE.CHORD)
                {
                    figure = new ChordFigure();
                }
                else if (nType == (int)FIGURE.FAN)
                {
                    figure = new FanFigure();
                }

                if (figure != null)
                {
                    // A figure is added only when setObjectFromXML returns non-null; in search
                    // mode that result must be an ArrayList of matches.
                    Object retVal = figure.setObjectFromXML(iter.Current, pageDir, searchPara);

                    if (retVal != null)
                    {
                        objList.Add(figure);

                        if (searchPara != null)
                        {
                            searchList.AddRange((ArrayList)retVal);
                        }
                    }
                }

            }

            // An empty match list returns true instead of an empty list, which OpenPage treats as
            // a normal load.
            if (searchList.Count > 0)
            {
                return searchList;
            }

            return true;
        }
    }
}
