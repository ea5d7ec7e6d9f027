/*
 * Models a fan-shaped figure for the designer: a closed shape made of one elliptical arc and one
 * straight line, fitted inside a single bounding rectangle kept as vector element 0 of the base
 * Figure. Two extra fields, the corner where the arc ends and a clockwise flag, choose which
 * quarter of the rectangle the arc spans. paint, xmlCreate, setObjectFromXML, Clone and CopyTo all
 * carry these two fields alongside the base state. isHit and move work as a pair: isHit names one
 * of eight resize handles, the body or nothing, and move applies a drag delta to the edges that
 * handle owns. xmlCreate and setObjectFromXML share one element layout, so a change to either
 * needs the same change in the other.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.XPath;
using Color = System.Windows.Media.Color;
using Brushes = System.Windows.Media.Brushes;
using Brush = System.Windows.Media.Brush;
using Pen = System.Windows.Media.Pen;
using System.IO;
using System.Reflection;
using NSSharedEdit;

namespace MobileDesigner
{
    /// <summary>
    /// Every geometric method casts vector element 0 to Rect, so element 0 must hold a Rect
    /// whenever isEmpty, isHit, move or paint run; setObjectFromXML supplies it through add.
    /// </summary>
    class FanFigure : Figure, IAsymmetry
    {
        /// <summary>
        /// Corner at which the arc ends; paint derives the start corner and the line corner from
        /// it. Only LEFT_BOTTOM, RIGHT_TOP and RIGHT_BOTTOM get their own layout, and any other
        /// value takes the default layout, whose arc ends at the top-left corner.
        /// </summary>
        SELECTTYPE m_EndEdge;
        /// <summary>
        /// Sweep flag kept as an int and written to XML as is; paint treats only 1 as clockwise and
        /// every other value, including 0, as counterclockwise.
        /// </summary>
        int m_isClockWise;
        public FanFigure()
        {
        }

        /// <summary>
        /// New fans start with the arc ending at the bottom-right corner and a counterclockwise
        /// sweep. The pen colour and coordinates go to the base constructor, and the fill colour is
        /// set afterwards.
        /// </summary>
        public FanFigure(string objname, int x1, int y1, int x2, int y2, Color color, Color backColor)
            :
            base(objname, x1, y1, x2, y2, color)
        {
            SetBackColor(backColor);
            m_EndEdge = SELECTTYPE.RIGHT_BOTTOM;
            m_isClockWise = 0;
        }
        public SELECTTYPE GetEndEdge()
        {
            return m_EndEdge;
        }
        /// <summary>
        /// There is no range check here: a value outside the three named corners is stored and
        /// drawn with paint's default layout.
        /// </summary>
        public void SetEndEdge(SELECTTYPE type)
        {
            m_EndEdge = type;
        }
        /// <summary>
        /// Pass 1 for a clockwise sweep; any other value draws counterclockwise.
        /// </summary>
        public void SetClockWise(int clock)
        {
            m_isClockWise = clock;
        }

        /// <summary>
        /// Rebuilds the fan from the element carrying name, x, y, width and height, in the layout
        /// xmlCreate writes. It can also rename the fan during a search-and-replace, and then hands
        /// the navigator to createCtrlFromXML for the child controls. The navigator enters PROPERTY
        /// and visits its COLOR, ARC and SIZE children one at a time, returning to PROPERTY between
        /// each, so all three must be direct children of PROPERTY.
        /// </summary>
        public override object setObjectFromXML(XPathNavigator iter, String pageDir, object searchPara)
        {
            string name = iter.GetAttribute("name", "");
            string x = iter.GetAttribute("x", "");
            string y = iter.GetAttribute("y", "");
            string width = iter.GetAttribute("width", "");
            string height = iter.GetAttribute("height", "");

            iter.MoveToChild("PROPERTY", "");
            iter.MoveToChild("COLOR", "");
            string pen = iter.GetAttribute("pen", "");
            string bColor = iter.GetAttribute("bgcolor", "");

            iter.MoveToParent();
            iter.MoveToChild("ARC", "");
            string endEdge = iter.GetAttribute("endedge", "");
            string clock = iter.GetAttribute("clockwise", "");

            iter.MoveToParent();
            iter.MoveToChild("SIZE", "");
            string thick = iter.GetAttribute("thickness", "");

            iter.MoveToParent();

            // Steps from PROPERTY to what follows it inside OBJBASE, which is where xmlCreate
            // places the xmlCreateCTL output. This way createCtrlFromXML starts on the control
            // data rather than on the properties.
            iter.MoveToNext();


            ArrayList searchReplaceList = new ArrayList();

            // With a search active, a non-null result from SearchAndReplace means the name
            // matched. A result record is queued, and the returned string replaces the name before
            // setObjectName. The record's Location is read by reflection from the
            // DescriptionAttribute on TABITEM.Style, and its FileName comes from the navigator's
            // BaseURI.
            if (searchPara != null)
            {
                SEARCH_AND_REPLACE_INFO searchInfo = (SEARCH_AND_REPLACE_INFO)searchPara;
                string obj = SharedEdit.SearchAndReplace(name, searchInfo);
                if (obj != null)
                {
                    Type type = typeof(TABITEM);
                    MemberInfo[] memInfo = type.GetMember(TABITEM.Style.ToString());
                    object[] attrs = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    String desc = ((DescriptionAttribute)attrs[0]).Description;
                    SEARCH_AND_REPLACE_RESULT sa;
                    sa.Module = -1;
                    sa.FileName = Path.GetFileName(iter.BaseURI);
                    sa.Ref = this;
                    sa.Location = desc;
                    sa.SearchedStr = name;
                    searchReplaceList.Add(sa);
                    name = obj;
                }
            }


            setObjectName(name);

            // The XML holds origin and size, while this Rect is built from left, top, right and
            // bottom, so the far edges are summed. For example, x=10, y=20, width=30, height=40
            // gives (10, 20, 40, 60). If any of the four attributes is missing or non-numeric,
            // int.Parse throws.
            Rect area = new Rect(int.Parse(x), int.Parse(y), int.Parse(x) + int.Parse(width), int.Parse(y) + int.Parse(height));
            this.add(area);

            // int.TryParse sets its out argument to 0 when parsing fails, so a missing endedge or
            // clockwise attribute yields 0, not the initial 8. The cast to SELECTTYPE accepts any
            // integer.
            int edge = 8;
            int isClock = 0;
            int.TryParse(endEdge, out edge);
            int.TryParse(clock, out isClock);
            m_EndEdge = (SELECTTYPE)edge;
            m_isClockWise = isClock;

            // Each colour is six hex digits, two per channel, as xmlCreate writes them; "ff8000"
            // gives 255, 128, 0. Alpha is fixed at 255, and a string shorter than six characters
            // makes Substring throw.
            int val1 = int.Parse(pen.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            int val2 = int.Parse(pen.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            int val3 = int.Parse(pen.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            Color penColor = Color.FromArgb(255, (byte)val1, (byte)val2, (byte)val3);

            SetPenColor(penColor);

            val1 = int.Parse(bColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            val2 = int.Parse(bColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            val3 = int.Parse(bColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            Color backColor = Color.FromArgb(255, (byte)val1, (byte)val2, (byte)val3);

            SetBackColor(backColor);
            setThickness(int.Parse(thick));

            // The return is true when there is no search, or when nothing matched. The name's own
            // search record in searchReplaceList is returned, merged with any ArrayList the
            // controls return.
            object ret = createCtrlFromXML(iter, searchPara);
            if (ret != null)
            {
                if ((searchPara != null) && (ret.GetType() == typeof(bool)))
                {
                    return (searchReplaceList.Count > 0) ? (object)searchReplaceList : true;
                }
                else if (searchPara != null && ret.GetType() == typeof(ArrayList))
                {
                    searchReplaceList.AddRange((ArrayList)ret);
                    return searchReplaceList;
                }
            }
            return (searchReplaceList.Count > 0) ? (object)searchReplaceList : true;
        }

        /// <summary>
        /// Emptiness is decided by the bounding rectangle alone.
        /// </summary>
        public override bool isEmpty()
        {
            Rect r = (Rect)getVectorElementAt(0);
            return r.isRectEmpty();
        }
        /// <summary>
        /// Tests eight handle boxes before the body, so a point near a handle selects a resize even
        /// when it is also inside the rectangle. Each box starts as a zero-size rectangle at a
        /// corner or edge midpoint and is grown by 3 in each direction by inflateRect. The first
        /// match wins, which settles overlaps on very small shapes: left handles beat middle ones,
        /// and middle ones beat right ones.
        /// </summary>
        public override SELECTTYPE isHit(int x, int y)
        {
            Rect r = (Rect)getVectorElementAt(0);
            Rect hitBox = new Rect(r.getLeft(), r.getTop(), r.getLeft(), r.getTop());
            hitBox.inflateRect(3, 3);
            if (hitBox.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_TOP;
            }
            // Midpoints use integer division, so a height of 5 puts this handle 2 below the top.
            // paint places its trackers with the same arithmetic on the normalized rectangle.
            hitBox = new Rect(r.getLeft(), r.getTop() + r.getHeight() / 2, r.getLeft(), r.getTop() + r.getHeight() / 2);
            hitBox.inflateRect(3, 3);
            if (hitBox.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_MIDDLE;
            }
            hitBox = new Rect(r.getLeft(), r.getBottom(), r.getLeft(), r.getBottom());
            hitBox.inflateRect(3, 3);
            if (hitBox.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_BOTTOM;
            }
            hitBox = new Rect(r.getLeft() + r.getWidth() / 2, r.getTop(), r.getLeft() + r.getWidth() / 2, r.getTop());
            hitBox.inflateRect(3, 3);
            if (hitBox.isHitPoint(x, y))
            {
                return SELECTTYPE.MIDDLE_TOP;
            }
            hitBox = new Rect(r.getLeft() + r.getWidth() / 2, r.getBottom(), r.getLeft() + r.getWidth() / 2, r.getBottom());
            hitBox.inflateRect(3, 3);
            if (hitBox.isHitPoint(x, y))
            {
                return SELECTTYPE.MIDDLE_BOTTOM;
            }
            hitBox = new Rect(r.getRight(), r.getTop(), r.getRight(), r.getTop());
            hitBox.inflateRect(3, 3);
            if (hitBox.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_TOP;
            }
            hitBox = new Rect(r.getRight(), r.getTop() + r.getHeight() / 2, r.getRight(), r.getTop() + r.getHeight() / 2);
            hitBox.inflateRect(3, 3);
            if (hitBox.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_MIDDLE;
            }
            hitBox = new Rect(r.getRight(), r.getBottom(), r.getRight(), r.getBottom());
            hitBox.inflateRect(3, 3);
            if (hitBox.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_BOTTOM;
            }
            // Reached only after every handle misses. It returns MOVE for any point inside the
            // rectangle, including the corners that lie outside the drawn arc.
            if (r.isHitPoint(x, y))
            {
                return SELECTTYPE.MOVE;
            }
            return SELECTTYPE.NOT;
        }
        /// <summary>
        /// x and y are deltas, not positions, and each handle shifts only the edges it owns. For a
        /// rectangle (10, 20, 40, 60), LEFT_TOP with (5, -3) gives (15, 17, 40, 60), while MOVE
        /// shifts all four edges to (15, 17, 45, 57). Middle handles ignore the delta along their
        /// own edge, and NOT or any other type leaves the rectangle unchanged. Edges are not
        /// reordered, so left can pass right after a drag; paint and xmlCreate call normalizeRect
        /// before reading sizes.
        /// </summary>
        public override void move(int x, int y, SELECTTYPE type)
        {
            Rect frRect = (Rect)getVectorElementAt(0);
            if (frRect == null)
            {
                System.Windows.Forms.MessageBox.Show("Error at LineFigure class, isHit method");
            }
            if (type == SELECTTYPE.LEFT_TOP)
            {
                frRect.setRect(frRect.getLeft() + x, frRect.getTop() + y, frRect.getRight(), frRect.getBottom());
            }
            else if (type == SELECTTYPE.LEFT_BOTTOM)
            {
                frRect.setRect(frRect.getLeft() + x, frRect.getTop(), frRect.getRight(), frRect.getBottom() + y);
            }
            else if (type == SELECTTYPE.MIDDLE_TOP)
            {
                frRect.setRect(frRect.getLeft(), frRect.getTop() + y, frRect.getRight(), frRect.getBottom());
            }
            else if (type == SELECTTYPE.MIDDLE_BOTTOM)
            {
                frRect.setRect(frRect.getLeft(), frRect.getTop(), frRect.getRight(), frRect.getBottom() + y);
            }
            else if (type == SELECTTYPE.RIGHT_TOP)
            {
                frRect.setRect(frRect.getLeft(), frRect.getTop() + y, frRect.getRight() + x, frRect.getBottom());
            }
            else if (type == SELECTTYPE.LEFT_MIDDLE)
            {
                frRect.setRect(frRect.getLeft() + x, frRect.getTop(), frRect.getRight(), frRect.getBottom());
            }
            else if (type == SELECTTYPE.RIGHT_MIDDLE)
            {
                frRect.setRect(frRect.getLeft(), frRect.getTop(), frRect.getRight() + x, frRect.getBottom());
            }
            else if (type == SELECTTYPE.RIGHT_BOTTOM)
            {
                frRect.setRect(frRect.getLeft(), frRect.getTop(), frRect.getRight() + x, frRect.getBottom() + y);
            }
            else if (type == SELECTTYPE.MOVE)
            {
                frRect.setRect(frRect.getLeft() + x, frRect.getTop() + y, frRect.getRight() + x, frRect.getBottom() + y);
            }
        }

        /// <summary>
        /// Draws the fan as one closed path: start at one corner, arc to the diagonally opposite
        /// corner, then draw a straight line to a third corner. IsClosed adds the final edge back
        /// to the start. A selected fan is drawn at alpha 125 and gets eight trackers at the points
        /// isHit tests, while an unselected one is opaque and has no trackers.
        /// </summary>
        public override void paint(DrawingVisual dv)
        {
            using (DrawingContext dc = dv.RenderOpen())
            {
                Rect rt = new Rect((Rect)getVectorElementAt(0));
                rt.normalizeRect();
                var r = new System.Windows.Rect();
                r.X = rt.getLeft();
                r.Y = rt.getTop();
                r.Width = rt.getWidth();
                r.Height = rt.getHeight();

                if (isSelected())
                {
                    Color rectColor = Color.FromArgb(125, 255, 255, 255);
                    GetBackColor();
                    rectColor = Color.FromArgb(125, (byte)GetBackColor().R, (byte)GetBackColor().G, (byte)GetBackColor().B);

                    Color borderColor = Color.FromArgb(125, (byte)GetPenColor().R, (byte)GetPenColor().G, (byte)GetPenColor().B);

                    var pathFigure = new System.Windows.Media.PathFigure();
                    pathFigure.IsClosed = true;
                    PathSegmentCollection pathCollection = new PathSegmentCollection();
                    ArcSegment arc = new ArcSegment();
                    LineSegment line = new LineSegment();

                    // The line corner shares the start corner's row and the end corner's column.
                    // For example, RIGHT_BOTTOM starts at TopLeft, arcs to BottomRight and draws
                    // the line to TopRight.
                    switch (m_EndEdge)
                    {

                        case SELECTTYPE.LEFT_BOTTOM:
                            pathFigure.StartPoint = r.TopRight;
                            arc.Point = r.BottomLeft;
                            line.Point = r.TopLeft;
                            break;
                        case SELECTTYPE.RIGHT_TOP:
                            pathFigure.StartPoint = r.BottomLeft;
                            arc.Point = r.TopRight;
                            line.Point = r.BottomRight;
                            break;
                        case SELECTTYPE.RIGHT_BOTTOM:
                            pathFigure.StartPoint = r.TopLeft;
                            arc.Point = r.BottomRight;
                            line.Point = r.TopRight;
                            break;
                        default:
                            pathFigure.StartPoint = r.BottomRight;
                            arc.Point = r.TopLeft;
                            line.Point = r.BottomLeft;
                            break;
                    }


                    // The radii equal the full width and height and the endpoints are diagonal
                    // corners, so the arc is a quarter ellipse centred on one of the two remaining
                    // corners. The sweep direction decides which corner, and so whether the arc
                    // bulges away from the line corner, forming a wedge, or toward it.
                    arc.Size = new System.Windows.Size(r.Width, r.Height);
                    if (m_isClockWise == 1)
                        arc.SweepDirection = System.Windows.Media.SweepDirection.Clockwise;
                    else
                        arc.SweepDirection = System.Windows.Media.SweepDirection.Counterclockwise;

                    pathCollection.Add(arc);
                    pathCollection.Add(line);
                    pathFigure.Segments = pathCollection;
                    var pathGeometry = new System.Windows.Media.PathGeometry();
                    pathGeometry.Figures.Add(pathFigure);

                    dc.DrawGeometry(new SolidColorBrush(rectColor),
                                                    new Pen(new SolidColorBrush(borderColor), m_nThickness), pathGeometry);

                    // Trackers are drawn grayed whenever getControlCount reports any child
                    // controls.
                    bool grayed = getControlCount() > 0 ? true : false;
                    MyGraphics.drawRectTracker(dc, rt.getLeft(), rt.getTop(), grayed);
                    MyGraphics.drawRectTracker(dc, rt.getLeft() + rt.getWidth() / 2, rt.getTop(), grayed);
                    MyGraphics.drawRectTracker(dc, rt.getRight(), rt.getTop(), grayed);
                    MyGraphics.drawRectTracker(dc, rt.getLeft(), rt.getTop() + rt.getHeight() / 2, grayed);
                    MyGraphics.drawRectTracker(dc, rt.getRight(), rt.getTop() + rt.getHeight() / 2, grayed);
                    MyGraphics.drawRectTracker(dc, rt.getLeft(), rt.getBottom(), grayed);
                    MyGraphics.drawRectTracker(dc, rt.getLeft() + rt.getWidth() / 2, rt.getBottom(), grayed);
                    MyGraphics.drawRectTracker(dc, rt.getRight(), rt.getBottom(), grayed);

                }
                else
                {

                    // Builds the same geometry as the selected branch, but fill and border use
                    // alpha 255 and no trackers are drawn.
                    Color rectColor = Color.FromArgb(125, 255, 255, 255);
                    GetBackColor();
                    rectColor = Color.FromArgb(255, (byte)GetBackColor().R, (byte)GetBackColor().G, (byte)GetBackColor().B);
                    Color borderColor = Color.FromArgb(255, (byte)GetPenColor().R, (byte)GetPenColor().G, (byte)GetPenColor().B);

                    var pathFigure = new System.Windows.Media.PathFigure();
                    pathFigure.IsClosed = true;
                    PathSegmentCollection pathCollection = new PathSegmentCollection();
                    ArcSegment arc = new ArcSegment();
                    LineSegment line = new LineSegment();

                    switch (m_EndEdge)
                    {

                        case SELECTTYPE.LEFT_BOTTOM:
                            pathFigure.StartPoint = r.TopRight;
                            arc.Point = r.BottomLeft;
                            line.Point = r.TopLeft;
                            break;
                        case SELECTTYPE.RIGHT_TOP:
                            pathFigure.StartPoint = r.BottomLeft;
                            arc.Point = r.TopRight;
                            line.Point = r.BottomRight;
                            break;
                        case SELECTTYPE.RIGHT_BOTTOM:
                            pathFigure.StartPoint = r.TopLeft;
                            arc.Point = r.BottomRight;
                            line.Point = r.TopRight;
                            break;
                        default:
                            pathFigure.StartPoint = r.BottomRight;
                            arc.Point = r.TopLeft;
                            line.Point = r.BottomLeft;
                            break;
                    }


                    arc.Size = new System.Windows.Size(r.Width, r.Height);
                    if (m_isClockWise == 1)
                        arc.SweepDirection = System.Windows.Media.SweepDirection.Clockwise;
                    else
                        arc.SweepDirection = System.Windows.Media.SweepDirection.Counterclockwise;
                    pathCollection.Add(arc);
                    pathCollection.Add(line);
                    pathFigure.Segments = pathCollection;
                    var pathGeometry = new System.Windows.Media.PathGeometry();
                    pathGeometry.Figures.Add(pathFigure);

                    dc.DrawGeometry(new SolidColorBrush(rectColor),
                                                    new Pen(new SolidColorBrush(borderColor), m_nThickness), pathGeometry);
                }
                dc.Close();
            }
        }
        /// <summary>
        /// Writes the element setObjectFromXML reads back. Geometry is the normalized area as x, y,
        /// width and height, and colours are lowercase two-digit hex per channel, so 255, 128, 0
        /// becomes "ff8000". The end corner is written as its enum's integer and the sweep flag as
        /// stored. PROPERTY is closed before xmlCreateCTL runs, so the control output lands after
        /// PROPERTY inside OBJBASE, where the reader's MoveToNext expects it.
        /// </summary>
        public override XmlTextWriter xmlCreate(String dirPath, XmlTextWriter tw)
        {
            Rect r = getObjectArea();
            r.normalizeRect();
            string penColor = string.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);
            string backColor = string.Format("{0:x2}{1:x2}{2:x2}", m_backColor.R, m_backColor.G, m_backColor.B);

            int x = r.getLeft();
            int y = r.getTop();
            int width = r.getWidth();
            int height = r.getHeight();

            tw.WriteStartElement("OBJBASE");
            tw.WriteAttributeString("type", ((int)m_objType).ToString());
            tw.WriteAttributeString("name", m_objName);
            tw.WriteAttributeString("x", x.ToString());
            tw.WriteAttributeString("y", y.ToString());
            tw.WriteAttributeString("width", width.ToString());
            tw.WriteAttributeString("height", height.ToString());

            tw.WriteStartElement("PROPERTY");

            tw.WriteStartElement("COLOR");
            tw.WriteAttributeString("pen", penColor.ToString());
            tw.WriteAttributeString("bgcolor", backColor.ToString());
            tw.WriteEndElement();

            tw.WriteStartElement("ARC");
            tw.WriteAttributeString("endedge", ((int)m_EndEdge).ToString());
            tw.WriteAttributeString("clockwise", m_isClockWise.ToString());
            tw.WriteEndElement();

            tw.WriteStartElement("SIZE");
            tw.WriteAttributeString("thickness", getThickness().ToString());
            tw.WriteEndElement();
            tw.WriteEndElement();

            xmlCreateCTL(tw);
            tw.WriteEndElement();
            return tw;


        }

        /// <summary>
        /// CloneBase supplies the base state, and the two fan fields are copied here as well. The
        /// cast requires CloneBase to return a FanFigure.
        /// </summary>
        public override object Clone()
        {
            FanFigure ret = (FanFigure)CloneBase();
            ret.m_EndEdge = m_EndEdge;
            ret.m_isClockWise = m_isClockWise;
            return ret;
        }

        /// <summary>
        /// toObject must be a FanFigure; otherwise the cast throws InvalidCastException after
        /// base.CopyTo has already run.
        /// </summary>
        public override void CopyTo(Figure toObject)
        {
            base.CopyTo(toObject);
            ((FanFigure)toObject).m_EndEdge = m_EndEdge;
            ((FanFigure)toObject).m_isClockWise = m_isClockWise;
        }
        public override string ToString()
        {
            return "Fan";
        }
    }
}
