/*
 * Draws and edits a chord shape: one elliptical arc between two opposite corners of the figure's
 * bounding rectangle, closed by a straight line. The rectangle is the figure's first vector
 * element. isHit maps a point to one of eight handles or the body, move applies a drag delta to
 * the edges that handle governs, and paint redraws from that same rectangle. The end corner and
 * the sweep direction shape the arc. They travel with the figure through the XML that xmlCreate
 * writes and setObjectFromXML reads back, and through Clone and CopyTo.
 */
using System;
using System.Collections;
using System.Windows.Media;
using System.Xml;
using System.Xml.XPath;

namespace MobileDesigner
{
    class ChordFigure : Figure, IAsymmetry
    {
        #region Class members - Start/End edge, Rotation
        /// <summary>
        /// Corner where the arc ends; paint starts the arc at the diagonally opposite corner. Only
        /// LEFT_BOTTOM, RIGHT_TOP and RIGHT_BOTTOM get their own paths, and every other value draws
        /// as LEFT_TOP.
        /// </summary>
        private SELECTTYPE m_EndEdge;
        /// <summary>
        /// Sweep flag: 1 draws the arc clockwise, any other value counterclockwise. It is stored
        /// and saved as a plain integer in the ARC element's clockwise attribute.
        /// </summary>
        private int m_isClockWise;
        #endregion

        #region Constructors
        public ChordFigure()
        {
        }

        /// <summary>
        /// Passes the name, coordinates and pen color to the Figure constructor and sets the fill
        /// color. The arc defaults to ending at the bottom-right corner with a counterclockwise
        /// sweep.
        /// </summary>
        public ChordFigure(string objname, int x1, int y1, int x2, int y2, Color color, Color backColor)
            : base(objname, x1, y1, x2, y2, color)
        {
            SetBackColor(backColor);
            m_EndEdge = SELECTTYPE.RIGHT_BOTTOM;
            m_isClockWise = 0;
        }
        #endregion

        #region Functions for initialize/destruct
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
        #endregion

        #region Function for file save/load
        /// <summary>
        /// Restores the chord from an OBJBASE element and, when searchPara carries
        /// search-and-replace info, also collects matches. It returns true when nothing matched or
        /// no search was asked for; otherwise it returns an ArrayList of SEARCH_AND_REPLACE_RESULT
        /// entries from the name and from attached controls. Position, size, thickness and colors
        /// go through int.Parse, so a missing or malformed value throws.
        /// </summary>
        public override Object setObjectFromXML(XPathNavigator iter, string pageDir, Object searchPara)
        {
            string value = iter.GetAttribute("name", "");
            string x = iter.GetAttribute("x", "");
            string y = iter.GetAttribute("y", "");
            string width = iter.GetAttribute("width", "");
            string height = iter.GetAttribute("height", "");

            // Navigation mirrors the nesting that xmlCreate writes: PROPERTY holds COLOR, ARC and
            // SIZE as children, and each MoveToParent returns to PROPERTY before the next child is
            // looked up.
            iter.MoveToChild("PROPERTY", "");
            iter.MoveToChild("COLOR", "");
            string penColorstr = iter.GetAttribute("pen", "");
            string bgColorstr = iter.GetAttribute("bgcolor", "");
            iter.MoveToParent();

            iter.MoveToChild("ARC", "");
            string endedgestr = iter.GetAttribute("endedge", "");
            string clockwisestr = iter.GetAttribute("clockwise", "");
            iter.MoveToParent();

            iter.MoveToChild("SIZE", "");
            string thickness = iter.GetAttribute("thickness", "");
            iter.MoveToParent();

            // After the SIZE step the navigator sits on PROPERTY, so moving to its next sibling
            // lands on what xmlCreateCTL wrote after it. createCtrlFromXML reads from that
            // position, so this step must stay after all PROPERTY reads.
            iter.MoveToNext();

            // For Search and Replace Tag
            ArrayList arResult = new ArrayList();
            // Only the object name is searched here. A non-null return from SearchAndReplace means
            // a match: it is recorded with the Style tab description as its location and this
            // figure as its reference, and the replaced text becomes the stored name.
            if (searchPara != null)
            {
                NSSharedEdit.SEARCH_AND_REPLACE_INFO SRInfo = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)searchPara;
                string replacedStr = NSSharedEdit.SharedEdit.SearchAndReplace(value, SRInfo);
                if (replacedStr != null)
                {
                    System.Type thisType = typeof(TABITEM);
                    // Reads the DescriptionAttribute text on the TABITEM.Style enum member to
                    // label where the match was found.
                    System.Reflection.MemberInfo[] members = thisType.GetMember(TABITEM.Style.ToString());
                    object[] atts = members[0].GetCustomAttributes(typeof(global::System.ComponentModel.DescriptionAttribute), false);
                    string descript = ((global::System.ComponentModel.DescriptionAttribute)atts[0]).Description;

                    NSSharedEdit.SEARCH_AND_REPLACE_RESULT sarResult;
                    sarResult.Module = -1;
                    sarResult.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                    sarResult.Ref = this;
                    sarResult.Location = descript;
                    sarResult.SearchedStr = value;
                    arResult.Add((Object)sarResult);

                    // Change to Replaced Data
                    value = replacedStr;
                }
            }

            setObjectName(value);

            // Rect takes left, top, right, bottom, so right and bottom are rebuilt from the saved
            // size: x=10 and width=30 give right=40.
            Rect objArea = new Rect(int.Parse(x), int.Parse(y), int.Parse(x) + int.Parse(width), int.Parse(y) + int.Parse(height));
            add(objArea);

            int edgetype = 8;
            int clocktype = 0;
            // TryParse writes 0 into its out argument when parsing fails, so a missing endedge or
            // clockwise attribute yields enum value 0 and a counterclockwise sweep.
            int.TryParse(endedgestr, out edgetype);
            int.TryParse(clockwisestr, out clocktype);
            m_EndEdge = (SELECTTYPE)edgetype;
            m_isClockWise = clocktype;

            int r, g, b;
            // Colors are six hex digits RRGGBB, with alpha forced to 255: "ff8000" gives r=255,
            // g=128, b=0. A string shorter than six characters makes Substring throw.
            r = int.Parse(penColorstr.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            g = int.Parse(penColorstr.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            b = int.Parse(penColorstr.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            Color penColor = Color.FromArgb(Convert.ToByte(255), Convert.ToByte(r), Convert.ToByte(g), Convert.ToByte(b));
            SetPenColor(penColor);

            r = int.Parse(bgColorstr.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            g = int.Parse(bgColorstr.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            b = int.Parse(bgColorstr.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            Color backColor = Color.FromArgb(Convert.ToByte(255), Convert.ToByte(r), Convert.ToByte(g), Convert.ToByte(b));
            SetBackColor(backColor);

            setThickness(int.Parse(thickness));

            // Control data after PROPERTY can come back as a bool when nothing matched, or as an
            // ArrayList of further matches that is merged with the name match.
            object ctlValue = createCtrlFromXML(iter, searchPara);
            if (ctlValue != null)
            {
                // With no control matches, the name match is the result if there is one; otherwise
                // true signals that nothing matched.
                if (searchPara != null && ctlValue.GetType() == typeof(bool))
                {
                    // No Matches
                    return (arResult.Count > 0) ? (Object)arResult : true;
                }
                else if (searchPara != null && ctlValue.GetType() == typeof(ArrayList))
                {
                    // Collect Search Results
                    arResult.AddRange((ArrayList)ctlValue);
                    return arResult;
                }
            }

            // Reached when not searching, or when createCtrlFromXML returns null or another type;
            // in those cases any name match collected above is not returned.
            return true;
        }
        #endregion

        #region Member functions for Figure - isEmpty, isHit, move, paint, xmlCreate
        public override bool isEmpty()
        {
            // A chord is empty exactly when its bounding rectangle, the first vector element, is
            // empty.
            Rect figureRect = (Rect)getVectorElementAt(0);
            return figureRect.isRectEmpty();
        }

        /// <summary>
        /// Tests the eight handles before the body, so a point within three units of a corner or
        /// edge midpoint returns that handle even though it is also inside the rectangle. Each
        /// handle is a zero-size rectangle at the handle point, grown by inflateRect(3, 3).
        /// Midpoints use integer division: left=0 and width=31 put the top-middle handle at x=15.
        /// Returns NOT when nothing is hit.
        /// </summary>
        public override SELECTTYPE isHit(int x, int y)
        {
            Rect figureRect = (Rect)getVectorElementAt(0);
            Rect hitRect = new Rect(figureRect.getLeft(), figureRect.getTop(), figureRect.getLeft(), figureRect.getTop());
            hitRect.inflateRect(3, 3);
            if (hitRect.isHitPoint(x, y) != false)
                return SELECTTYPE.LEFT_TOP;

            hitRect = new Rect(figureRect.getLeft(), figureRect.getTop() + figureRect.getHeight() / 2, figureRect.getLeft(), figureRect.getTop() + figureRect.getHeight() / 2);
            hitRect.inflateRect(3, 3);
            if (hitRect.isHitPoint(x, y) != false)
                return SELECTTYPE.LEFT_MIDDLE;

            hitRect = new Rect(figureRect.getLeft(), figureRect.getBottom(), figureRect.getLeft(), figureRect.getBottom());
            hitRect.inflateRect(3, 3);
            if (hitRect.isHitPoint(x, y) != false)
                return SELECTTYPE.LEFT_BOTTOM;

            hitRect = new Rect(figureRect.getLeft() + figureRect.getWidth() / 2, figureRect.getTop(), figureRect.getLeft() + figureRect.getWidth() / 2, figureRect.getTop());
            hitRect.inflateRect(3, 3);
            if (hitRect.isHitPoint(x, y) != false)
                return SELECTTYPE.MIDDLE_TOP;

            hitRect = new Rect(figureRect.getLeft() + figureRect.getWidth() / 2, figureRect.getBottom(), figureRect.getLeft() + figureRect.getWidth() / 2, figureRect.getBottom());
            hitRect.inflateRect(3, 3);
            if (hitRect.isHitPoint(x, y) != false)
                return SELECTTYPE.MIDDLE_BOTTOM;

            hitRect = new Rect(figureRect.getRight(), figureRect.getTop(), figureRect.getRight(), figureRect.getTop());
            hitRect.inflateRect(3, 3);
            if (hitRect.isHitPoint(x, y) != false)
                return SELECTTYPE.RIGHT_TOP;

            hitRect = new Rect(figureRect.getRight(), figureRect.getTop() + figureRect.getHeight() / 2, figureRect.getRight(), figureRect.getTop() + figureRect.getHeight() / 2);
            hitRect.inflateRect(3, 3);
            if (hitRect.isHitPoint(x, y) != false)
                return SELECTTYPE.RIGHT_MIDDLE;

            hitRect = new Rect(figureRect.getRight(), figureRect.getBottom(), figureRect.getRight(), figureRect.getBottom());
            hitRect.inflateRect(3, 3);
            if (hitRect.isHitPoint(x, y) != false)
                return SELECTTYPE.RIGHT_BOTTOM;

            // The body test uses the whole bounding rectangle, not the chord outline, so a point
            // in the unfilled part of the box still returns MOVE.
            if (figureRect.isHitPoint(x, y) != false)
                return SELECTTYPE.MOVE;

            return SELECTTYPE.NOT;
        }

        /// <summary>
        /// Applies the drag delta (x, y) only to the edges the grabbed handle controls. Corners
        /// change one horizontal and one vertical edge, edge midpoints change one edge, and MOVE
        /// shifts all four; setRect changes the stored rectangle in place. Dragging past the
        /// opposite edge leaves left &gt; right or top &gt; bottom, which paint and xmlCreate
        /// normalize before use. Other SELECTTYPE values leave the rectangle unchanged.
        /// </summary>
        public override void move(int x, int y, SELECTTYPE type)
        {
            Rect figureRect = (Rect)getVectorElementAt(0);
            if (figureRect == null)
            {
                System.Windows.Forms.MessageBox.Show("Error at LineFigure class, isHit method");
            }

            if (type == SELECTTYPE.LEFT_TOP)
                figureRect.setRect(figureRect.getLeft() + x, figureRect.getTop() + y, figureRect.getRight(), figureRect.getBottom());
            else if (type == SELECTTYPE.LEFT_BOTTOM)
                figureRect.setRect(figureRect.getLeft() + x, figureRect.getTop(), figureRect.getRight(), figureRect.getBottom() + y);
            else if (type == SELECTTYPE.MIDDLE_TOP)
                figureRect.setRect(figureRect.getLeft(), figureRect.getTop() + y, figureRect.getRight(), figureRect.getBottom());
            else if (type == SELECTTYPE.MIDDLE_BOTTOM)
                figureRect.setRect(figureRect.getLeft(), figureRect.getTop(), figureRect.getRight(), figureRect.getBottom() + y);
            else if (type == SELECTTYPE.RIGHT_TOP)
                figureRect.setRect(figureRect.getLeft(), figureRect.getTop() + y, figureRect.getRight() + x, figureRect.getBottom());
            else if (type == SELECTTYPE.LEFT_MIDDLE)
                figureRect.setRect(figureRect.getLeft() + x, figureRect.getTop(), figureRect.getRight(), figureRect.getBottom());
            else if (type == SELECTTYPE.RIGHT_MIDDLE)
                figureRect.setRect(figureRect.getLeft(), figureRect.getTop(), figureRect.getRight() + x, figureRect.getBottom());
            else if (type == SELECTTYPE.RIGHT_BOTTOM)
                figureRect.setRect(figureRect.getLeft(), figureRect.getTop(), figureRect.getRight() + x, figureRect.getBottom() + y);
            else if (type == SELECTTYPE.MOVE)
                figureRect.setRect(figureRect.getLeft() + x, figureRect.getTop() + y, figureRect.getRight() + x, figureRect.getBottom() + y);
        }

        /// <summary>
        /// RenderOpen replaces the visual's earlier content, so each call redraws everything. A
        /// selected figure uses alpha 125 for fill and outline and adds trackers at the same eight
        /// points isHit tests; an unselected figure is fully opaque.
        /// </summary>
        public override void paint(System.Windows.Media.DrawingVisual dv)
        {
            using (DrawingContext dc = dv.RenderOpen())
            {
                // Normalizes a copy, so painting never reorders the figure's own stored edges.
                Rect figureRect = new Rect((Rect)getVectorElementAt(0));
                figureRect.normalizeRect();

                System.Windows.Rect boundRect = new System.Windows.Rect();
                boundRect.X = figureRect.getLeft();
                boundRect.Y = figureRect.getTop();
                boundRect.Width = figureRect.getWidth();
                boundRect.Height = figureRect.getHeight();

                if (isSelected() == true)
                {
                    Color objectAreaColor = Color.FromArgb(Convert.ToByte(125), Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(255));
                    objectAreaColor = GetBackColor();
                    objectAreaColor = Color.FromArgb(Convert.ToByte(125), Convert.ToByte(GetBackColor().R), Convert.ToByte(GetBackColor().G), Convert.ToByte(GetBackColor().B));
                    Color objectPenColor = Color.FromArgb(Convert.ToByte(125), Convert.ToByte(GetPenColor().R), Convert.ToByte(GetPenColor().G), Convert.ToByte(GetPenColor().B));

                    // Build a chord element
                    PathFigure arcFigure = new PathFigure();
                    // Closing the figure adds the straight line from the arc's end back to its
                    // start, and that line is the chord.
                    arcFigure.IsClosed = true;
                    PathSegmentCollection arcSegments = new PathSegmentCollection();
                    ArcSegment arcSegment = new ArcSegment();

                    // The arc runs between diagonally opposite corners: for RIGHT_BOTTOM it starts
                    // at top-left and ends at bottom-right.
                    switch (m_EndEdge)
                    {
                        case SELECTTYPE.LEFT_BOTTOM:
                            arcFigure.StartPoint = boundRect.TopRight;
                            arcSegment.Point = boundRect.BottomLeft;
                            break;
                        case SELECTTYPE.RIGHT_TOP:
                            arcFigure.StartPoint = boundRect.BottomLeft;
                            arcSegment.Point = boundRect.TopRight;
                            break;
                        case SELECTTYPE.RIGHT_BOTTOM:
                            arcFigure.StartPoint = boundRect.TopLeft;
                            arcSegment.Point = boundRect.BottomRight;
                            break;
                        default:
                        case SELECTTYPE.LEFT_TOP:
                            arcFigure.StartPoint = boundRect.BottomRight;
                            arcSegment.Point = boundRect.TopLeft;
                            break;
                    }

                    // The radii equal the full box size, so for a 100x60 box the ellipse has
                    // semi-axes 100 and 60. It passes through both corners only when centered on
                    // one of the other two corners, so the arc is a quarter of that ellipse.
                    arcSegment.Size = new System.Windows.Size(boundRect.Width, boundRect.Height);

                    // The sweep direction picks which of the two possible quarter arcs is drawn,
                    // and so which side of the diagonal the chord bulges toward.
                    if (m_isClockWise == 1)
                        arcSegment.SweepDirection = SweepDirection.Clockwise;
                    else
                        arcSegment.SweepDirection = SweepDirection.Counterclockwise;

                    arcSegments.Add(arcSegment);
                    arcFigure.Segments = arcSegments;

                    PathGeometry arcGeometry = new PathGeometry();
                    arcGeometry.Figures.Add(arcFigure);

                    // The same geometry is filled and outlined, with pen width taken from the
                    // inherited m_nThickness.
                    dc.DrawGeometry(new SolidColorBrush(objectAreaColor), new Pen(new SolidColorBrush(objectPenColor), m_nThickness), arcGeometry);

                    // drawtype tells drawRectTracker whether any controls are attached to this
                    // figure.
                    bool drawtype = (getControlCount() > 0) ? true : false;
                    MyGraphics.drawRectTracker(dc, figureRect.getLeft(), figureRect.getTop(), drawtype);
                    MyGraphics.drawRectTracker(dc, figureRect.getLeft() + figureRect.getWidth() / 2, figureRect.getTop(), drawtype);
                    MyGraphics.drawRectTracker(dc, figureRect.getRight(), figureRect.getTop(), drawtype);
                    MyGraphics.drawRectTracker(dc, figureRect.getLeft(), figureRect.getTop() + figureRect.getHeight() / 2, drawtype);
                    MyGraphics.drawRectTracker(dc, figureRect.getRight(), figureRect.getTop() + figureRect.getHeight() / 2, drawtype);
                    MyGraphics.drawRectTracker(dc, figureRect.getLeft(), figureRect.getBottom(), drawtype);
                    MyGraphics.drawRectTracker(dc, figureRect.getLeft() + figureRect.getWidth() / 2, figureRect.getBottom(), drawtype);
                    MyGraphics.drawRectTracker(dc, figureRect.getRight(), figureRect.getBottom(), drawtype);
                }
                else
                {
                    // Builds the same chord as the selected branch but fully opaque and without
                    // trackers, so a change to the path must be made in both branches.
                    Color objectAreaColor = Color.FromArgb(Convert.ToByte(125), Convert.ToByte(255), Convert.ToByte(255), Convert.ToByte(255));
                    objectAreaColor = GetBackColor();
                    objectAreaColor = Color.FromArgb(Convert.ToByte(255), Convert.ToByte(GetBackColor().R), Convert.ToByte(GetBackColor().G), Convert.ToByte(GetBackColor().B));
                    Color objectPenColor = Color.FromArgb(Convert.ToByte(255), Convert.ToByte(GetPenColor().R), Convert.ToByte(GetPenColor().G), Convert.ToByte(GetPenColor().B));

                    // Build a chord element
                    PathFigure arcFigure = new PathFigure();
                    arcFigure.IsClosed = true;
                    PathSegmentCollection arcSegments = new PathSegmentCollection();
                    ArcSegment arcSegment = new ArcSegment();

                    switch (m_EndEdge)
                    {
                        case SELECTTYPE.LEFT_BOTTOM:
                            arcFigure.StartPoint = boundRect.TopRight;
                            arcSegment.Point = boundRect.BottomLeft;
                            break;
                        case SELECTTYPE.RIGHT_TOP:
                            arcFigure.StartPoint = boundRect.BottomLeft;
                            arcSegment.Point = boundRect.TopRight;
                            break;
                        case SELECTTYPE.RIGHT_BOTTOM:
                            arcFigure.StartPoint = boundRect.TopLeft;
                            arcSegment.Point = boundRect.BottomRight;
                            break;
                        default:
                        case SELECTTYPE.LEFT_TOP:
                            arcFigure.StartPoint = boundRect.BottomRight;
                            arcSegment.Point = boundRect.TopLeft;
                            break;
                    }

                    arcSegment.Size = new System.Windows.Size(boundRect.Width, boundRect.Height);

                    if (m_isClockWise == 1)
                        arcSegment.SweepDirection = SweepDirection.Clockwise;
                    else
                        arcSegment.SweepDirection = SweepDirection.Counterclockwise;

                    arcSegments.Add(arcSegment);
                    arcFigure.Segments = arcSegments;

                    PathGeometry arcGeometry = new PathGeometry();
                    arcGeometry.Figures.Add(arcFigure);

                    dc.DrawGeometry(new SolidColorBrush(objectAreaColor), new Pen(new SolidColorBrush(objectPenColor), m_nThickness), arcGeometry);
                }
            }
        }

        /// <summary>
        /// Writes one OBJBASE element whose attributes and PROPERTY children are exactly what
        /// setObjectFromXML reads, then returns the same writer. The controls follow PROPERTY
        /// inside OBJBASE, which is where the loader's MoveToNext expects them.
        /// </summary>
        public override System.Xml.XmlTextWriter xmlCreate(string dirPath, System.Xml.XmlTextWriter tw)
        {
            Rect objArea = getObjectArea();
            // Saving normalized coordinates keeps the stored width and height non-negative after
            // an inverted drag.
            objArea.normalizeRect();

            // Create colors hex stirng
            string penColorStr = String.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);
            // Each channel becomes two lowercase hex digits and alpha is dropped: R=255, G=128,
            // B=0 gives "ff8000", the form the loader splits back into pairs.
            string bgColorStr = String.Format("{0:x2}{1:x2}{2:x2}", m_backColor.R, m_backColor.G, m_backColor.B);

            int left = objArea.getLeft();
            int top = objArea.getTop();
            int width = objArea.getWidth();
            int height = objArea.getHeight();

            tw.WriteStartElement("OBJBASE");
            tw.WriteAttributeString("type", ((int)m_objType).ToString());
            tw.WriteAttributeString("name", m_objName);
            tw.WriteAttributeString("x", left.ToString());
            tw.WriteAttributeString("y", top.ToString());
            tw.WriteAttributeString("width", width.ToString());
            tw.WriteAttributeString("height", height.ToString());

            tw.WriteStartElement("PROPERTY");
            tw.WriteStartElement("COLOR");
            tw.WriteAttributeString("pen", penColorStr);
            tw.WriteAttributeString("bgcolor", bgColorStr);
            tw.WriteEndElement();

            tw.WriteStartElement("ARC");
            // The end edge is saved as its numeric enum value and read back by casting, so
            // reordering SELECTTYPE would change what saved files mean.
            tw.WriteAttributeString("endedge", ((int)m_EndEdge).ToString());
            tw.WriteAttributeString("clockwise", m_isClockWise.ToString());
            tw.WriteEndElement();

            tw.WriteStartElement("SIZE");
            tw.WriteAttributeString("thickness", getThickness().ToString());
            tw.WriteEndElement();

            // Closes PROPERTY before the controls are written as its siblings.
            tw.WriteEndElement();

            xmlCreateCTL(tw);

            tw.WriteEndElement();

            return tw;
        }
        #endregion

        #region Functions for ICloneable Interface
        /// <summary>
        /// The result of CloneBase is cast to ChordFigure, so it must be an instance of this type;
        /// the two arc settings are then copied across.
        /// </summary>
        public override Object Clone()
        {
            ChordFigure tmpObj = (ChordFigure)CloneBase();
            tmpObj.m_EndEdge = m_EndEdge;
            tmpObj.m_isClockWise = m_isClockWise;
            return tmpObj;
        }

        /// <summary>
        /// toObject must be a ChordFigure or the casts throw; the base state is copied first, then
        /// the arc settings.
        /// </summary>
        public override void CopyTo(Figure toObject)
        {
            base.CopyTo(toObject);
            ((ChordFigure)toObject).m_EndEdge = m_EndEdge;
            ((ChordFigure)toObject).m_isClockWise = m_isClockWise;
        }

        /// <summary>
        /// Display name for this figure type.
        /// </summary>
        public override String ToString()
        {
            return "Chord";
        }

        #endregion

    }
}
