/*
 * A polygon figure that is built one vertex at a time while a trailing point follows the mouse,
 * and is closed and filled once completeEditing clears that point. paint treats m_movingPoint as
 * the drawing state. While it is set, the path is open, unfilled and ends at the mouse. Once it is
 * null, the path is closed and filled with the back colour. xmlCreate stores the vertices as
 * offsets from the left and top of getObjectArea, and setObjectFromXML adds them back onto the
 * stored x and y, so a save and reload keeps absolute positions. isHit and move work on the same
 * vertex list.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Media;
using System.Xml;
using System.Xml.XPath;
using NSSharedEdit;

namespace MobileDesigner
{
    /// <summary>
    /// Polygon: its vertices are the MyPoints of the vector; it is drawn closed, filled with the back
    /// colour. While it is being drawn, a moving point follows the mouse and the outline stays open.
    /// </summary>
    public class PolyLineFigure : Figure
    {
        /// <summary>
        /// Set only by the drawing constructor and cleared by completeEditing. Figures made with
        /// the parameterless constructor, as when loading, start with it null and paint closed at
        /// once.
        /// </summary>
        private MyPoint m_movingPoint = null;

        public PolyLineFigure() : base()
        {
        }

        public PolyLineFigure(string objname, int x, int y, Color color, Color backColor)
            : base(objname, x, y, color)
        {
            SetBackColor(backColor);
            // The trailing point starts at the first click position and is then moved by setPoint.
            m_movingPoint = new MyPoint(x, y);
        }

        // Moves the point that follows the mouse while drawing
        public void setPoint(int x, int y)
        {
            // After completeEditing this does nothing, so stray mouse moves cannot change a
            // finished polygon.
            if (m_movingPoint != null)
            {
                m_movingPoint.m_x = x;
                m_movingPoint.m_y = y;
            }
        }

        /// <summary>
        /// Ends drawing; the double click that ends it adds its point twice, so repeated points
        /// are dropped.
        /// </summary>
        public void completeEditing()
        {
            m_movingPoint = null;
            // The loop walks backwards so RemoveAt never shifts an index not yet visited. For
            // example, [A, B, B] at i = 2 matches index 1 and becomes [A, B]. It stops at i = 1,
            // so the first vertex is never removed.
            for (int i = getVectorSize() - 1; i > 0; i--)
            {
                if (m_coordinates[i].Equals(m_coordinates[i - 1]))
                    m_coordinates.RemoveAt(i);
            }
        }

        public override object setObjectFromXML(XPathNavigator iter, String pageDir, object searchPara)
        {
            // Same layout as FreeLineFigure, with the back colour in COLOR.
            string tmp_name = iter.GetAttribute("name", "");
            // The OBJBASE x and y are the origin that each POINT offset is added to.
            string tmp_x = iter.GetAttribute("x", "");
            string tmp_y = iter.GetAttribute("y", "");
            // Enters PROPERTY and then COLOR, climbs back to PROPERTY, then steps to the first
            // POINT, matching the order xmlCreate writes them in.
            iter.MoveToChild("PROPERTY", "");
            iter.MoveToChild("COLOR", "");
            string tmp_pen = iter.GetAttribute("pen", "");
            string tmp_back = iter.GetAttribute("bgcolor", "");
            iter.MoveToParent();
            iter.MoveToChild("POINT", "");
            MyArrayList array = new MyArrayList();
            // MoveToNext also visits SIZE and any other sibling after the POINTs. Those have no
            // numeric x/y and are skipped, and the loop ends on the last child of PROPERTY.
            do
            {
                int ia;
                int ib;
                // A POINT whose offsets do not parse is dropped rather than failing the load.
                if (Int32.TryParse(iter.GetAttribute("x", ""), out ia) && Int32.TryParse(iter.GetAttribute("y", ""), out ib))
                    array.Add(new MyPoint(Int32.Parse(tmp_x) + ia, Int32.Parse(tmp_y) + ib));
            } while (iter.MoveToNext());

            iter.MoveToParent();
            iter.MoveToChild("SIZE", "");
            string tmp_thickness = iter.GetAttribute("thickness", "");
            iter.MoveToParent();
            // Leaves the navigator on the element after PROPERTY, which is where xmlCreateCTL
            // wrote the controls that createCtrlFromXML reads.
            iter.MoveToNext();

            ArrayList retAr = new ArrayList();
            // When the name matches the search, a result is recorded with the file name, this
            // figure and the Style tab's description, and the replacement name is the one applied
            // below.
            if (searchPara != null)
            {
                SEARCH_AND_REPLACE_INFO infoStruct = (SEARCH_AND_REPLACE_INFO)searchPara;
                String searchResult = SharedEdit.SearchAndReplace(tmp_name, infoStruct);
                if (searchResult != null)
                {
                    System.Reflection.MemberInfo[] memInfo = typeof(TABITEM).GetMember(TABITEM.Style.ToString());
                    object[] attributes = memInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

                    SEARCH_AND_REPLACE_RESULT rstStruct;
                    rstStruct.Module = -1; // MAINGWINDOW
                    rstStruct.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                    rstStruct.Ref = this;
                    rstStruct.Location = ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;
                    rstStruct.SearchedStr = tmp_name;
                    retAr.Add(rstStruct);

                    tmp_name = searchResult;
                }
            }
            setObjectName(tmp_name);
            SetPenColor(ParseColor(tmp_pen));
            SetBackColor(ParseColor(tmp_back));
            setThickness(int.Parse(tmp_thickness));
            add(array);
            // An ArrayList from the controls is merged after this figure's own result. In the
            // other paths shown, true is returned.
            object retVal = createCtrlFromXML(iter, searchPara);
            if (retVal != null)
            {
                if (searchPara != null && retVal.GetType() == typeof(bool))
                    return true;
                else if (retVal.GetType() == typeof(ArrayList))
                {
                    retAr.AddRange((ArrayList)retVal);
                    return retAr;
                }
            }
            return true;
        }

        // RRGGBB, opaque
        private static Color ParseColor(string rgb)
        {
            // The string must have at least six hex digits. For example, "1a2b3c" gives r = 26, g
            // = 43, b = 60, always opaque.
            int r = int.Parse(rgb.Substring(0, 2), NumberStyles.HexNumber);
            int g = int.Parse(rgb.Substring(2, 2), NumberStyles.HexNumber);
            int b = int.Parse(rgb.Substring(4, 2), NumberStyles.HexNumber);
            return Color.FromArgb(255, (byte)r, (byte)g, (byte)b);
        }

        public override void paint(DrawingVisual dv)
        {
            using (DrawingContext dc = dv.RenderOpen())
            {
                int c = getVectorSize();
                // Returning inside the using still closes RenderOpen, so the visual ends up empty.
                if (c == 0)
                    return;
                // Selected figures draw at alpha 125, like the other figures.
                byte alpha = isSelected() ? (byte)125 : (byte)255;
                Pen pen = new Pen(new SolidColorBrush(Color.FromArgb(alpha, m_penColor.R, m_penColor.G, m_penColor.B)), m_nThickness);
                Brush fill = null;
                // A null brush draws only the outline, so the polygon is unfilled while it is
                // being drawn.
                if (m_movingPoint == null)
                    fill = new SolidColorBrush(Color.FromArgb(alpha, m_backColor.R, m_backColor.G, m_backColor.B));

                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext ctx = geometry.Open())
                {
                    MyPoint first = (MyPoint)getVectorElementAt(0);
                    // isFilled and isClosed both depend on the drawing state. While drawing, no
                    // edge joins the last point back to the first.
                    ctx.BeginFigure(new System.Windows.Point(first.m_x, first.m_y), m_movingPoint == null, m_movingPoint == null);
                    for (int i = 1; i < c; i++)
                    {
                        MyPoint pt = (MyPoint)getVectorElementAt(i);
                        ctx.LineTo(new System.Windows.Point(pt.m_x, pt.m_y), true, false);
                    }
                    // This is the rubber-band segment from the last vertex to the mouse.
                    if (m_movingPoint != null)
                        ctx.LineTo(new System.Windows.Point(m_movingPoint.m_x, m_movingPoint.m_y), true, false);
                }
                dc.DrawGeometry(fill, pen, geometry);

                if (isSelected())
                {
                    // Tells drawRectTracker whether any controls are attached to this figure.
                    bool flage = (getControlCount() > 0) ? true : false;
                    for (int i = 0; i < c; i++)
                    {
                        MyPoint pt = (MyPoint)getVectorElementAt(i);
                        MyGraphics.drawRectTracker(dc, pt.m_x, pt.m_y, flage);
                    }
                }
            }
        }

        public override XmlTextWriter xmlCreate(String dirPath, XmlTextWriter tw)
        {
            Rect rect = getObjectArea();
            // Two lowercase hex digits per channel. Alpha is not stored, and ParseColor reads it
            // back as 255.
            string tmp_pen = string.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);
            string tmp_back = string.Format("{0:x2}{1:x2}{2:x2}", m_backColor.R, m_backColor.G, m_backColor.B);
            // Points are written relative to the bounding box's top-left, as in FreeLineFigure.
            int tmp_x = rect.getLeft();
            int tmp_y = rect.getTop();

            // Layout is OBJBASE > PROPERTY > (COLOR, POINT..., SIZE), followed by the controls
            // inside OBJBASE, the same order setObjectFromXML reads.
            tw.WriteStartElement("OBJBASE");
            tw.WriteAttributeString("type", ((int)m_objType).ToString());
            tw.WriteAttributeString("name", m_objName);
            tw.WriteAttributeString("x", tmp_x.ToString());
            tw.WriteAttributeString("y", tmp_y.ToString());
            tw.WriteAttributeString("width", rect.getWidth().ToString());
            tw.WriteAttributeString("height", rect.getHeight().ToString());
            tw.WriteStartElement("PROPERTY");
            tw.WriteStartElement("COLOR");
            tw.WriteAttributeString("pen", tmp_pen);
            tw.WriteAttributeString("bgcolor", tmp_back);
            tw.WriteEndElement();

            for (int i = 0; i < getVectorSize(); i++)
            {
                MyPoint point = (MyPoint)getVectorElementAt(i);
                tw.WriteStartElement("POINT");
                // For example, vertex (120, 80) with left 100 and top 50 is written as (20, 30).
                // Loading with x = 100 and y = 50 restores (120, 80).
                tw.WriteAttributeString("x", (point.m_x - tmp_x).ToString());
                tw.WriteAttributeString("y", (point.m_y - tmp_y).ToString());
                tw.WriteEndElement();
            }
            tw.WriteStartElement("SIZE");
            tw.WriteAttributeString("thickness", getThickness().ToString());
            tw.WriteEndElement();

            // Closes PROPERTY, so the controls are written as siblings of it.
            tw.WriteEndElement();
            xmlCreateCTL(tw);
            tw.WriteEndElement();
            return tw;
        }

        /// <summary>
        /// Dropping duplicates in completeEditing can bring a double-click-only polygon below three
        /// points.
        /// </summary>
        public override bool isEmpty()
        {
            // A polygon needs three points.
            return getVectorSize() < 3;
        }

        /// <summary>
        /// A vertex, an edge (the closing one included) or a point inside the polygon hits; only
        /// MOVE is returned, as for FreeLineFigure.
        /// </summary>
        public override SELECTTYPE isHit(int x, int y)
        {
            int c = getVectorSize();
            // Starting prev at the last vertex makes the first edge tested the closing edge from
            // the last vertex back to the first.
            MyPoint prev = (MyPoint)getVectorElementAt(c - 1);
            bool inside = false;
            for (int i = 0; i < c; i++)
            {
                MyPoint pt = (MyPoint)getVectorElementAt(i);
                // inflateRect(3, 3) turns the vertex into a 7 by 7 handle box.
                Rect rect = new Rect(pt, pt);
                rect.inflateRect(3, 3);
                if (rect.isHitPoint(x, y) || MyMath.isLineHit(prev.m_x, prev.m_y, pt.m_x, pt.m_y, x, y))
                    return SELECTTYPE.MOVE;
                // Even-odd rule: count the edges crossed by a ray from (x, y) to the right.
                if ((pt.m_y > y) != (prev.m_y > y) &&
                    x < (double)(prev.m_x - pt.m_x) * (y - pt.m_y) / (prev.m_y - pt.m_y) + pt.m_x)
                    inside = !inside;
                // The crossing test divides only when the edge's ends lie on opposite sides of y,
                // so prev.m_y - pt.m_y is never zero there. For the square (0,0) (10,0) (10,10)
                // (0,10) and the point (5,5), only the crossing at x = 10 lies to the right, so
                // inside is true.
                prev = pt;
            }
            return inside ? SELECTTYPE.MOVE : SELECTTYPE.NOT;
        }

        public override void move(int x, int y, SELECTTYPE type)
        {
            // Any other select type is ignored. Vertices are shifted in place by the offset.
            if (type == SELECTTYPE.MOVE)
            {
                for (int i = 0; i < getVectorSize(); i++)
                {
                    MyPoint point = (MyPoint)getVectorElementAt(i);
                    point.m_x = point.m_x + x;
                    point.m_y = point.m_y + y;
                }
            }
        }

        public override string ToString()
        {
            // The display name of this figure kind.
            return "Polygon";
        }
    }
}
