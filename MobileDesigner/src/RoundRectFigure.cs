/*
 * Implements a rounded-rectangle figure: one rectangle kept as the first vector element, plus
 * corner radii, round-tripped through XML. setObjectFromXML reads the OBJBASE attributes and the
 * PROPERTY children COLOR, ROUND and SIZE, then hands the navigator to createCtrlFromXML for child
 * controls. xmlCreate writes the same layout back. isHit maps a point to one of eight resize
 * handles or the body, and move applies a drag delta to the edges that the same SELECTTYPE
 * controls. paint draws the shape, adding handles when it is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Reflection;
using System.Globalization;

namespace MobileDesigner
{
    public class RoundRectFigure : Figure
    {
        /// <summary>
        /// Corner radii in the rectangle's units. The parameterless constructor leaves both at 0,
        /// while the full constructor and failed XML parses use 10.
        /// </summary>
        private int m_radiusX;
        private int m_radiusY;

        public RoundRectFigure()
        {
        }

        public RoundRectFigure(string objname, int x1, int y1, int x2, int y2, Color color, Color backColor)
            : base(objname, x1, y1, x2, y2, color)
        {
            SetBackColor(backColor);
            m_radiusX = 10;
            m_radiusY = 10;
        }

        public int RoundWidth
        {
            get { return m_radiusX; }
            set { m_radiusX = value; }
        }

        public int RoundHeight
        {
            get { return m_radiusY; }
            set { m_radiusY = value; }
        }

        /// <summary>
        /// Expects iter on the OBJBASE element. Its attributes are read first because the navigator
        /// then moves down into PROPERTY. A missing position, size, color or thickness value makes
        /// int.Parse or Substring throw, while missing ROUND values fall back to 10.
        /// </summary>
        public override object setObjectFromXML(XPathNavigator iter, string pageDir, object searchPara)
        {
            string val;
            string val1;
            string val2;
            string val3;
            string val4;

            val = iter.GetAttribute("name", "");
            val1 = iter.GetAttribute("x", "");
            val2 = iter.GetAttribute("y", "");
            val3 = iter.GetAttribute("width", "");
            val4 = iter.GetAttribute("height", "");

            String colorval;
            String bgcolorval;
            String xval;
            String yval;
            String thickval;

            // Each MoveToParent after reading a child returns to PROPERTY, so ROUND and SIZE are
            // looked up as its children.
            iter.MoveToChild("PROPERTY", "");
            iter.MoveToChild("COLOR", "");
            colorval = iter.GetAttribute("pen", "");
            bgcolorval = iter.GetAttribute("bgcolor", "");
            iter.MoveToParent();
            iter.MoveToChild("ROUND", "");
            xval = iter.GetAttribute("x", "");
            yval = iter.GetAttribute("y", "");
            iter.MoveToParent();
            iter.MoveToChild("SIZE", "");
            thickval = iter.GetAttribute("thickness", "");
            iter.MoveToParent();

            // Leaves the navigator on the sibling after PROPERTY, which is the position
            // createCtrlFromXML is given below.
            iter.MoveToNext();
            ArrayList arData = new ArrayList();
            if (searchPara != null)
            {
                // Only the figure name takes part in search and replace. On a match, the result
                // entry records the file, this figure and the description attached to
                // TABITEM.Style, and the replacement becomes the name set below.
                NSSharedEdit.SEARCH_AND_REPLACE_INFO sri = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)searchPara;
                string res = NSSharedEdit.SharedEdit.SearchAndReplace(val, sri);
                if (res != null)
                {
                    Type type = typeof(TABITEM);
                    MemberInfo[] member = type.GetMember(TABITEM.Style.ToString());
                    object[] myAttributes = member[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    string desc = ((DescriptionAttribute)myAttributes[0]).Description;
                    NSSharedEdit.SEARCH_AND_REPLACE_RESULT newRes = new NSSharedEdit.SEARCH_AND_REPLACE_RESULT();
                    newRes.Module = -1;
                    newRes.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                    newRes.Ref = this;
                    newRes.Location = desc;
                    newRes.SearchedStr = val;
                    arData.Add(newRes);

                    val = res;
                }
            }
            setObjectName(val);

            // Width and height are turned into right and bottom edges: x 10, y 20, width 100,
            // height 40 give edges 10, 20, 110, 60.
            Rect rect = new Rect(int.Parse(val1), int.Parse(val2), int.Parse(val1) + int.Parse(val3), int.Parse(val2) + int.Parse(val4));
            // Stored as the first vector element, which isEmpty, isHit, move and paint all read
            // back at index 0.
            add(rect);

            // Colors are six hex digits RRGGBB made fully opaque; 'ff8000' yields red 255, green
            // 128, blue 0, the same form xmlCreate writes.
            int t = int.Parse(colorval.Substring(0, 2), NumberStyles.HexNumber);
            int f = int.Parse(colorval.Substring(2, 2), NumberStyles.HexNumber);
            int v = int.Parse(colorval.Substring(4, 2), NumberStyles.HexNumber);
            Color penColor = Color.FromArgb(255, (byte)t, (byte)f, (byte)v);
            SetPenColor(penColor);

            t = int.Parse(bgcolorval.Substring(0, 2), NumberStyles.HexNumber);
            f = int.Parse(bgcolorval.Substring(2, 2), NumberStyles.HexNumber);
            v = int.Parse(bgcolorval.Substring(4, 2), NumberStyles.HexNumber);
            Color backgroundColor = Color.FromArgb(255, (byte)t, (byte)f, (byte)v);
            SetBackColor(backgroundColor);

            // thickness must be a decimal integer; unlike the radii it has no fallback.
            setThickness(int.Parse(thickval));

            // TryParse sets the field to 0 on failure, so the fallback reassigns 10; an empty or
            // non-numeric ROUND value gives radius 10.
            if (int.TryParse(xval, out m_radiusX) == false)
            {
                m_radiusX = 10;
            }
            if (int.TryParse(yval, out m_radiusY) == false)
            {
                m_radiusY = 10;
            }

            // The collected results are returned only when a search is running and
            // something was collected. Every other path returns true.
            object cres = createCtrlFromXML(iter, searchPara);
            // A null result from createCtrlFromXML, or one of another type, falls through to the
            // final return.
            if (cres != null)
            {
                    if (searchPara != null && cres.GetType() == typeof(bool))
                    {
                        return (arData.Count > 0) ? (object)arData : true;
                    }
                    else if (searchPara != null && cres.GetType() == typeof(ArrayList))
                    {
                        // Child-control results follow the figure's own name match, and this list
                        // is returned even when both parts are empty.
                        arData.AddRange((ICollection)cres);
                        return arData;
                    }
            }

            return (searchPara != null && arData.Count > 0) ? (object)arData : true;
        }

        public override bool isEmpty()
        {
            Rect figureRect = (Rect)getVectorElementAt(0);
            return figureRect.isRectEmpty();
        }

        /// <summary>
        /// Tests the eight handles before the body, so a point inside a handle's box resizes the
        /// figure instead of moving it. Each handle is a zero-size rectangle at a corner or edge
        /// midpoint, grown with inflateRect(3, 3). Left handles come first, then middle, then
        /// right, so where boxes overlap on a narrow shape the earlier one wins. For edges 10, 20,
        /// 110, 60, the left-middle handle sits at (10, 40) and the middle-top handle at (60, 20).
        /// A point outside every box and outside the rectangle gives NOT.
        /// </summary>
        public override SELECTTYPE isHit(int x, int y)
        {
            Rect figureRect = (Rect)getVectorElementAt(0);

            // left-top
            Rect r = new Rect(figureRect.getLeft(), figureRect.getTop(), figureRect.getLeft(), figureRect.getTop());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_TOP;
            }

            // left-mideling
            r = new Rect(figureRect.getLeft(), figureRect.getTop() + figureRect.getHeight() / 2,
                figureRect.getLeft(), figureRect.getTop() + figureRect.getHeight() / 2);
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_MIDDLE;
            }

            // left-bottom
            r = new Rect(figureRect.getLeft(), figureRect.getBottom(), figureRect.getLeft(), figureRect.getBottom());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_BOTTOM;
            }

            // middling-top
            r = new Rect(figureRect.getLeft() + figureRect.getWidth() / 2, figureRect.getTop(),
                         figureRect.getLeft() + figureRect.getWidth() / 2, figureRect.getTop());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
            {
                return SELECTTYPE.MIDDLE_TOP;
            }

            // middling-bottom
            r = new Rect(figureRect.getLeft() + figureRect.getWidth() / 2, figureRect.getBottom(),
                         figureRect.getLeft() + figureRect.getWidth() / 2, figureRect.getBottom());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
            {
                return SELECTTYPE.MIDDLE_BOTTOM;
            }

            // right-top
            r = new Rect(figureRect.getRight(), figureRect.getTop(), figureRect.getRight(), figureRect.getTop());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_TOP;
            }

            // right-middle
            r = new Rect(figureRect.getRight(), figureRect.getTop() + figureRect.getHeight() / 2,
                figureRect.getRight(), figureRect.getTop() + figureRect.getHeight() / 2);
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_MIDDLE;
            }

            // right-bottom
            r = new Rect(figureRect.getRight(), figureRect.getBottom(), figureRect.getRight(), figureRect.getBottom());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_BOTTOM;
            }

            if (figureRect.isHitPoint(x, y))
            {
                return SELECTTYPE.MOVE;
            }

            return SELECTTYPE.NOT;
        }

        /// <summary>
        /// Adds the drag delta only to the edges the handle controls: LEFT_TOP with (5, -3) turns
        /// edges 10, 20, 110, 60 into 15, 17, 110, 60, and MOVE shifts all four. Middle handles
        /// ignore the delta on the other axis, and NOT changes nothing. Edges are not reordered
        /// here; paint and xmlCreate call normalizeRect before using the rectangle.
        /// </summary>
        public override void move(int x, int y, SELECTTYPE type)
        {
            Rect figureRect = (Rect)getVectorElementAt(0);
            if (figureRect == null)     // error
            {
                System.Windows.Forms.MessageBox.Show("Error at LineFigure class, isHit method");
            }

            switch (type)
            {
                case SELECTTYPE.LEFT_TOP:
                    figureRect.setRect(figureRect.getLeft() + x, figureRect.getTop() + y, figureRect.getRight(), figureRect.getBottom());
                    break;
                case SELECTTYPE.LEFT_MIDDLE:
                    figureRect.setRect(figureRect.getLeft() + x, figureRect.getTop(), figureRect.getRight(), figureRect.getBottom());
                    break;
                case SELECTTYPE.LEFT_BOTTOM:
                    figureRect.setRect(figureRect.getLeft() + x, figureRect.getTop(), figureRect.getRight(), figureRect.getBottom() + y);
                    break;
                case SELECTTYPE.MIDDLE_TOP:
                    figureRect.setRect(figureRect.getLeft(), figureRect.getTop() + y, figureRect.getRight(), figureRect.getBottom());
                    break;
                case SELECTTYPE.MIDDLE_BOTTOM:
                    figureRect.setRect(figureRect.getLeft(), figureRect.getTop(), figureRect.getRight(), figureRect.getBottom() + y);
                    break;
                case SELECTTYPE.RIGHT_TOP:
                    figureRect.setRect(figureRect.getLeft(), figureRect.getTop() + y, figureRect.getRight() + x, figureRect.getBottom());
                    break;
                case SELECTTYPE.RIGHT_MIDDLE:
                    figureRect.setRect(figureRect.getLeft(), figureRect.getTop(), figureRect.getRight() + x, figureRect.getBottom());
                    break;
                case SELECTTYPE.RIGHT_BOTTOM:
                    figureRect.setRect(figureRect.getLeft(), figureRect.getTop(), figureRect.getRight() + x, figureRect.getBottom() + y);
                    break;
                case SELECTTYPE.MOVE:
                    figureRect.setRect(figureRect.getLeft() + x, figureRect.getTop() + y, figureRect.getRight() + x, figureRect.getBottom() + y);
                    break;
            }
        }

        public override void paint(System.Windows.Media.DrawingVisual dv)
        {
            using (DrawingContext dc = dv.RenderOpen())
            {
                // Builds a separate Rect from the stored one and normalizes that. It then converts
                // it to a WPF System.Windows.Rect of left, top, width and height for
                // DrawRoundedRectangle.
                Rect rect = new Rect((Rect)getVectorElementAt(0));

                rect.normalizeRect();
                System.Windows.Rect r = new System.Windows.Rect();
                r.X = rect.getLeft();
                r.Y = rect.getTop();
                r.Width = rect.getWidth();
                r.Height = rect.getHeight();

                // The fill brush takes the back color and the outline pen takes the pen color,
                // with width m_nThickness and radii m_radiusX and m_radiusY. A selected figure
                // draws both at alpha 125 of 255, about half transparent, and an unselected one
                // draws them fully opaque.
                if (isSelected() == true)
                {
                    Color selpenColor = Color.FromArgb(125, 255, 255, 255);

                    Color backgroundColor = GetBackColor();
                    selpenColor = Color.FromArgb(125, GetBackColor().R, GetBackColor().G, GetBackColor().B);
                    Color selbgColor = Color.FromArgb(125, GetPenColor().R, GetPenColor().G, GetPenColor().B);
                    Brush myBrush = new SolidColorBrush(selpenColor);
                    dc.DrawRoundedRectangle(myBrush, new Pen(new SolidColorBrush(selbgColor), (double)m_nThickness), r, m_radiusX, m_radiusY);

                    // Handles are drawn at the same eight points isHit tests, using the normalized
                    // edges. isInside is true when the figure holds child controls, and each
                    // drawRectTracker call receives it.
                    bool isInside = (getControlCount() > 0) ? true : false;
                    MyGraphics.drawRectTracker(dc, rect.getLeft(), rect.getTop(), isInside);       // left-top
                    MyGraphics.drawRectTracker(dc, rect.getLeft() + rect.getWidth() / 2, rect.getTop(),
                        isInside);       // middle-top
                    MyGraphics.drawRectTracker(dc, rect.getRight(), rect.getTop(), isInside);      // right-top
                    MyGraphics.drawRectTracker(dc, rect.getLeft(), rect.getTop() + rect.getHeight() / 2,
                        isInside);      // left-middle
                    MyGraphics.drawRectTracker(dc, rect.getRight(), rect.getTop() + rect.getHeight() / 2,
                        isInside);     // right-middle
                    MyGraphics.drawRectTracker(dc, rect.getLeft(), rect.getBottom(), isInside);        // left-bottom
                    MyGraphics.drawRectTracker(dc, rect.getLeft() + rect.getWidth() / 2, rect.getBottom(),
                        isInside);       // middle-bottom
                    MyGraphics.drawRectTracker(dc, rect.getRight(), rect.getBottom(), isInside);       // right-bottom
                }
                else
                {
                    Color selpenColor = Color.FromArgb(125, 255, 255, 255);
                    Color backgroundColor = GetBackColor();
                    selpenColor = Color.FromArgb(255, GetBackColor().R, GetBackColor().G, GetBackColor().B);
                    Color selbgColor = Color.FromArgb(255, GetPenColor().R, GetPenColor().G, GetPenColor().B);
                    Brush myBrush = new SolidColorBrush(selpenColor);
                    dc.DrawRoundedRectangle(myBrush, new Pen(new SolidColorBrush(selbgColor), (double)m_nThickness), r, m_radiusX, m_radiusY);
                }
                dc.Close();
            }
        }

        /// <summary>
        /// Writes the layout setObjectFromXML reads: OBJBASE with type, name, x, y, width and
        /// height, then PROPERTY with COLOR, ROUND and SIZE, then child controls through
        /// xmlCreateCTL inside the same OBJBASE.
        /// </summary>
        public override XmlTextWriter xmlCreate(string dirPath, XmlTextWriter tw)
        {
            Rect rect = getObjectArea();
            rect.normalizeRect();
            // Each channel is two lowercase hex digits, so pen (255, 128, 0) is written 'ff8000'.
            // Alpha is not written, and colors load back fully opaque.
            String colorval = String.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);
            String bgcolorval = String.Format("{0:x2}{1:x2}{2:x2}", m_backColor.R, m_backColor.G, m_backColor.B);
            int left = rect.getLeft();
            int top = rect.getTop();
            int width = rect.getWidth();
            int height = rect.getHeight();

            tw.WriteStartElement("OBJBASE");
            tw.WriteAttributeString("type", ((int)m_objType).ToString());
            tw.WriteAttributeString("name", m_objName);
            tw.WriteAttributeString("x", left.ToString());
            tw.WriteAttributeString("y", top.ToString());
            tw.WriteAttributeString("width", width.ToString());
            tw.WriteAttributeString("height", height.ToString());

            tw.WriteStartElement("PROPERTY");
            tw.WriteStartElement("COLOR");
            tw.WriteAttributeString("pen", colorval);
            tw.WriteAttributeString("bgcolor", bgcolorval);
            tw.WriteEndElement();
            tw.WriteStartElement("ROUND");
            tw.WriteAttributeString("x", m_radiusX.ToString());
            tw.WriteAttributeString("y", m_radiusY.ToString());
            tw.WriteEndElement();
            tw.WriteStartElement("SIZE");
            tw.WriteAttributeString("thickness", getThickness().ToString());
            tw.WriteEndElement();
            // Closes PROPERTY. The next close, after xmlCreateCTL, ends OBJBASE, so the child
            // controls sit after PROPERTY inside it, which is where setObjectFromXML hands over to
            // createCtrlFromXML.
            tw.WriteEndElement();

            this.xmlCreateCTL(tw);

            tw.WriteEndElement();

            return tw;
        }

        public override object Clone()
        {
            // CloneBase must return a RoundRectFigure for this cast to succeed; only the radii are
            // copied here.
            RoundRectFigure cloned = (RoundRectFigure)this.CloneBase();
            cloned.m_radiusX = m_radiusX;
            cloned.m_radiusY = m_radiusY;

            return cloned;
        }

        /// <summary>
        /// toObject must be a RoundRectFigure, or the cast throws InvalidCastException after the
        /// base copy has already run.
        /// </summary>
        public override void CopyTo(Figure toObject)
        {
            base.CopyTo(toObject);
            ((RoundRectFigure)toObject).m_radiusX = m_radiusX;
            ((RoundRectFigure)toObject).m_radiusY = m_radiusY;
        }

        public override String ToString()
        {
            return "Round Rect";
        }
    }
}
