/*
 * Defines an ellipse figure whose bounds are the Rect stored as element 0 of the figure's vector.
 * setObjectFromXML loads name, position, size, pen and background colors, line thickness and child
 * controls from an OBJBASE element, optionally running search-and-replace on the name. xmlCreate
 * writes that same element layout back, so the two methods must change in step. paint draws the
 * ellipse inscribed in the bounds and adds eight resize handles when selected. isHit maps a point
 * to one of those handles or to the body, and move applies drag deltas to the edges that the
 * chosen handle controls.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Globalization;
using System.ComponentModel;

using NSSharedEdit;


namespace MobileDesigner
{
    /// <summary>
    /// OvalFigure 的摘要描述。
    /// </summary>
    public class OvalFigure : Figure
	{
        public OvalFigure()
            : base()
        {
        }

        public OvalFigure(Rect rect)
            : base(rect)
		{
		}


        public OvalFigure(MyPoint p1, MyPoint p2)
            : base(p1, p2)
        {
        }

        public OvalFigure(int x1, int y1, int x2, int y2)
            : base(x1, y1, x2, y2)
        {
        }

        /// <summary>
        /// The navigator starts on the OBJBASE element and is left past PROPERTY. The result is an
        /// ArrayList of SEARCH_AND_REPLACE_RESULT hits when a search matched here or in child
        /// controls; otherwise it is true.
        /// </summary>
        public override object setObjectFromXML(XPathNavigator iter, string pageDir, object searchPara)
        {
            /* 取得基本物件屬性 */
            string objname = iter.GetAttribute("name", "");
            string x = iter.GetAttribute("x", "");
            string y = iter.GetAttribute("y", "");
            string w = iter.GetAttribute("width", "");
            string h = iter.GetAttribute("height", "");
            // Walks OBJBASE to PROPERTY to COLOR, back up to PROPERTY, down to SIZE and back to
            // PROPERTY, so both child reads start from PROPERTY.
            iter.MoveToChild("PROPERTY", "");
            iter.MoveToChild("COLOR", "");
            string penColorStr = iter.GetAttribute("pen", "");
            string backColorStr = iter.GetAttribute("bgcolor", "");
            iter.MoveToParent();
            iter.MoveToChild("SIZE", "");
            string thickness = iter.GetAttribute("thickness", "");
            iter.MoveToParent();
            // Moves to the sibling after PROPERTY, where xmlCreate places the output of
            // xmlCreateCTL, so createCtrlFromXML starts there; if no sibling exists,
            // XPathNavigator.MoveToNext leaves the navigator on PROPERTY.
            iter.MoveToNext();

            /* 查詢是否有搜尋字串 */
            ArrayList a = new ArrayList();
            // A non-null string from SharedEdit.SearchAndReplace counts as a match on the object
            // name and is recorded as one hit.
            if (searchPara != null)
            {
                SEARCH_AND_REPLACE_INFO snr = (SEARCH_AND_REPLACE_INFO)searchPara;
                string s = SharedEdit.SearchAndReplace(objname, snr);
                if (s != null)
                {
                    Type t = typeof(TABITEM);
                    // The hit's Location text is the Description attribute declared on the
                    // TABITEM.Style member.
                    MemberInfo[] tt = t.GetMember(TABITEM.Style.ToString());
                    object[] attributes = tt[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    string des = ((DescriptionAttribute)attributes[0]).Description;

                    SEARCH_AND_REPLACE_RESULT st;
                    st.Module = -1;
                    // Only the file-name part of the navigator's base URI is kept.
                    st.FileName = Path.GetFileName(iter.BaseURI);
                    st.Ref = this;
                    st.Location = des;
                    st.SearchedStr = objname;
                    a.Add(st);

                    // The replaced name is used from here on, so setObjectName stores the new name
                    // rather than the one read from XML.
                    objname = s;                    
                }
            }

            /* 設定物件名稱 */
            setObjectName(objname);

            /* 設定物件範圍 */
            int x1 = int.Parse(x);
            int y1 = int.Parse(y);
            int x2 = x1 + int.Parse(w);
            int y2 = y1 + int.Parse(h);
            Rect r = new Rect(x1, y1, x2, y2);
            add(r);

            /* 設定物件顏色 */
            int red = int.Parse(penColorStr.Substring(0, 2), NumberStyles.HexNumber);
            int green = int.Parse(penColorStr.Substring(2, 2), NumberStyles.HexNumber);
            int blue = int.Parse(penColorStr.Substring(4, 2), NumberStyles.HexNumber);
            Color cr = Color.FromArgb(255, (byte)red, (byte)green, (byte)blue);
            SetPenColor(cr);

            red = int.Parse(backColorStr.Substring(0, 2), NumberStyles.HexNumber);
            green = int.Parse(backColorStr.Substring(2, 2), NumberStyles.HexNumber);
            blue = int.Parse(backColorStr.Substring(4, 2), NumberStyles.HexNumber);
            Color cr1 = Color.FromArgb(255, (byte)red, (byte)green, (byte)blue);
            SetBackColor(cr1);

            /* 設定物件線寬 */
            int num = int.Parse(thickness);
            setThickness(num);

            /* 設定物件的子控制項 */
            object o = createCtrlFromXML(iter, searchPara);
            if (o != null)
            {
                // A bool from the children during a search returns the hits gathered above, or
                // true when there are none.
                if (searchPara != null && o.GetType() == typeof(bool))
                {
                    return a.Count > 0 ? (object)a : true;
                }
                // Child hits are appended after this figure's own name hit, so results keep
                // parent-then-children order.
                if (o.GetType() == typeof(ArrayList))
                {
                    a.AddRange((ICollection)o);
                    return a;
                }
            }

            // Reached when no children were loaded or the children returned something other than a
            // bool or ArrayList.
            return a.Count > 0 ? (object)a : true;
        }



        public OvalFigure(Color color) :
            base(color)
        {
        }

        public OvalFigure(Rect rect, Color color) :
            base(rect, color)
        {
        }

        public OvalFigure(MyPoint p1, MyPoint p2, Color color) :
            base(p1, p2, color)
        {
        }

        /// <summary>
        /// The base receives the pen color; the background color is set separately afterwards.
        /// </summary>
        public OvalFigure(string objname, int x1, int y1, int x2, int y2, Color color, Color backColor) :
            base(objname, x1, y1, x2, y2, color)
        {
            SetBackColor(backColor);
        }

        /* paint method */
        public override void paint(DrawingVisual dv)
        {
            // Each call replaces the visual's previous content with a fresh drawing.
            using (DrawingContext dc = dv.RenderOpen())
            {
                Rect r = new Rect((Rect)this.getVectorElementAt(0));
                // The ellipse is inscribed in the normalized bounds: center at left plus half the
                // width and top plus half the height, radii half the width and height. Bounds 10,
                // 20 with width 30 and height 40 give center (25, 40) and radii 15 and 20.
                r.normalizeRect();
                System.Windows.Rect mr = new System.Windows.Rect();
                mr.X = r.getLeft();
                mr.Y = r.getTop();
                mr.Width = r.getWidth();
                mr.Height = r.getHeight();
                // A selected figure is drawn with alpha 125 so what lies underneath shows through.
                // Handles are then drawn at the four corners and four edge midpoints; bolCtrl
                // tells drawRectTracker whether the figure has child controls.
                if (isSelected())
                {
                    Color color = Color.FromArgb(125, GetBackColor().R, GetBackColor().G, GetBackColor().B);
                    Color penColor = Color.FromArgb(125, GetPenColor().R, GetPenColor().G, GetPenColor().B);
                    dc.DrawEllipse(new SolidColorBrush(color), new System.Windows.Media.Pen(new SolidColorBrush(penColor), m_nThickness), new System.Windows.Point((mr.Left + mr.Width / 2), (mr.Top + mr.Height / 2)), mr.Width / 2, mr.Height / 2);

                    bool bolCtrl = getControlCount() > 0 ? true : false;
                    MyGraphics.drawRectTracker(dc, r.getLeft(), r.getTop(), bolCtrl);
                    MyGraphics.drawRectTracker(dc, r.getLeft() + r.getWidth() / 2, r.getTop(), bolCtrl);
                    MyGraphics.drawRectTracker(dc, r.getRight(), r.getTop(), bolCtrl);
                    MyGraphics.drawRectTracker(dc, r.getLeft(), r.getTop() + r.getHeight() / 2, bolCtrl);
                    MyGraphics.drawRectTracker(dc, r.getRight(), r.getTop() + r.getHeight() / 2, bolCtrl);
                    MyGraphics.drawRectTracker(dc, r.getLeft(), r.getBottom(), bolCtrl);
                    MyGraphics.drawRectTracker(dc, r.getLeft() + r.getWidth() / 2, r.getBottom(), bolCtrl);
                    MyGraphics.drawRectTracker(dc, r.getRight(), r.getBottom(), bolCtrl);
                }
                else
                {
                    // An unselected figure uses alpha 255, ignoring any alpha in the stored
                    // colors.
                    Color color = Color.FromArgb(255, GetBackColor().R, GetBackColor().G, GetBackColor().B);
                    Color penColor = Color.FromArgb(255, GetPenColor().R, GetPenColor().G, GetPenColor().B);
                    dc.DrawEllipse(new SolidColorBrush(color), new System.Windows.Media.Pen(new SolidColorBrush(penColor), m_nThickness), new System.Windows.Point((mr.Left + mr.Width / 2), (mr.Top + mr.Height / 2)), mr.Width / 2, mr.Height / 2);
                }
                dc.Close();
            }
        }

        /* Xml creation method */
        public override System.Xml.XmlTextWriter xmlCreate(string dirPath, System.Xml.XmlTextWriter tw)
        {
            // Bounds are written as normalized left, top, width and height. Colors are written as
            // lowercase two-digit hex per channel, for example (255, 128, 0) as "ff8000", which is
            // the form setObjectFromXML parses.
            Rect r = this.getObjectArea();
            r.normalizeRect();
            string penColorStr = string.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);
            string backColorStr = string.Format("{0:x2}{1:x2}{2:x2}", m_backColor.R, m_backColor.G, m_backColor.B);
            int x = r.getLeft();
            int y = r.getTop();
            int w = r.getWidth();
            int h = r.getHeight();

            tw.WriteStartElement("OBJBASE");
            // The type is stored as the numeric value of m_objType.
            tw.WriteAttributeString("type", ((int)m_objType).ToString());
            tw.WriteAttributeString("name", m_objName);
            tw.WriteAttributeString("x", x.ToString());
            tw.WriteAttributeString("y", y.ToString());
            tw.WriteAttributeString("width", w.ToString());
            tw.WriteAttributeString("height", h.ToString());
            tw.WriteStartElement("PROPERTY");
            tw.WriteStartElement("COLOR");
            tw.WriteAttributeString("pen", penColorStr);
            tw.WriteAttributeString("bgcolor", backColorStr);
            tw.WriteEndElement();
            tw.WriteStartElement("SIZE");
            tw.WriteAttributeString("thickness", this.getThickness().ToString());
            tw.WriteEndElement();
            tw.WriteEndElement();
            // Child controls go inside OBJBASE after PROPERTY, which is the position
            // setObjectFromXML reads them from.
            xmlCreateCTL(tw);
            tw.WriteEndElement();

            return tw;
        }


        /* empty method */
        public override bool isEmpty()
        {
            // Emptiness is decided only by the bounds Rect.
            Rect r = (Rect)this.getVectorElementAt(0);
            return r.isRectEmpty();
        }

        /* hit test */
        public override SELECTTYPE isHit(int x, int y)
        {
            // Each handle is a zero-size Rect at the handle point inflated by 3 in each direction.
            // Handles are tested before the body, and the first match wins, so a press near a
            // corner resizes rather than moves. Midpoints use integer halves: a width of 31 puts
            // the top and bottom handles at left + 15.
            Rect r = (Rect)this.getVectorElementAt(0);
            Rect r1 = new Rect(r.getLeft(), r.getTop(), r.getLeft(), r.getTop());
            r1.inflateRect(3, 3);
            if (r1.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_TOP;
            }

            r1 = new Rect(r.getLeft(), r.getTop() + r.getHeight() / 2, r.getLeft(), r.getTop() + r.getHeight() / 2);
            r1.inflateRect(3, 3);
            if (r1.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_MIDDLE;
            }

            r1 = new Rect(r.getLeft(), r.getBottom(), r.getLeft(), r.getBottom());
            r1.inflateRect(3, 3);
            if (r1.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_BOTTOM;
            }

            r1 = new Rect(r.getLeft() + r.getWidth() / 2, r.getTop(), r.getLeft() + r.getWidth() / 2, r.getTop());
            r1.inflateRect(3, 3);
            if (r1.isHitPoint(x, y))
            {
                return SELECTTYPE.MIDDLE_TOP;
            }

            r1 = new Rect(r.getLeft() + r.getWidth() / 2, r.getBottom(), r.getLeft() + r.getWidth() / 2, r.getBottom());
            r1.inflateRect(3, 3);
            if (r1.isHitPoint(x, y))
            {
                return SELECTTYPE.MIDDLE_BOTTOM;
            }

            r1 = new Rect(r.getRight(), r.getTop(), r.getRight(), r.getTop());
            r1.inflateRect(3, 3);
            if (r1.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_TOP;
            }

            r1 = new Rect(r.getRight(), r.getTop() + r.getHeight() / 2, r.getRight(), r.getTop() + r.getHeight() / 2);
            r1.inflateRect(3, 3);
            if (r1.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_MIDDLE;
            }

            r1 = new Rect(r.getRight(), r.getBottom(), r.getRight(), r.getBottom());
            r1.inflateRect(3, 3);
            if (r1.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_BOTTOM;
            }

            // The whole bounding rectangle counts as a hit on the body, including its corners
            // outside the ellipse.
            if (r.isHitPoint(x, y))
			{
				return SELECTTYPE.MOVE;
			}
			
            return SELECTTYPE.NOT;
        }

        /* move method */
        public override void move(int x, int y, SELECTTYPE type)
        {
            // x and y are drag deltas. Each handle moves only the edges it touches, so MIDDLE_TOP
            // ignores x and LEFT_MIDDLE ignores y. RIGHT_BOTTOM with (5, -2) turns (10, 20, 40,
            // 60) into (10, 20, 45, 58).
            Rect r = (Rect)this.getVectorElementAt(0);
            if (r == null)
            {
                System.Windows.Forms.MessageBox.Show("Error at LineFigure class, isHit method");
            }

            switch (type)
            {
                case SELECTTYPE.LEFT_TOP:
                    r.setRect(r.getLeft() + x, r.getTop() + y, r.getRight(), r.getBottom());
                    break;
                case SELECTTYPE.LEFT_MIDDLE:
                    r.setRect(r.getLeft() + x, r.getTop(), r.getRight(), r.getBottom());
                    break;
                case SELECTTYPE.LEFT_BOTTOM:
                    r.setRect(r.getLeft() + x, r.getTop(), r.getRight(), r.getBottom() + y);
                    break;
                case SELECTTYPE.MIDDLE_TOP:
                    r.setRect(r.getLeft(), r.getTop() + y, r.getRight(), r.getBottom());
                    break;
                case SELECTTYPE.MIDDLE_BOTTOM:
                    r.setRect(r.getLeft(), r.getTop(), r.getRight(), r.getBottom() + y);
                    break;
                case SELECTTYPE.RIGHT_TOP:
                    r.setRect(r.getLeft(), r.getTop() + y, r.getRight() + x, r.getBottom());
                    break;
                case SELECTTYPE.RIGHT_MIDDLE:
                    r.setRect(r.getLeft(), r.getTop(), r.getRight() + x, r.getBottom());
                    break;
                case SELECTTYPE.RIGHT_BOTTOM:
                    r.setRect(r.getLeft(), r.getTop(), r.getRight() + x, r.getBottom() + y);
                    break;
                // MOVE shifts all four edges by the same amount, keeping the size; any type not
                // listed, such as NOT, leaves the bounds unchanged.
                case SELECTTYPE.MOVE:
                    r.setRect(r.getLeft() + x, r.getTop() + y, r.getRight() + x, r.getBottom() + y);
                    break;
            }
        }

        public override string ToString()
        {
            return "Circle";
        }
	}
}
