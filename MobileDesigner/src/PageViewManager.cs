using System;
using System.Collections;
using System.IO;
using System.Windows;
using System.Windows.Media.Imaging;
using NSSharedEdit;

using Forms = System.Windows.Forms;

namespace MobileDesigner
{
    /// <summary>
    /// Page store of the designer: it keeps the pages opened or saved in this session (PageData,
    /// one per file) and hands each page action of the shown view to its PageData.
    /// </summary>
    public class PageViewManager
    {
        private static PageViewManager instance = null;

        /// <summary>
        /// Page sizes offered for a new page and in the page properties; index 0 is the default.
        /// </summary>
        public static readonly Size[] PageFitSizes = {
            new Size(480, 800), new Size(320, 480), new Size(640, 960),
            new Size(720, 1280), new Size(768, 1024), new Size(800, 1280) };

        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".bmp", ".gif", ".png" };

        private ArrayList pageDataList = new ArrayList();

        public static PageViewManager GetInstance
        {
            get
            {
                if (instance == null)
                    instance = new PageViewManager();
                return instance;
            }
        }

        public static Size GetPageFitSize(int index)
        {
            return PageFitSizes[index];
        }

        // Page shown in the work space, or null
        private static PageData CurrentPage
        {
            get
            {
                PageView view = MainWindow.CurrentView;
                return view == null ? null : view.pageData;
            }
        }

        // Folder of the open project: root path + project name
        private static string ProjectDirectory()
        {
            ModuleProject mp = ModuleProject.getInstance();
            string path = (string)mp.moduleCommand((int)PARAM_CODE_PROJECT.GetRootProjectPath, null);
            string name = (string)mp.moduleCommand((int)PARAM_CODE_PROJECT.GetProjectName, null);
            return string.Format("{0}{1}", path, name);
        }

        private static bool IsSameFile(string a, string b)
        {
            return string.Compare(a, b, true) == 0;
        }

        #region Page list
        public void AddPageData(PageData pageData)
        {
            // One entry per file: an older entry of the same file is replaced.
            for (int i = pageDataList.Count - 1; i >= 0; i--)
            {
                PageData held = (PageData)pageDataList[i];
                if (held == pageData || IsSameFile(held.FileName, pageData.FileName))
                    pageDataList.RemoveAt(i);
            }
            pageDataList.Add(pageData);
        }

        public PageData GetPageData(string fileName)
        {
            foreach (PageData pageData in pageDataList)
            {
                if (IsSameFile(pageData.FileName, fileName))
                    return pageData;
            }
            return null;
        }

        public void ClearPageData()
        {
            pageDataList.Clear();
        }

        /// <summary>
        /// Names (without extension) of the .pgl files in the project folder; a page held here with
        /// unsaved changes carries " * ".
        /// </summary>
        public ArrayList GetPageFilesInProject()
        {
            ArrayList list = new ArrayList();
            string dir = ProjectDirectory();
            if (dir.Length == 0 || !Directory.Exists(dir))
                return list;

            string[] files = Directory.GetFiles(dir, "*.pgl");
            Array.Sort(files);
            foreach (string file in files)
            {
                string name = Path.GetFileNameWithoutExtension(file);
                PageData pageData = GetPageData(file);
                if (pageData != null && !pageData.IsSaved)
                    name += " * ";
                list.Add(name);
            }
            return list;
        }
        #endregion

        #region Save
        private static string AskFileName()
        {
            Forms.SaveFileDialog saveDialog = new Forms.SaveFileDialog();
            saveDialog.Filter = "Mobile Designer Files (*.pgl)|*.pgl|All Files (*.*)|*.*";
            saveDialog.DefaultExt = ".pgl";
            saveDialog.InitialDirectory = ProjectDirectory();
            if (saveDialog.ShowDialog() != Forms.DialogResult.OK)
                return null;
            return saveDialog.FileName;
        }

        private static bool SavePage(PageData pageData, string fileName)
        {
            // A page that has never been saved has only its default name: ask for a file.
            if (Path.GetDirectoryName(fileName).Length == 0)
            {
                fileName = AskFileName();
                if (fileName == null)
                    return false;
            }
            int ret = pageData.SavePageData(fileName);
            if (ret == (int)RETURN_VAL.OPERATION_SUCCESS)
                return true;
            if (ret == (int)RETURN_VAL.OPERATION_INVALIDE_ARG)
                Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_INVALID_PAGE_NAME"));
            else
                Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_INVALID_PAGE_PATH"));
            return false;
        }

        // Saves the shown page under fileName and keeps it in the page list
        public bool SavePageView(string fileName)
        {
            PageData pageData = CurrentPage;
            if (pageData == null || !SavePage(pageData, fileName))
                return false;
            AddPageData(pageData);
            return true;
        }

        public void SaveAllPages()
        {
            foreach (PageData pageData in pageDataList.ToArray())
            {
                if (!pageData.IsSaved)
                    SavePage(pageData, pageData.FileName);
            }
        }

        /// <summary>
        /// Asks to save each unsaved page (the given one, or with null every held page and the shown
        /// one). Returns false when the user cancels.
        /// </summary>
        public bool CheckSaved(PageData pageData, bool saveWithoutAsking)
        {
            ArrayList pages = new ArrayList();
            if (pageData != null)
            {
                pages.Add(pageData);
            }
            else
            {
                pages.AddRange(pageDataList);
                if (CurrentPage != null && !pages.Contains(CurrentPage))
                    pages.Add(CurrentPage);
            }

            foreach (PageData page in pages)
            {
                if (page.IsSaved)
                    continue;
                if (!saveWithoutAsking)
                {
                    Forms.DialogResult result = Forms.MessageBox.Show(
                        string.Format(ResourceClass.rcManager.GetString("MSG_SAVE_CHANGES"), Path.GetFileName(page.FileName)),
                        ResourceClass.rcManager.GetString("MAIN_TITLE"), Forms.MessageBoxButtons.YesNoCancel);
                    if (result == Forms.DialogResult.Cancel)
                        return false;
                    if (result == Forms.DialogResult.No)
                        continue;
                }
                if (!SavePage(page, page.FileName))
                    return false;
            }
            return true;
        }
        #endregion

        #region Figures of the shown page
        public void AddObject(Figure figure)
        {
            CurrentPage.AddObject(figure);
        }

        public void MoveToFowardObject(Figure figure)
        {
            CurrentPage.MoveToFowardObject(figure);
        }

        public void MoveToRearObject(Figure figure)
        {
            CurrentPage.MoveToRearObject(figure);
        }

        public void PushUndoStack()
        {
            CurrentPage.PushUndoStack();
        }

        public void Undo()
        {
            CurrentPage.Undo();
        }

        public void Redo()
        {
            CurrentPage.Redo();
        }

        // Topmost figure at (x, y) and the part of it that is hit
        public Figure findFigure(int x, int y, out SELECTTYPE type)
        {
            type = SELECTTYPE.NOT;
            PageData pageData = CurrentPage;
            for (int i = pageData.ObjectSize - 1; i >= 0; i--)
            {
                Figure figure = pageData.GetObjectElementAt(i);
                type = figure.isHit(x, y);
                if (type != SELECTTYPE.NOT)
                    return figure;
            }
            return null;
        }

        // Selects every figure lying wholly inside rect
        public void selectFiguresInRect(Rect rect)
        {
            PageData pageData = CurrentPage;
            rect.normalizeRect();
            for (int i = 0; i < pageData.ObjectSize; i++)
            {
                Figure figure = pageData.GetObjectElementAt(i);
                // isHit grows the rect it is given, so each figure gets its own copy.
                if (figure.isHit(new Rect(rect)))
                    figure.selected(true);
            }
        }
        #endregion

        #region Clipboard
        public void Copy()
        {
            ArrayList selected = CurrentPage.SelectedFigures;
            if (selected == null)
                return;
            MainWindow.ClipboardFigure.Clear();
            foreach (Figure figure in selected)
                MainWindow.ClipboardFigure.Add(figure.Clone());
        }

        /// <summary>
        /// Removes the selected figures from the page; with keep they go to the clipboard first
        /// (cut), otherwise they are dropped (delete).
        /// </summary>
        public void Cut(DrawingCanvas canvas, bool keep)
        {
            PageData pageData = CurrentPage;
            ArrayList selected = pageData.SelectedFigures;
            if (selected == null)
                return;
            if (keep)
                Copy();
            pageData.PushUndoStack();
            foreach (Figure figure in selected)
                pageData.RemoveObject(figure);
            PageView.CurrentFigures.Clear();
            MainWindow.UpdateView();
        }

        // Adds copies of the clipboard figures, selected, 10 points lower right of the last paste
        public void Paste(DrawingCanvas canvas)
        {
            if (MainWindow.ClipboardFigure.Count == 0)
                return;
            PageData pageData = CurrentPage;
            pageData.PushUndoStack();
            RibbonBar.AllSelect = false;
            foreach (Figure figure in MainWindow.ClipboardFigure)
            {
                figure.move(10, 10, SELECTTYPE.MOVE);
                Figure copy = (Figure)figure.Clone();
                copy.selected(true);
                pageData.AddObject(copy);
            }
            MainWindow.UpdateView();
        }
        #endregion

        /// <summary>
        /// Dropped files: a page (.pgl) is opened, an image file is placed where it is dropped.
        /// Dropped image data (no file) is placed as an embedded image.
        /// </summary>
        public void DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                foreach (string file in (string[])e.Data.GetData(DataFormats.FileDrop))
                {
                    string ext = Path.GetExtension(file).ToLower();
                    if (ext == ".pgl")
                    {
                        MainWindow.Open(file);
                    }
                    else if (Array.IndexOf(ImageExtensions, ext) >= 0 && MainWindow.CurrentView != null)
                    {
                        try
                        {
                            System.Drawing.Image image = System.Drawing.Image.FromFile(file);
                            AddImage(e, file, 0, image.Width, image.Height);
                            image.Dispose();
                        }
                        catch (Exception)
                        {
                            Forms.MessageBox.Show(ResourceClass.rcManager.GetString("MSG_INVALID_IMG_FILE_FORMAT"));
                        }
                    }
                }
            }
            else if (e.Data.GetDataPresent(DataFormats.Bitmap) && MainWindow.CurrentView != null)
            {
                BitmapSource bitmap = e.Data.GetData(DataFormats.Bitmap) as BitmapSource;
                if (bitmap != null)
                {
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(bitmap));
                    MemoryStream ms = new MemoryStream();
                    encoder.Save(ms);
                    AddImage(e, Convert.ToBase64String(ms.ToArray()), 1, bitmap.PixelWidth, bitmap.PixelHeight);
                }
            }
        }

        private void AddImage(DragEventArgs e, string source, int type, int width, int height)
        {
            PageView view = MainWindow.CurrentView;
            Point loc = e.GetPosition(view.PageArea);
            int x = (int)loc.X;
            int y = (int)loc.Y;
            Figure figure = new ImageFigure(PageData.GetNewObjectName(), x, y, x + width, y + height, source, type);
            view.pageData.PushUndoStack();
            RibbonBar.AllSelect = false;
            figure.selected(true);
            view.pageData.AddObject(figure);
            view.Paint();
        }

        /// <summary>
        /// Searches (and replaces in) the named pages, or the shown page when pages is null. A page
        /// with results is read anew and kept, so a result opens the page holding its figure.
        /// </summary>
        public ArrayList SearchAndReplace(ArrayList pages, SEARCH_AND_REPLACE_INFO info)
        {
            ArrayList results = new ArrayList();
            ArrayList names = new ArrayList();
            if (pages == null)
            {
                if (CurrentPage != null)
                    names.Add(Path.GetFileNameWithoutExtension(CurrentPage.FileName));
            }
            else
            {
                foreach (string page in pages)
                    names.Add(page.Replace(" * ", ""));
            }

            foreach (string name in names)
            {
                PageData pageData = new PageData();
                ArrayList found = pageData.OpenPage(name, info) as ArrayList;
                if (found == null)
                    continue;
                results.AddRange(found);
                AddPageData(pageData);
                PageView view = MainWindow.CurrentView;
                if (view != null && IsSameFile(view.pageData.FileName, pageData.FileName))
                {
                    view.pageData = pageData;
                    view.Paint();
                }
            }
            return results;
        }
    }
}
