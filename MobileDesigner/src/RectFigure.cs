/*
 * Implements the rectangle shape of the designer: it loads and saves one rectangle as an OBJBASE
 * XML element, paints it with fill, outline and selection handles, hit-tests its eight handles and
 * body, and resizes or moves it by drag deltas. The geometry lives as a Rect in element 0 of the
 * base figure's vector, which every method reads back through getVectorElementAt(0). Loading can
 * also run a search-and-replace over the object name and collects matches for the caller. Pen and
 * back colors are stored as six-digit hex strings in XML, and xmlCreate writes the same layout
 * that setObjectFromXML reads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using Microsoft.Win32;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;
using NSSharedEdit;
using System.Reflection;
using System.ComponentModel;
using System.Collections;

namespace MobileDesigner
{
    /// <summary>
    /// A figure whose only geometry is one Rect; controls attached to it are saved and loaded
    /// through the base class helpers xmlCreateCTL and createCtrlFromXML.
    /// </summary>
    public class RectFigure : MobileDesigner.Figure
    {
        public RectFigure()
            : base()
        {
        }

        public RectFigure(Rect rect)
            : base(rect)
        {
        }

        public RectFigure(MyPoint p1, MyPoint p2)
            : base(p1, p2)
        {
        }

        public RectFigure(int x1, int y1, int x2, int y2)
            : base(x1, y1, x2, y2)
        {
        }

        public RectFigure(System.Windows.Media.Color color)
            : base(color)
        {
        }

        public RectFigure(Rect rect, System.Windows.Media.Color color)
            : base(rect, color)
        {
        }

        public RectFigure(MyPoint p1, MyPoint p2, System.Windows.Media.Color color)
            : base(p1, p2, color)
        {
        }

        public RectFigure(
            string objname, int x1, int y1, int x2, int y2, System.Windows.Media.Color color, System.Windows.Media.Color backColor)
            : base(objname, x1, y1, x2, y2, color)
        {
            // The base constructor used here takes only the pen color, so the fill color is
            // applied as a separate step.
            SetBackColor(backColor);
        }

        /// <summary>
        /// Expects iter on an OBJBASE element. It returns true when nothing was found or replaced,
        /// otherwise an ArrayList of SEARCH_AND_REPLACE_RESULT entries that also includes any
        /// results returned while loading child controls.
        /// </summary>
        override public Object setObjectFromXML(XPathNavigator iter, string pageDir, object searchPara)
        {
            string strObjName = iter.GetAttribute("name", "");
            string x = iter.GetAttribute("x", "");
            string y = iter.GetAttribute("y", "");
            string cx = iter.GetAttribute("width", "");
            string cy = iter.GetAttribute("height", "");

            // Navigation runs from the element into PROPERTY, then into COLOR, back up to
            // PROPERTY, into SIZE, back up to PROPERTY, and finally to PROPERTY's next sibling,
            // where createCtrlFromXML expects to find the control data.
            iter.MoveToChild("PROPERTY", "");
            iter.MoveToChild("COLOR", "");
            string color = iter.GetAttribute("pen", "");
            string bgColor = iter.GetAttribute("bgcolor", "");
            iter.MoveToParent();
            iter.MoveToChild("SIZE", "");
            string thickness = iter.GetAttribute("thickness", "");
            iter.MoveToParent();
            iter.MoveToNext();

            ArrayList searchRs = new ArrayList();
            // The search only runs when searchPara is given; the name is replaced only when
            // SearchAndReplace returns a non-null string, and each replacement is first recorded
            // with the name as it was before.
            if (searchPara != null)
            {
                SEARCH_AND_REPLACE_INFO info = (SEARCH_AND_REPLACE_INFO)searchPara;
                string newStr = SharedEdit.SearchAndReplace(strObjName, info);
                if (newStr != null)
                {
                    // The location text is read from the DescriptionAttribute on the TABITEM.Style
                    // enum member, so that member must carry one or indexing attributesT[0]
                    // throws.
                    MemberInfo[] miT = typeof(TABITEM).GetMember(TABITEM.Style.ToString());
                    object[] attributesT = miT[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    string loc = ((DescriptionAttribute)attributesT[0]).Description;
                    SEARCH_AND_REPLACE_RESULT srr;
                    srr.Module = -1;
                    srr.FileName = Path.GetFileName(iter.BaseURI);
                    srr.Ref = this;
                    srr.Location = loc;
                    srr.SearchedStr = strObjName;
                    searchRs.Add(srr);
                    strObjName = newStr;
                }
            }

            setObjectName(strObjName);
            // Width and height become the right and bottom edges, so x=10, width=30 gives left 10
            // and right 40. A missing or non-numeric attribute makes Int32.Parse throw.
            Rect r = new Rect(Int32.Parse(x), Int32.Parse(y), Int32.Parse(x) + Int32.Parse(cx), Int32.Parse(y) + Int32.Parse(cy));
            this.add(r);

            // Colors are RRGGBB hex with alpha forced to 255, so "ff8000" gives R=255, G=128, B=0.
            // A string shorter than six characters makes Substring throw.
            int R = int.Parse(color.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            int G = int.Parse(color.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            int B = int.Parse(color.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            System.Windows.Media.Color penColor = System.Windows.Media.Color.FromArgb(255, (byte)R, (byte)G, (byte)B);
            SetPenColor(penColor);

            R = int.Parse(bgColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            G = int.Parse(bgColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            B = int.Parse(bgColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            penColor = System.Windows.Media.Color.FromArgb(255, (byte)R, (byte)G, (byte)B);
            SetBackColor(penColor);

            setThickness(Int32.Parse(thickness));

            Object obj2 = createCtrlFromXML(iter, searchPara);
            if (obj2 != null)
            {
                // The child result is merged only when searching; a bool from the children adds
                // nothing, so the name-search results alone decide the return value.
                if (searchPara != null && obj2.GetType() == typeof(bool))
                    return (searchRs.Count > 0 ? (Object)searchRs : true);
                else if (searchPara != null && obj2.GetType() == typeof(ArrayList))
                {
                    searchRs.AddRange((ICollection)obj2);
                    return (searchRs);
                }
            }


            return (searchRs.Count > 0 ? (Object)searchRs : true);
        }

        /// <summary>
        /// Draws into the visual's own DrawingContext. A named figure gets a filled rectangle, and
        /// an unnamed one gets only a dashed outline.
        /// </summary>
        override public void paint(System.Windows.Media.DrawingVisual dv)
        {
            using (DrawingContext dc = dv.RenderOpen())
            {
                if (m_objName != null)
                {
                    // Paints a normalized copy, so a rectangle whose edges were dragged past each
                    // other still draws with a positive width and height, while the stored Rect
                    // stays as it is.
                    Rect rect = new Rect((Rect)getVectorElementAt(0));
                    rect.normalizeRect();
                    System.Windows.Rect rt = new System.Windows.Rect();
                    rt.X = (double)rect.getLeft();
                    rt.Y = (double)rect.getTop();
                    rt.Width = (double)rect.getWidth();
                    rt.Height = (double)rect.getHeight();

                    // When selected, fill and pen are drawn at alpha 125 so that content
                    // underneath shows through. Then eight handles are drawn at the corners and
                    // edge midpoints, and isHit tests those same points.
                    if (isSelected())
                    {
                        System.Windows.Media.Color backColor = System.Windows.Media.Color.FromArgb(125, 255, 255, 255);
                        GetBackColor();
                        backColor = System.Windows.Media.Color.FromArgb(125, GetBackColor().R, GetBackColor().G, GetBackColor().B);
                        System.Windows.Media.Color penColor = System.Windows.Media.Color.FromArgb(125, GetPenColor().R, GetPenColor().G, GetPenColor().B);
                        dc.DrawRectangle(new System.Windows.Media.SolidColorBrush(backColor),
                            new System.Windows.Media.Pen(new System.Windows.Media.SolidColorBrush(
                            penColor), m_nThickness), rt);

                        // The handles are drawn filled only when the figure holds at least one
                        // control.
                        bool isFilled = (getControlCount() > 0) ? true : false;
                        MyGraphics.drawRectTracker(dc, rect.getLeft(), rect.getTop(), isFilled);
                        MyGraphics.drawRectTracker(dc, rect.getLeft() + rect.getWidth() / 2, rect.getTop(), isFilled);
                        MyGraphics.drawRectTracker(dc, rect.getRight(), rect.getTop(), isFilled);
                        MyGraphics.drawRectTracker(dc, rect.getLeft(), rect.getTop() + rect.getHeight() / 2, isFilled);

                        MyGraphics.drawRectTracker(dc, rect.getRight(), rect.getTop() + rect.getHeight() / 2, isFilled);
                        MyGraphics.drawRectTracker(dc, rect.getLeft(), rect.getBottom(), isFilled);
                        MyGraphics.drawRectTracker(dc, rect.getLeft() + rect.getWidth() / 2, rect.getBottom(), isFilled);
                        MyGraphics.drawRectTracker(dc, rect.getRight(), rect.getBottom(), isFilled);
                    }
                    else
                    {
                        System.Windows.Media.Color backColor = System.Windows.Media.Color.FromArgb(125, 255, 255, 255);
                        GetBackColor();
                        // When not selected, both colors are drawn fully opaque, whatever their
                        // stored alpha.
                        backColor = System.Windows.Media.Color.FromArgb(255, GetBackColor().R, GetBackColor().G, GetBackColor().B);
                        System.Windows.Media.Color penColor = System.Windows.Media.Color.FromArgb(255, GetPenColor().R, GetPenColor().G, GetPenColor().B);
                        dc.DrawRectangle(new System.Windows.Media.SolidColorBrush(backColor),
                            new System.Windows.Media.Pen(new System.Windows.Media.SolidColorBrush(
                            penColor), m_nThickness), rt);
                    }
                }
                else
                {
                    // An unnamed figure is drawn only if element 0 really is a Rect. The outline
                    // is black, 1 wide, with dashes and gaps of 3 and an offset of 3, and has no
                    // fill.
                    Object obj = getVectorElementAt(0);
                    if (obj.GetType() == typeof(Rect))
                    {
                        Rect rect = new Rect((Rect)obj);
                        rect.normalizeRect();
                        System.Windows.Rect rt = new System.Windows.Rect();
                        rt.X = (double)rect.getLeft();
                        rt.Y = (double)rect.getTop();
                        rt.Width = (double)rect.getWidth();
                        rt.Height = (double)rect.getHeight();

                        System.Windows.Media.Pen dasedPen = new System.Windows.Media.Pen(System.Windows.Media.Brushes.Black, 1);
                        System.Windows.Media.DoubleCollection myDoubleCollection = new System.Windows.Media.DoubleCollection();
                        myDoubleCollection.Add(3);
                        System.Windows.Media.DashStyle myDashStyle = new System.Windows.Media.DashStyle();
                        myDashStyle.Dashes = myDoubleCollection;
                        myDashStyle.Offset = 3;
                        dasedPen.DashStyle = myDashStyle;
                        dc.DrawRectangle(null, dasedPen, rt);
                    }
                }
                
                dc.Close();
            }
        }


        /// <summary>
        /// Writes one OBJBASE element in the layout that setObjectFromXML reads back. The child
        /// controls follow PROPERTY and come before the element is closed.
        /// </summary>
        override public XmlTextWriter xmlCreate(string dirPath, XmlTextWriter tw)
        {
            // The area is normalized before output, so the saved x and y are the top-left corner
            // and the width and height come from the normalized rectangle.
            Rect rect = this.getObjectArea();
            rect.normalizeRect();

            // The "x2" format writes each channel as two lowercase hex digits, so (255,128,0)
            // becomes "ff8000", and alpha is not saved.
            string color = string.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);
            string bgColor = string.Format("{0:x2}{1:x2}{2:x2}", m_backColor.R, m_backColor.G, m_backColor.B);
            int x = rect.getLeft();
            int y = rect.getTop();
            int cx = rect.getWidth();
            int cy = rect.getHeight();

            tw.WriteStartElement("OBJBASE");
            tw.WriteAttributeString("type", ((int)m_objType).ToString());	//object type
            tw.WriteAttributeString("name", m_objName);
            tw.WriteAttributeString("x", x.ToString());
            tw.WriteAttributeString("y", y.ToString());
            tw.WriteAttributeString("width", cx.ToString());
            tw.WriteAttributeString("height", cy.ToString());

            tw.WriteStartElement("PROPERTY");
            tw.WriteStartElement("COLOR");
            tw.WriteAttributeString("pen", color);
            tw.WriteAttributeString("bgcolor", bgColor);
            tw.WriteEndElement();
            tw.WriteStartElement("SIZE");
            tw.WriteAttributeString("thickness", getThickness().ToString());
            tw.WriteEndElement();
            tw.WriteEndElement();

            xmlCreateCTL(tw);

            tw.WriteEndElement();


            return (tw);
        }

        override public Boolean isEmpty()
        {
            // Casts element 0 straight to Rect, so the figure must already hold its rectangle.
            Rect rect = (Rect)this.getVectorElementAt(0);
            return rect.isRectEmpty();
        }

        /// <summary>
        /// Each handle is a zero-size rectangle at the handle point, grown by 3 on every side.
        /// Handles are tested before the body, so a click on a corner returns that handle and not
        /// MOVE.
        /// </summary>
        override public SELECTTYPE isHit(int x, int y)
        {
            Rect rect = (Rect)this.getVectorElementAt(0);
            Rect r;

            r = new Rect(rect.getLeft(), rect.getTop(), rect.getLeft(), rect.getTop());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
                return SELECTTYPE.LEFT_TOP;

            // Midpoints use integer division, so a height of 7 puts the middle handle 3 below the
            // top, the same point paint uses for its tracker.
            r = new Rect(rect.getLeft(), rect.getTop() + rect.getHeight() / 2, rect.getLeft(), rect.getTop() + rect.getHeight() / 2);
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
                return SELECTTYPE.LEFT_MIDDLE;

            r = new Rect(rect.getLeft(), rect.getBottom(), rect.getLeft(), rect.getBottom());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
                return SELECTTYPE.LEFT_BOTTOM;

            r = new Rect(rect.getLeft() + rect.getWidth() / 2, rect.getTop(), rect.getLeft() + rect.getWidth() / 2, rect.getTop());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
                return SELECTTYPE.MIDDLE_TOP;

            r = new Rect(rect.getLeft() + rect.getWidth() / 2, rect.getBottom(), rect.getLeft() + rect.getWidth() / 2, rect.getBottom());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
                return SELECTTYPE.MIDDLE_BOTTOM;

            r = new Rect(rect.getRight(), rect.getTop(), rect.getRight(), rect.getTop());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
                return SELECTTYPE.RIGHT_TOP;

            r = new Rect(rect.getRight(), rect.getTop() + rect.getHeight() / 2, rect.getRight(), rect.getTop() + rect.getHeight() / 2);
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
                return SELECTTYPE.RIGHT_MIDDLE;

            r = new Rect(rect.getRight(), rect.getBottom(), rect.getRight(), rect.getBottom());
            r.inflateRect(3, 3);
            if (r.isHitPoint(x, y))
                return SELECTTYPE.RIGHT_BOTTOM;

            // Returns NOT only when the point misses all eight handles and the rectangle itself.
            if (rect.isHitPoint(x, y))
                return SELECTTYPE.MOVE;

            return SELECTTYPE.NOT;
        }

        /// <summary>
        /// x and y are deltas, not positions. Only the edges tied to the grabbed handle change, so
        /// LEFT_TOP with (5,-2) turns (10,10,40,30) into (15,8,40,30). Middle handles ignore the
        /// unused axis, and MOVE shifts all four edges.
        /// </summary>
        override public void move(int x, int y, SELECTTYPE type)
        {
            Rect rect = (Rect)this.getVectorElementAt(0);

            if (rect == null)
            {
                System.Windows.Forms.MessageBox.Show("Error at LineFigure class, isHit method");
            }

            // The stored Rect is changed in place through setRect and is not normalized here, so a
            // drag can leave left greater than right; paint and xmlCreate normalize their copies.
            if (type == SELECTTYPE.LEFT_TOP)
                rect.setRect(rect.getLeft() + x, rect.getTop() + y, rect.getRight(), rect.getBottom());

            else if (type == SELECTTYPE.LEFT_MIDDLE)
                rect.setRect(rect.getLeft() + x, rect.getTop(), rect.getRight(), rect.getBottom());

            else if (type == SELECTTYPE.LEFT_BOTTOM)
                rect.setRect(rect.getLeft() + x, rect.getTop(), rect.getRight(), rect.getBottom() + y);

            else if (type == SELECTTYPE.MIDDLE_TOP)
                rect.setRect(rect.getLeft(), rect.getTop() + y, rect.getRight(), rect.getBottom());

            else if (type == SELECTTYPE.MIDDLE_BOTTOM)
                rect.setRect(rect.getLeft(), rect.getTop(), rect.getRight(), rect.getBottom() + y);

            else if (type == SELECTTYPE.RIGHT_TOP)
                rect.setRect(rect.getLeft(), rect.getTop() + y, rect.getRight() + x, rect.getBottom());

            else if (type == SELECTTYPE.RIGHT_MIDDLE)
                rect.setRect(rect.getLeft(), rect.getTop(), rect.getRight() + x, rect.getBottom());

            else if (type == SELECTTYPE.RIGHT_BOTTOM)
                rect.setRect(rect.getLeft(), rect.getTop(), rect.getRight() + x, rect.getBottom() + y);

            else if (type == SELECTTYPE.MOVE)
                rect.setRect(rect.getLeft() + x, rect.getTop() + y, rect.getRight() + x, rect.getBottom() + y);
        }

        public override string ToString()
        {
            // This fixed name is what the figure shows wherever it is turned into text.
            return ("Rectangle");
        }

    }
}
