/*
 * Reads, draws, writes and copies an image figure on a page. setObjectFromXML turns an OBJBASE
 * element into the name, the Rect, the image settings and the controls, and can search and replace
 * in the name along the way. paint gets the image through getImage, which decodes once and reuses
 * the result until m_strSource changes. xmlCreate writes the same layout back, first copying a
 * file-type image into the page folder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml;
using System.Xml.XPath;
using NSCommon;
using NSSharedEdit;

namespace MobileDesigner
{
    /// <summary>
    /// Image stretched over the Rect of its vector; handles and moving are those of RectFigure.
    /// Type 1 keeps the image itself as Base64 in m_strSource; any other type keeps a file path, and
    /// saving copies that file into the page folder, where the page refers to it by name.
    /// </summary>
    public class ImageFigure : RectFigure
    {
        public int m_nImageType;
        public string m_strSource;
        public Color m_transColor;
        public int m_nUseTrans;

        // Decoded image and the source it was decoded from
        private BitmapSource m_image = null;
        /// <summary>
        /// Starts null, so the first getImage call tries to decode any non-null source.
        /// </summary>
        private string m_imageSource = null;

        public ImageFigure() : base()
        {
            m_strSource = "";
            m_transColor = Colors.White;
        }

        public ImageFigure(string objname, int left, int top, int right, int bottom, string source, int type)
            : base(objname, left, top, right, bottom, Colors.Black, Colors.White)
        {
            m_strSource = source;
            m_nImageType = type;
            m_transColor = Colors.White;
        }

        /// <summary>
        /// Expects iter on an OBJBASE element whose PROPERTY child holds IMAGE, with the control
        /// elements following PROPERTY. If searchPara is set and createCtrlFromXML returns an
        /// ArrayList, the result is that list with any name match placed first; otherwise it is
        /// true.
        /// </summary>
        override public Object setObjectFromXML(XPathNavigator iter, string pageDir, object searchPara)
        {
            string strObjName = iter.GetAttribute("name", "");
            int x = Int32.Parse(iter.GetAttribute("x", ""));
            int y = Int32.Parse(iter.GetAttribute("y", ""));
            int cx = Int32.Parse(iter.GetAttribute("width", ""));
            int cy = Int32.Parse(iter.GetAttribute("height", ""));

            iter.MoveToChild("PROPERTY", "");
            iter.MoveToChild("IMAGE", "");
            m_nImageType = Int32.Parse(iter.GetAttribute("type", ""));
            m_nUseTrans = Int32.Parse(iter.GetAttribute("usetrans", ""));
            // The transparent colour is AARRGGBB.
            uint argb = UInt32.Parse(iter.GetAttribute("trans", ""), NumberStyles.HexNumber);
            // Each shift brings one byte down, and the byte cast keeps its low 8 bits. For example
            // "80ff0000" gives A 0x80, R 0xff, G 0 and B 0.
            m_transColor = Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
            string source = iter.GetAttribute("source", "");
            // An embedded image is the Base64 text itself. A file name is resolved against the
            // page folder, which reverses xmlCreate writing only the name.
            m_strSource = (m_nImageType == 1) ? source : Path.Combine(pageDir, source);
            // MoveToParent returns to PROPERTY and MoveToNext moves to its next sibling, so
            // createCtrlFromXML starts at the first element after PROPERTY.
            iter.MoveToParent();
            iter.MoveToNext();

            ArrayList searchRs = new ArrayList();
            if (searchPara != null)
            {
                SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;
                string newStr = SharedEdit.SearchAndReplace(strObjName, info);
                if (newStr != null)
                {
                    // The name belongs to the Style page of the property dialog, so the result's
                    // Location is that page's Description caption.
                    MemberInfo[] miT = typeof(TABITEM).GetMember(TABITEM.Style.ToString());
                    object[] attributesT = miT[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    SEARCH_AND_REPLACE_RESULT srr;
                    srr.Module = -1;
                    // The result names the page document being read and refers to this figure
                    // through Ref.
                    srr.FileName = Path.GetFileName(iter.BaseURI);
                    srr.Ref = this;
                    srr.Location = ((DescriptionAttribute)attributesT[0]).Description;
                    srr.SearchedStr = strObjName;
                    searchRs.Add(srr);
                    strObjName = newStr;
                }
            }

            setObjectName(strObjName);
            // The vector holds one Rect running from (x, y) to (x + width, y + height). For
            // example x 10 with width 50 gives left 10 and right 60.
            this.add(new Rect(x, y, x + cx, y + cy));

            Object obj2 = createCtrlFromXML(iter, searchPara);
            if (obj2 != null)
            {
                if (searchPara != null && obj2.GetType() == typeof(bool))
                    return (true);
                else if (searchPara != null && obj2.GetType() == typeof(ArrayList))
                {
                    searchRs.AddRange((ICollection)obj2);
                    return (searchRs);
                }
            }
            return (true);
        }

        // The image of m_strSource, decoded again only when the source changes; null if unreadable
        private BitmapSource getImage()
        {
            // Strings compare by value, so giving m_strSource a new path or Base64 text brings a
            // fresh decode on the next paint.
            if (m_imageSource != m_strSource)
            {
                // The source is recorded before decoding, so a source that fails is not tried
                // again on every paint. m_image stays null until m_strSource changes.
                m_imageSource = m_strSource;
                m_image = null;
                try
                {
                    byte[] data = (m_nImageType == 1) ? FileConvert.Base64ToBytes(m_strSource) : File.ReadAllBytes(m_strSource);
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    // OnLoad reads the whole stream during EndInit, and Freeze makes the bitmap
                    // read-only so WPF can share it while drawing.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.StreamSource = new MemoryStream(data);
                    bitmap.EndInit();
                    bitmap.Freeze();
                    m_image = bitmap;
                }
                catch (Exception)
                {
                }
            }
            return m_image;
        }

        /// <summary>
        /// A selected image is drawn half-transparent with eight handles; an image that cannot be
        /// read shows as its outline.
        /// </summary>
        override public void paint(DrawingVisual dv)
        {
            using (DrawingContext dc = dv.RenderOpen())
            {
                Rect rect = new Rect((Rect)getVectorElementAt(0));
                rect.normalizeRect();
                System.Windows.Rect rt = new System.Windows.Rect(rect.getLeft(), rect.getTop(), rect.getWidth(), rect.getHeight());

                // The opacity pushed here covers only the image or its outline. The Pop below
                // comes before the handles, so the handles are drawn fully opaque.
                if (isSelected())
                    dc.PushOpacity(0.5);
                BitmapSource image = getImage();
                if (image != null)
                    dc.DrawImage(image, rt);
                else
                    dc.DrawRectangle(null, new Pen(Brushes.Black, 1), rt);
                if (isSelected())
                {
                    dc.Pop();
                    bool isFilled = (getControlCount() > 0) ? true : false;
                    // Three columns by three rows give nine points, and the loop skips the centre
                    // (1,1), which leaves eight handles. Handles are filled when controls are
                    // attached. For example left 10 with width 100 gives x values of 10, 60 and
                    // getRight(), because /2 is integer division.
                    int[] xs = { rect.getLeft(), rect.getLeft() + rect.getWidth() / 2, rect.getRight() };
                    int[] ys = { rect.getTop(), rect.getTop() + rect.getHeight() / 2, rect.getBottom() };
                    for (int i = 0; i < 3; i++)
                        for (int j = 0; j < 3; j++)
                            if (i != 1 || j != 1)
                                MyGraphics.drawRectTracker(dc, xs[i], ys[j], isFilled);
                }
            }
        }

        override public XmlTextWriter xmlCreate(string dirPath, XmlTextWriter tw)
        {
            Rect rect = this.getObjectArea();
            rect.normalizeRect();

            string source = m_strSource;
            if (m_nImageType != 1)
            {
                string target = Path.Combine(dirPath, Path.GetFileName(m_strSource));
                // The file is copied only when it exists and is not already that target; the
                // comparison ignores case. The copy overwrites a file of the same name, and
                // m_strSource then points at the copy, so a later save finds the file already in
                // place.
                if (string.Compare(m_strSource, target, true) != 0 && File.Exists(m_strSource))
                {
                    File.Copy(m_strSource, target, true);
                    m_strSource = target;
                }
                source = Path.GetFileName(m_strSource);
            }

            tw.WriteStartElement("OBJBASE");
            tw.WriteAttributeString("type", ((int)m_objType).ToString());
            tw.WriteAttributeString("name", m_objName);
            tw.WriteAttributeString("x", rect.getLeft().ToString());
            tw.WriteAttributeString("y", rect.getTop().ToString());
            tw.WriteAttributeString("width", rect.getWidth().ToString());
            tw.WriteAttributeString("height", rect.getHeight().ToString());

            tw.WriteStartElement("PROPERTY");
            tw.WriteStartElement("IMAGE");
            tw.WriteAttributeString("type", m_nImageType.ToString());
            tw.WriteAttributeString("usetrans", m_nUseTrans.ToString());
            // Writes eight lowercase hex digits in A, R, G, B order, the form setObjectFromXML
            // parses back.
            tw.WriteAttributeString("trans", string.Format("{0:x2}{1:x2}{2:x2}{3:x2}", m_transColor.A, m_transColor.R, m_transColor.G, m_transColor.B));
            tw.WriteAttributeString("source", source);
            tw.WriteEndElement();
            tw.WriteEndElement();

            // Controls are written inside OBJBASE after PROPERTY, which is where setObjectFromXML
            // looks for them.
            xmlCreateCTL(tw);

            tw.WriteEndElement();
            return (tw);
        }

        public override object Clone()
        {
            ImageFigure cloned = (ImageFigure)this.CloneBase();
            cloned.m_nImageType = m_nImageType;
            cloned.m_strSource = m_strSource;
            cloned.m_transColor = m_transColor;
            cloned.m_nUseTrans = m_nUseTrans;
            return cloned;
        }

        public override void CopyTo(Figure toObject)
        {
            base.CopyTo(toObject);
            ((ImageFigure)toObject).m_nImageType = m_nImageType;
            ((ImageFigure)toObject).m_strSource = m_strSource;
            ((ImageFigure)toObject).m_transColor = m_transColor;
            ((ImageFigure)toObject).m_nUseTrans = m_nUseTrans;
        }

        public override string ToString()
        {
            return "Image";
        }
    }
}
