/*
 * Represents an arc drawn inside a bounding rectangle that the user can select, resize and move in
 * the designer, and saves and loads it as XML. The rectangle is the figure's first vector element,
 * and the hit test, move, paint and empty checks all read it from there. Two extra fields choose
 * which diagonal the arc spans and which way it curves. xmlCreate writes the same element layout
 * that setObjectFromXML reads back, including the child controls that follow PROPERTY. Clone and
 * CopyTo carry these two fields on top of the base figure state.
 */
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using System.ComponentModel;

namespace MobileDesigner
{

	internal class ArcFigure : Figure , IAsymmetry
    {
        /// <summary>
        /// Corner where the arc ends; paint starts the arc at the diagonally opposite corner, and
        /// any value other than LEFT_BOTTOM, RIGHT_TOP or RIGHT_BOTTOM draws from bottom-right to
        /// top-left.
        /// </summary>
        private SELECTTYPE m_EndEdge;
        /// <summary>
        /// 1 draws the arc clockwise; every other value, including 0, draws it counterclockwise.
        /// </summary>
        private int m_isClockWise;

        public ArcFigure()
            : base()
        {
        }

        public ArcFigure(string objname, int x1, int y1, int x2, int y2, Color color, Color backColor)
            : base(objname, x1, y1, x2, y2, color)
        {
            SetBackColor(backColor);
            // Defaults give an arc from the top-left corner to the bottom-right corner, curving
            // counterclockwise.
            m_EndEdge = SELECTTYPE.RIGHT_BOTTOM;
            m_isClockWise = 0;
        }

        public SELECTTYPE GetEndEdge()
        {
            return m_EndEdge;
        }

        public void SetEndEdge(SELECTTYPE type)
        {
            m_EndEdge = type;
        }

        public void SetClockWise(int clock)
        {
            m_isClockWise = clock;
        }

        /// <summary>
        /// The navigator must sit on the OBJBASE element, and it is left on the node after PROPERTY
        /// for createCtrlFromXML. Returns true, or an ArrayList of search-and-replace hits when
        /// there are any.
        /// </summary>
        public override object setObjectFromXML(XPathNavigator iter, string pageDir, object searchPara)
        {
			string ObjName = iter.GetAttribute("name", "");
			// GetAttribute returns an empty string for a missing attribute, so a missing x, y,
			// width, height, pen, bgcolor or thickness makes the int.Parse or Substring calls
			// below throw.
			string x1 = iter.GetAttribute("x", "");
			string y1 = iter.GetAttribute("y", "");
			string nWidth = iter.GetAttribute("width", "");
			string nHeight = iter.GetAttribute("height", "");
			// The navigator moves through PROPERTY/COLOR, PROPERTY/ARC and PROPERTY/SIZE,
			// returning to PROPERTY each time, and then moves to PROPERTY's next sibling. That
			// sibling is where xmlCreateCTL writes the child controls, so this order has to match
			// xmlCreate.
			iter.MoveToChild("PROPERTY", "");
			iter.MoveToChild("COLOR", "");
			string penColor = iter.GetAttribute("pen", "");
			string bgColor = iter.GetAttribute("bgcolor", "");
			iter.MoveToParent();
			iter.MoveToChild("ARC", "");
			string endEdge = iter.GetAttribute("endedge", "");
			string clockWise = iter.GetAttribute("clockwise", "");
			iter.MoveToParent();
			iter.MoveToChild("SIZE", "");
			string pen = iter.GetAttribute("thickness", "");
			iter.MoveToParent();
			iter.MoveToNext();

            System.Collections.ArrayList sarVectors = new System.Collections.ArrayList();
            
            // In search mode, a match on the object name records a result entry and replaces the
            // name before it is set on the figure.
            if (searchPara != null)
            {
                NSSharedEdit.SEARCH_AND_REPLACE_INFO info;
                info = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)searchPara;
                string target = NSSharedEdit.SharedEdit.SearchAndReplace(ObjName, info);
                if (target != null)
                {
                    System.Type tt = typeof(TABITEM);
                    // The result's Location text comes from the DescriptionAttribute on the
                    // TABITEM.Style enum member.
                    MemberInfo[] t1 = tt.GetMember(TABITEM.Style.ToString());
                    object[] att1 = t1[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    string strLoc1 = ((DescriptionAttribute)att1[0]).Description;
                    NSSharedEdit.SEARCH_AND_REPLACE_RESULT res;
                    res.Module = -1;
                    res.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                    res.Ref = this;
                    res.Location = strLoc1;
                    res.SearchedStr = ObjName;
                    sarVectors.Add(res);

                    ObjName = (string)target;
                }
            }

            setObjectName(ObjName);
			// The Rect takes left, top, right, bottom, so right and bottom are computed from the
			// saved size; for example, x=10 and width=30 give left 10 and right 40.
			Rect r = new Rect(int.Parse(x1), int.Parse(y1), int.Parse(x1) + int.Parse(nWidth), int.Parse(y1) + int.Parse(nHeight));
			add(r);
            int nend = 8;
            int nclock = 0;
			// A missing or non-numeric endedge falls back to 8. A bad clockwise value leaves 0
			// through TryParse, which gives a counterclockwise arc.
			if (!int.TryParse(endEdge, out nend))
				nend = 8;
			int.TryParse(clockWise, out nclock);
            m_EndEdge = (SELECTTYPE)nend;
            m_isClockWise = nclock;

            // Colors are six hex digits in RRGGBB order, as xmlCreate writes them; for example,
            // "ff0080" gives R=255, G=0, B=128. Alpha is always set to 255.
            int r1 = int.Parse(penColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
			int g1 = int.Parse(penColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
			int b1 = int.Parse(penColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
			Color penc = Color.FromArgb(255, (byte)r1, (byte)g1, (byte)b1);
			SetPenColor(penc);
			r1 = int.Parse(bgColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
			g1 = int.Parse(bgColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
			b1 = int.Parse(bgColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
			Color backc = Color.FromArgb(255, (byte)r1, (byte)g1, (byte)b1);
			SetBackColor(backc);
			setThickness(int.Parse(pen));

			// Child controls are read from where the navigator was left above; their search hits
			// are merged into this figure's hits.
			object result = createCtrlFromXML(iter, searchPara);
			if (result != null)
			{
				if (searchPara != null && result.GetType() == typeof(bool))
				{
					// In search mode, a bool from the child controls means they produced no hits,
					// so only this figure's own hits decide the result.
					return sarVectors.Count > 0 ? (object)sarVectors : true;
				}
				else if (searchPara != null && result.GetType() == typeof(System.Collections.ArrayList))
				{
					sarVectors.AddRange((System.Collections.ICollection)result);
					return sarVectors;
				}
			}

			return sarVectors.Count > 0 ? (object)sarVectors : true;
        }

        public override bool isEmpty()
        {
            // The figure counts as empty when its bounding rectangle, the first vector element, is
            // empty.
            Rect r = (Rect)getVectorElementAt(0);
            return r.isRectEmpty();
        }

        /// <summary>
        /// Checks the eight resize handles in a fixed order: the left column, then the middle top
        /// and bottom, then the right column. Each handle is a small box that inflateRect(3, 3)
        /// builds around a corner or edge midpoint. The first handle hit wins, a point elsewhere
        /// inside the rectangle means MOVE, and any other point gives NOT. The rectangle is used
        /// without normalizing.
        /// </summary>
        public override SELECTTYPE isHit(int x, int y)
        {

            Rect r = (Rect)getVectorElementAt(0);

            Rect ctrl_rc = new Rect(r.getLeft(), r.getTop(), r.getLeft(), r.getTop());
            ctrl_rc.inflateRect(3, 3);
            if (ctrl_rc.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_TOP;
            }
            ctrl_rc = new Rect(r.getLeft(), r.getTop() + r.getHeight() / 2, r.getLeft(), r.getTop() + r.getHeight() / 2);
            ctrl_rc.inflateRect(3, 3);
            if (ctrl_rc.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_MIDDLE;
            }

            ctrl_rc = new Rect(r.getLeft(), r.getBottom(), r.getLeft(), r.getBottom());
            ctrl_rc.inflateRect(3, 3);
            if (ctrl_rc.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_BOTTOM;
            }
            ctrl_rc = new Rect(r.getLeft() + r.getWidth() / 2, r.getTop(), r.getLeft() + r.getWidth() / 2, r.getTop());
            ctrl_rc.inflateRect(3, 3);
            if (ctrl_rc.isHitPoint(x, y))
            {
                return SELECTTYPE.MIDDLE_TOP;
            }

            ctrl_rc = new Rect(r.getLeft() + r.getWidth() / 2, r.getBottom(), r.getLeft() + r.getWidth() / 2, r.getBottom());
            ctrl_rc.inflateRect(3, 3);
            if (ctrl_rc.isHitPoint(x, y))
            {
                return SELECTTYPE.MIDDLE_BOTTOM;
            }

            ctrl_rc = new Rect(r.getRight(), r.getTop(), r.getRight(), r.getTop());
            ctrl_rc.inflateRect(3, 3);
            if (ctrl_rc.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_TOP;
            }
            ctrl_rc = new Rect(r.getRight(), r.getTop() + r.getHeight() / 2, r.getRight(), r.getTop() + r.getHeight() / 2);
            ctrl_rc.inflateRect(3, 3);
            if (ctrl_rc.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_MIDDLE;
            }
            ctrl_rc = new Rect(r.getRight(), r.getBottom(), r.getRight(), r.getBottom());
            ctrl_rc.inflateRect(3, 3);
            if (ctrl_rc.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_BOTTOM;
            }
            if (r.isHitPoint(x, y))
            {
                return SELECTTYPE.MOVE;
            }
            return SELECTTYPE.NOT;
        }

        /// <summary>
        /// Applies the drag delta only to the edges that the grabbed handle controls. For example,
        /// RIGHT_BOTTOM with (5, -2) turns (10,10,50,40) into (10,10,55,38). MOVE shifts all four
        /// edges, and any other type leaves the rectangle unchanged.
        /// </summary>
        public override void move(int x, int y, SELECTTYPE type)
        {
            Rect r = (Rect)getVectorElementAt(0);
            if (r == null)
            {
                System.Windows.Forms.MessageBox.Show("Error at LineFigure class, isHit method");
            }
            if (type == SELECTTYPE.LEFT_TOP)
            {
                r.setRect(r.getLeft() + x, r.getTop() + y, r.getRight(), r.getBottom());
            }
            else if (type == SELECTTYPE.LEFT_BOTTOM)
            {
                r.setRect(r.getLeft() + x, r.getTop(), r.getRight(), r.getBottom() + y);
            }
            else if (type == SELECTTYPE.MIDDLE_TOP)
            {
                r.setRect(r.getLeft(), r.getTop() + y, r.getRight(), r.getBottom());
            }
            else if (type == SELECTTYPE.MIDDLE_BOTTOM)
            {
                r.setRect(r.getLeft(), r.getTop(), r.getRight(), r.getBottom() + y);
            }
            else if (type == SELECTTYPE.RIGHT_TOP)
            {
                r.setRect(r.getLeft(), r.getTop() + y, r.getRight() + x, r.getBottom());
            }
            else if (type == SELECTTYPE.LEFT_MIDDLE)
            {
                r.setRect(r.getLeft() + x, r.getTop(), r.getRight(), r.getBottom());
            }
            else if (type == SELECTTYPE.RIGHT_MIDDLE)
            {
                r.setRect(r.getLeft(), r.getTop(), r.getRight() + x, r.getBottom());
            }
            else if (type == SELECTTYPE.RIGHT_BOTTOM)
            {
                r.setRect(r.getLeft(), r.getTop(), r.getRight() + x, r.getBottom() + y);
            }
            else if (type == SELECTTYPE.MOVE)
            {
                r.setRect(r.getLeft() + x, r.getTop() + y, r.getRight() + x, r.getBottom() + y);
            }
        }

        public override void paint(DrawingVisual dv)
        {
            using (DrawingContext dc = dv.RenderOpen())
            {
                // Works on a normalized copy, so a rectangle that was dragged inside out still
                // paints with positive width and height without changing the stored one.
                Rect r = new Rect((Rect)getVectorElementAt(0));
                r.normalizeRect();
                System.Windows.Rect rc = new System.Windows.Rect();
                rc.X = r.getLeft();
                rc.Y = r.getTop();
                rc.Width = r.getWidth();
                rc.Height = r.getHeight();
                // While selected, the arc is drawn with the pen color at alpha 125 and the eight
                // handles are added on top; otherwise it is drawn fully opaque.
                if (isSelected() == true)
                {
                    Color penc = GetPenColor();
                    Color reversePenc = Color.FromArgb(125, penc.R, penc.G, penc.B);

					PathFigure pf = new PathFigure();
					pf.IsClosed = false;
					PathSegmentCollection pfSegment = new PathSegmentCollection();
                    ArcSegment arc = new ArcSegment();
                    switch (m_EndEdge)
                    {
                        case SELECTTYPE.LEFT_BOTTOM:
                            pf.StartPoint = rc.TopRight;
                            arc.Point = rc.BottomLeft;
                            break;
                        case SELECTTYPE.RIGHT_TOP:
                            pf.StartPoint = rc.BottomLeft;
                            arc.Point = rc.TopRight;
                            break;
                        case SELECTTYPE.RIGHT_BOTTOM:
                            pf.StartPoint = rc.TopLeft;
                            arc.Point = rc.BottomRight;
                            break;
                        default:
                            pf.StartPoint = rc.BottomRight;
                            arc.Point = rc.TopLeft;
                            break;

                    }
                    // The ellipse radii equal the full width and height of the box, and the arc
                    // runs between two opposite corners of that box.
                    arc.Size = new Size(rc.Width, rc.Height);
                    if (m_isClockWise == 1)
                        arc.SweepDirection = SweepDirection.Clockwise;
                    else
                        arc.SweepDirection = SweepDirection.Counterclockwise;
                    
                    pfSegment.Add(arc);
                    pf.Segments = pfSegment;
                    PathGeometry pg = new PathGeometry();
                    pg.Figures.Add(pf);
                    dc.DrawGeometry(null, new System.Windows.Media.Pen(new SolidColorBrush(reversePenc), m_nThickness), pg);

                    // Handles are filled black when the figure has child controls and white when
                    // it has none.
                    bool existCtrl = getControlCount() > 0 ? true : false;
                    MyGraphics.drawRectTracker(dc, r.getLeft(), r.getTop(), existCtrl);
                    MyGraphics.drawRectTracker(dc, r.getLeft() + r.getWidth() / 2, r.getTop(), existCtrl);
                    MyGraphics.drawRectTracker(dc, r.getRight(), r.getTop(), existCtrl);
                    MyGraphics.drawRectTracker(dc, r.getLeft(), r.getTop() + r.getHeight() / 2, existCtrl);
                    MyGraphics.drawRectTracker(dc, r.getRight(), r.getTop() + r.getHeight() / 2, existCtrl);
                    MyGraphics.drawRectTracker(dc, r.getLeft(), r.getBottom(), existCtrl);
                    MyGraphics.drawRectTracker(dc, r.getLeft() + r.getWidth() / 2, r.getBottom(), existCtrl);
                    MyGraphics.drawRectTracker(dc, r.getRight(), r.getBottom(), existCtrl);
                }
                else
                {
                    Color p = GetPenColor();
                    p = Color.FromArgb(255, p.R, p.G, p.B);

                    PathFigure pf = new PathFigure();
                    pf.IsClosed = false;
                    PathSegmentCollection pfSegment = new PathSegmentCollection();
                    ArcSegment arc = new ArcSegment();
                    switch (m_EndEdge)
                    {
                        case SELECTTYPE.LEFT_BOTTOM:
                            pf.StartPoint = rc.TopRight;
                            arc.Point = rc.BottomLeft;
                            break;
                        case SELECTTYPE.RIGHT_TOP:
                            pf.StartPoint = rc.BottomLeft;
                            arc.Point = rc.TopRight;
                            break;
                        case SELECTTYPE.RIGHT_BOTTOM:
                            pf.StartPoint = rc.TopLeft;
                            arc.Point = rc.BottomRight;
                            break;
                        default:
                            pf.StartPoint = rc.BottomRight;
                            arc.Point = rc.TopLeft;
                            break;
                    }
                    arc.Size = new Size(rc.Width, rc.Height);
                    if (m_isClockWise == 1)
                        arc.SweepDirection = SweepDirection.Clockwise;
                    else
                        arc.SweepDirection = SweepDirection.Counterclockwise;
                    
                    pfSegment.Add(arc);
                    pf.Segments = pfSegment;
                    PathGeometry pg = new PathGeometry();
                    pg.Figures.Add(pf);
                    dc.DrawGeometry(null, new System.Windows.Media.Pen(new SolidColorBrush(p), m_nThickness), pg);
                }
                dc.Close();
            }
        }

        /// <summary>
        /// Writes OBJBASE with geometry attributes and a PROPERTY child holding COLOR, ARC and
        /// SIZE, followed by the child controls. The area is normalized first, so the saved width
        /// and height are not negative.
        /// </summary>
        public override System.Xml.XmlTextWriter xmlCreate(string dirPath, System.Xml.XmlTextWriter tw) 
        {
            Rect r_1 = getObjectArea();
            r_1.normalizeRect();
            // Colors are saved as lowercase RRGGBB, for example "ff0080"; alpha is not saved, and
            // setObjectFromXML restores it as 255.
            string pen_color = string.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);
            string back_color = string.Format("{0:x2}{1:x2}{2:x2}", m_backColor.R, m_backColor.G, m_backColor.B);
            int x1 = r_1.getLeft();
            int y1 = r_1.getTop();
            int nwidth = r_1.getWidth();
            int nheight = r_1.getHeight();

            tw.WriteStartElement("OBJBASE");
            tw.WriteAttributeString("type", ((int)m_objType).ToString());
            tw.WriteAttributeString("name", (string)m_objName);
            tw.WriteAttributeString("x", x1.ToString());
            tw.WriteAttributeString("y", y1.ToString());
            tw.WriteAttributeString("width", nwidth.ToString());
            tw.WriteAttributeString("height", nheight.ToString());
            tw.WriteStartElement("PROPERTY");
            tw.WriteStartElement("COLOR");
            tw.WriteAttributeString("pen", pen_color);
            tw.WriteAttributeString("bgcolor", back_color);
            tw.WriteEndElement();
            tw.WriteStartElement("ARC");
            tw.WriteAttributeString("endedge", ((int)m_EndEdge).ToString());
            tw.WriteAttributeString("clockwise", m_isClockWise.ToString());
            tw.WriteEndElement();
            tw.WriteStartElement("SIZE");
            tw.WriteAttributeString("thickness", getThickness().ToString());
            tw.WriteEndElement();
            tw.WriteEndElement();
            // Child controls go inside OBJBASE after PROPERTY; setObjectFromXML reaches them with
            // MoveToNext from PROPERTY.
            xmlCreateCTL(tw);
            tw.WriteEndElement();

            return tw;
        }

        public override object Clone()
        {
            // CloneBase supplies the base figure copy; only the arc's own two fields are copied
            // here.
            ArcFigure a = (ArcFigure)CloneBase();
            a.m_EndEdge = this.m_EndEdge;
            a.m_isClockWise = this.m_isClockWise;
            return a;
        }

        /// <summary>
        /// toObject must be an ArcFigure, or the casts below throw InvalidCastException.
        /// </summary>
        public override void CopyTo(Figure toObject)
        {
            base.CopyTo(toObject);
            ((ArcFigure)toObject).m_EndEdge = this.m_EndEdge;
            ((ArcFigure)toObject).m_isClockWise = this.m_isClockWise;
        }

        public override string ToString()
        {
            return "Arc";
        }
    }
}
