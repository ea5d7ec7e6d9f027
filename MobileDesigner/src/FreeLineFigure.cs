/*
 * Implements a line figure drawn through an ordered list of points, built on the Figure base,
 * which holds the points, pen color, thickness, name and attached controls. setObjectFromXML reads
 * an OBJBASE element whose POINT children are offsets from its x and y attributes. xmlCreate
 * writes the same layout back, storing the points relative to the area's top-left corner. When
 * loading during a search, it also reports the figure's name as a match. paint, isHit and move
 * each walk the points in order, treating every consecutive pair as a segment.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Xml;
using System.Xml.XPath;
using System.Globalization;
using System.Windows;
using System.Collections;
using NSSharedEdit;

namespace MobileDesigner
{
    public class FreeLineFigure : Figure
    {
        /// <summary>
        /// Every constructor forwards to the matching Figure constructor and adds nothing of its
        /// own.
        /// </summary>
        public FreeLineFigure() : base()
        {

        }
        public FreeLineFigure(MyPoint x) : base(x)
        {

        }
        public FreeLineFigure(int x, int y) : base(x, y)
        {

        }
        public FreeLineFigure(System.Windows.Media.Color color) : base(color)
        {

        }
        public FreeLineFigure(MyPoint x, System.Windows.Media.Color color) : base(x, color)
        {

        }
        public FreeLineFigure(string objname, int x, int y, System.Windows.Media.Color color) : base(objname, x, y, color)
        {

        }

        /// <summary>
        /// Rebuilds the figure from a navigator positioned on its OBJBASE element and returns true
        /// or an ArrayList of search results. The navigator moves down and up in a fixed order that
        /// must match what xmlCreate writes.
        /// </summary>
        public override object setObjectFromXML(XPathNavigator iter, String pageDir, object searchPara)
        {
            string tmp_name = iter.GetAttribute("name", "");
            string tmp_x = iter.GetAttribute("x", "");
            string tmp_y = iter.GetAttribute("y", "");
            iter.MoveToChild("PROPERTY", "");
            iter.MoveToChild("COLOR", "");
            string tmp_pen = iter.GetAttribute("pen", "");
            iter.MoveToParent();
            // From the first POINT, the loop walks every following sibling. Siblings without
            // numeric x and y, such as SIZE, fail the TryParse check and are skipped.
            iter.MoveToChild("POINT", "");
            MyArrayList array = new MyArrayList();
            do
            {
                string strX = iter.GetAttribute("x", "");
                string strY = iter.GetAttribute("y", "");
                int ia;
                int ib; 
                if (Int32.TryParse(strX, out ia) && Int32.TryParse(strY, out ib))
                {
                    // Each stored point is an offset from the figure origin; with x=40 and POINT
                    // x=5, the loaded point has x=45.
                    ia = Int32.Parse(tmp_x) + ia;
                    ib = Int32.Parse(tmp_y) + ib;
                    array.Add(new MyPoint(ia, ib));
                }
            } while (iter.MoveToNext());

            // After the loop the navigator sits on the last sibling. It climbs to PROPERTY to read
            // SIZE, then moves to the sibling after PROPERTY, where the control data from
            // xmlCreateCTL begins for createCtrlFromXML.
            iter.MoveToParent();
            iter.MoveToChild("SIZE", "");
            string tmp_thickness = iter.GetAttribute("thickness", "");
            iter.MoveToParent();
            iter.MoveToNext();

            ArrayList retAr = new ArrayList();
            if (searchPara != null)
            {
                SEARCH_AND_REPLACE_INFO infoStruct = (SEARCH_AND_REPLACE_INFO)searchPara;
                String searchResult = SharedEdit.SearchAndReplace(tmp_name, infoStruct);
                if (searchResult != null)
                {
                    // Add search and replace result
                    Type type = typeof(TABITEM);
                    // The match location is the Description attribute on TABITEM.Style. The
                    // explore bar later passes it to ConfigurationMenu.
                    System.Reflection.MemberInfo[] memInfo = type.GetMember(TABITEM.Style.ToString());
                    object[] attributes = memInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                    string strDescription = ((System.ComponentModel.DescriptionAttribute)attributes[0]).Description;

                    SEARCH_AND_REPLACE_RESULT rstStruct;
                    // The explore bar treats -1 as a page figure. FileName is only the file name
                    // part of the document URI.
                    rstStruct.Module = -1; // MAINGWINDOW
                    rstStruct.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                    rstStruct.Ref = this;
                    rstStruct.Location = strDescription;
                    rstStruct.SearchedStr = tmp_name;
                    retAr.Add(rstStruct);

                    // On a match, the figure takes the replaced name returned by SharedEdit, while
                    // SearchedStr keeps the old one.
                    tmp_name = searchResult;
                }
            }
            setObjectName(tmp_name);
            // The pen is six hex digits, RRGGBB, as xmlCreate writes them. For example, ff8000
            // gives r=255, g=128, b=0, and alpha is set to 255.
            int r = int.Parse(tmp_pen.Substring(0, 2), NumberStyles.HexNumber);
            int g = int.Parse(tmp_pen.Substring(2, 2), NumberStyles.HexNumber);
            int b2 = int.Parse(tmp_pen.Substring(4, 2), NumberStyles.HexNumber);
            System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(255, (byte)r, (byte)g, (byte)b2);
            SetPenColor(color);
            setThickness(int.Parse(tmp_thickness));
            add(array);
            object retVal = createCtrlFromXML(iter, searchPara);
            if (retVal != null)
            {
                // During a search, a bool from the controls keeps this figure's own matches in
                // retAr.
                if (searchPara != null && retVal.GetType() == typeof(bool))
                    return retAr.Count > 0 ? (object)retAr : true;
                else if (retVal.GetType() == typeof(ArrayList))
                {
                    // Results from the controls are appended after the figure's own match.
                    retAr.AddRange((ArrayList)retVal);
                    return retAr;
                }
            }
            return retAr.Count > 0 ? (object)retAr : true;
        }

        /// <summary>
        /// Draws one segment per consecutive pair of points, so n points give n-1 segments. When
        /// the figure is selected, segments use alpha 125 and both endpoints get trackers whose
        /// style depends on whether controls are attached.
        /// </summary>
        public override void paint(DrawingVisual dv)
        {
            using (DrawingContext dc = dv.RenderOpen())
            {
                int c = getVectorSize();
                MyPoint point1 = null;
                System.Windows.Media.Color cl = System.Windows.Media.Color.FromArgb(255, GetPenColor().R, GetPenColor().G, GetPenColor().B);

                for (int i = 0; i < c; i++)
                {
                    MyPoint point2 = (MyPoint)getVectorElementAt(i);
                    if (point1 != null)
                    {
                        if (isSelected())
                        {
                            cl = System.Windows.Media.Color.FromArgb(125, GetPenColor().R, GetPenColor().G, GetPenColor().B);
                            dc.DrawLine(new System.Windows.Media.Pen(new SolidColorBrush(cl), m_nThickness), new System.Windows.Point(point1.m_x, point1.m_y), new System.Windows.Point(point2.m_x, point2.m_y));
                            bool flage = (getControlCount() > 0) ? true : false;
                            MyGraphics.drawRectTracker(dc, point1.m_x, point1.m_y, flage);
                            MyGraphics.drawRectTracker(dc, point2.m_x, point2.m_y, flage);
                        }
                        else
                        {
                            dc.DrawLine(new System.Windows.Media.Pen(new SolidColorBrush(cl), m_nThickness), new System.Windows.Point(point1.m_x, point1.m_y), new System.Windows.Point(point2.m_x, point2.m_y));
                        }
                    }
                    point1 = point2;
                }
            }
        }

        public override XmlTextWriter xmlCreate(String dirPath, XmlTextWriter tw)
        {
            Rect rect = getObjectArea();
            // Lowercase RRGGBB without alpha, the format setObjectFromXML parses.
            string tmp_pen = string.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);
            int tmp_x = rect.getLeft();
            int tmp_y = rect.getTop();
            int width = rect.getWidth();
            int height = rect.getHeight();

            // Write Data to XML
            tw.WriteStartElement("OBJBASE");
            tw.WriteAttributeString("type", ((int)m_objType).ToString());
            tw.WriteAttributeString("name", m_objName);
            tw.WriteAttributeString("x", tmp_x.ToString());
            tw.WriteAttributeString("y", tmp_y.ToString());
            tw.WriteAttributeString("width", width.ToString());
            tw.WriteAttributeString("height", height.ToString());
            tw.WriteStartElement("PROPERTY");
            tw.WriteStartElement("COLOR");
            tw.WriteAttributeString("pen", tmp_pen);
            tw.WriteEndElement();

            for (int i = 0; i < getVectorSize(); i++)
            {
                MyPoint point = (MyPoint)getVectorElementAt(i);
                // A point at (45,70) in an area starting at (40,60) is written as (5,10).
                int ax = point.m_x - tmp_x;
                int ay = point.m_y - tmp_y;
                tw.WriteStartElement("POINT");
                tw.WriteAttributeString("x", ax.ToString());
                tw.WriteAttributeString("y", ay.ToString());
                tw.WriteEndElement();
            }
            tw.WriteStartElement("SIZE");
            tw.WriteAttributeString("thickness", getThickness().ToString());
            tw.WriteEndElement();

            tw.WriteEndElement();
            // Controls are written inside OBJBASE after PROPERTY, which is where the loader looks
            // for them.
            xmlCreateCTL(tw);
            tw.WriteEndElement();
            return tw;

        }

        /// <summary>
        /// Fewer than two points cannot form a segment, so the figure counts as empty.
        /// </summary>
        public override bool isEmpty()
        {
            if (getVectorSize() < 2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// A hit counts as a move if it falls in the inflated box around any point or on any
        /// segment. After the loop, the segment from the last point back to the first is tested as
        /// well.
        /// </summary>
        public override SELECTTYPE isHit(int x, int y)
        {
            int c = getVectorSize();
            MyPoint point1 = null;

            for (int i = 0; i < c; i++)
            {
                MyPoint point2 = (MyPoint)getVectorElementAt(i);
                Rect rect = new Rect(point2, point2);
                rect.inflateRect(3, 3);
                if (rect.isHitPoint(x, y))
                {
                    return SELECTTYPE.MOVE;
                }
                if (point1 != null && MyMath.isLineHit(point1.m_x, point1.m_y, point2.m_x, point2.m_y, x, y))
                {
                    return SELECTTYPE.MOVE;
                }
                point1 = point2;
            }
            MyPoint point = (MyPoint)getVectorElementAt(0);
            if (MyMath.isLineHit(point1.m_x, point1.m_y, point.m_x, point.m_y, x, y))
            {
                return SELECTTYPE.MOVE;
            }
            return SELECTTYPE.NOT;
        }

        /// <summary>
        /// Only a whole-figure MOVE shifts the points, each by the same delta, in place; other
        /// selection types leave the figure unchanged.
        /// </summary>
        public override void move(int x, int y, SELECTTYPE type)
        {
            int c = getVectorSize();
            if (type == SELECTTYPE.MOVE)
            {
                for (int i = 0; i < c; i++)
                {
                    MyPoint point = (MyPoint)getVectorElementAt(i);
                    point.m_x = point.m_x + x;
                    point.m_y = point.m_y + y;
                }
            }
        }

        public override string ToString()
        {
            return "FreeLine";
        }
    }
}
