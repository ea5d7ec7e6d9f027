using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Xml;
using System.Xml.XPath;
using System.Windows.Shapes;
using System.Reflection;
using System.ComponentModel;

namespace MobileDesigner
{
    /// <summary>
    /// class Text figure
    /// </summary>
    public class TextFigure :Figure, IFontStyle
    {
        #region Member variables

        /// <summary>
        /// These five fields are the whole text state. Clone, CopyTo, xmlCreate and
        /// setObjectFromXML each list them, so a new field must be added in all four.
        /// </summary>
        private string m_strText;			// Text information
        private int m_nTextSize;			// text size
        private FONTSTYLE m_fontStyle;		// Text font style
        private ALIGNMENT m_align;			// Text alignment
        private VALIGNMENT m_valign;		// Text vertical alignment

        #endregion

        #region Constructor

        /// <summary>
        /// Text constructor
        /// </summary>
        public TextFigure()
            : base()
        {
        }

        /// <summary>
        /// Overriding text constructor
        /// </summary>
        /// <param name="rect">Rect object</param>
        public TextFigure(Rect rect)
            : base(rect)
        {
        }


        /// <summary>
        /// Overriding text constructor
        /// </summary>
        /// <param name="p1">Rect first point</param>
        /// <param name="p2">Rect second point</param>
        public TextFigure(MyPoint p1, MyPoint p2)
            : base(p1, p2)
        {
        }
        

        /// <summary>
        /// Overriding text constructor
        /// </summary>
        /// <param name="x1">Rect first point x value</param>
        /// <param name="y1">Rect first point y value</param>
        /// <param name="x2">Rect second point x value</param>
        /// <param name="y2">Rect second point y value</param>
        public TextFigure(int x1, int y1, int x2, int y2)
            : base(x1, y1, x2, y2)
        {
        }
        

        /// <summary>
        /// Overriding text constructor
        /// </summary>
        /// <param name="objname">The object name</param>
        /// <param name="x">Object x value</param>
        /// <param name="y">Object y value</param>
        /// <param name="color">Object color</param>
        /// <param name="backColor">Rect back color</param>
        /// <param name="data">Text data</param>
        public TextFigure(String objname, int x, int y, Color color, Color backColor, String data)
            : base(objname, x, y, x + 50, y + 15, color)
        {
            // A new text box is 50 by 15 at (x, y) and takes the text size current in RibbonBar
            // when it is created. Style, alignment and vertical alignment start as None, LEFT and
            // TOP.
            SetBackColor(backColor);
            m_strText = data;
            // Text information
            m_nTextSize = RibbonBar.TextSize;			// text size
            m_fontStyle = FONTSTYLE.None;		// Text font style
            m_align = ALIGNMENT.LEFT;			// Text alignment
            m_valign = VALIGNMENT.TOP;		// Text vertical alignment
        }


        /// <summary>
        /// Text style setting method
        /// </summary>
        /// <param name="style">Set text format</param>
        public void setFontStyle(FONTSTYLE style)
        {
            m_fontStyle = style;
        }

        /// <summary>
        /// Crossing setting method
        /// </summary>
        /// <param name="a">Crossing setting</param>
        public void setAlignment(ALIGNMENT a)
        {
            m_align = a;
        }

        /// <summary>
        /// Vertical alignment setting method
        /// </summary>
        /// <param name="a">Vertical alignment setting value</param>
        public void setVAlignment(VALIGNMENT a)
        {
            m_valign = a;
        }

        /// <summary>
        /// Text size setting method
        /// </summary>
        /// <param name="size">Text size setting value</param>
        public void setTextSize(int size)
        {
            m_nTextSize = size;
        }

        /// <summary>
        /// Text style acquisition method
        /// </summary>
        /// <returns>Text format value</returns>
        public FONTSTYLE getFontStyle()
        {
            return m_fontStyle;
        }


        /// <summary>
        /// Crossing acquisition method
        /// </summary>
        /// <returns>Set crossing value</returns>
        public ALIGNMENT getAlignment()
        {
            return m_align;
        }

        /// <summary>
        /// Vertically aligned method
        /// </summary>
        /// <returns>Vertically positioned fixed value</returns>
        public VALIGNMENT getVAlignment()
        {
            return m_valign;
        }

        /// <summary>
        /// Text size acquisition method
        /// </summary>
        /// <returns>Text size acquisition value</returns>
        public int getTextSize()
        {
            return m_nTextSize;
        }

        /// <summary>
        /// Restores the object and its attributes from XML
        /// </summary>
        /// <param name="iter">XML navigator positioned on the OBJBASE element</param>
        /// <param name="pageDir">Page directory</param>
        /// <param name="searchPara">Search and replace parameters, or null</param>
        /// <returns>true, or the list of search results</returns>
        public override System.Object setObjectFromXML(XPathNavigator iter, String pageDir, object searchPara)
        {
            // Attribute values ​​saved in OBJBASE tag
            String objname = iter.GetAttribute("name", "");
            String x = iter.GetAttribute("x", "");
            String y = iter.GetAttribute("y", "");
            String width = iter.GetAttribute("width", "");
            String height = iter.GetAttribute("height", "");

            // Move PROPERTY tag and save COLOR tag attribute value
            iter.MoveToChild("PROPERTY", "");
            iter.MoveToChild("COLOR", "");
            String penCol = iter.GetAttribute("pen", "");
            String backCol = iter.GetAttribute("bgcolor", "");

            // Move FONT element and store attribute
            iter.MoveToParent();
            iter.MoveToChild("FONT", "");
            String value = iter.GetAttribute("value", "");
            String size = iter.GetAttribute("size", "");
            String bold = iter.GetAttribute("bold", "");
            String italic = iter.GetAttribute("italic", "");
            String under = iter.GetAttribute("under", "");
            String align = iter.GetAttribute("align", "");
            String valign = iter.GetAttribute("valign", "");
            
            iter.MoveToParent();

            // Move to next node and set attribute
            iter.MoveToNext();

            ArrayList arrSearchedWords = new ArrayList();
            // Search and replace runs before any value is applied, so the object is built with the
            // replaced name and text. A non-null result from SearchAndReplace counts as a match:
            // the original string is recorded and the replacement takes its place.
            if (searchPara != null)
            {
                NSSharedEdit.SEARCH_AND_REPLACE_INFO para = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)searchPara;
                string strReplaced;
                strReplaced = NSSharedEdit.SharedEdit.SearchAndReplace(objname, para);
                if (strReplaced != null)
                {
                    NSSharedEdit.SEARCH_AND_REPLACE_RESULT srch;
                    Type typ = typeof(TABITEM);
                    // The location shown for a match is the Description of a TABITEM member: Style
                    // for the name and Text for the text. Both members must carry a
                    // DescriptionAttribute, or attributes[0] throws.
                    MemberInfo[] tempMemberInfo = typ.GetMember(TABITEM.Style.ToString());
                    Object[] attributes = tempMemberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    String showStr = ((DescriptionAttribute)attributes[0]).Description;
                    srch.Module = -1;
                    srch.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                    srch.Ref = this;
                    srch.Location = showStr;
                    srch.SearchedStr = objname;
                    arrSearchedWords.Add(srch);
                    objname = strReplaced;
                }
                strReplaced = null;
                strReplaced = NSSharedEdit.SharedEdit.SearchAndReplace(value, para); ;
                if (strReplaced != null)
                {
                    NSSharedEdit.SEARCH_AND_REPLACE_RESULT srch;
                    Type typ = typeof(TABITEM);
                    MemberInfo[] tempMemberInfo = typ.GetMember(TABITEM.Text.ToString());
                    Object[] attributes = tempMemberInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    String showStr = ((DescriptionAttribute)attributes[0]).Description;
                    srch.Module = -1;
                    srch.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                    srch.Ref = this;
                    srch.Location = showStr;
                    srch.SearchedStr = value;
                    arrSearchedWords.Add(srch);
                    value = strReplaced;
                }
            }

            // OBJBASE set attribute value
            setObjectName(objname);
            // The stored rectangle takes corners, so width and height are turned back into right
            // and bottom edges: x 10 and width 50 give a right edge of 60. GetAttribute returns an
            // empty string for a missing attribute, and int.Parse then throws FormatException, so
            // OBJBASE must carry all four numbers.
            Rect rt = new Rect(int.Parse(x), int.Parse(y), int.Parse(x)+int.Parse(width), int.Parse(y)+int.Parse(height));
            add(rt);

            // set color
            int red = int.Parse(penCol.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            int green = int.Parse(penCol.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            int blue = int.Parse(penCol.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            Color col = Color.FromArgb(255, (byte)red,(byte)green, (byte)blue);
            SetPenColor(col);

            // back color
            red = int.Parse(backCol.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            green = int.Parse(backCol.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            blue = int.Parse(backCol.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
            col = Color.FromArgb(255, (byte)red, (byte)green, (byte)blue);
            SetBackColor(col);

            // FONT set attribute
            int attr = 0;
            // FONTSTYLE holds a single style, not flags. Each later match overwrites the earlier
            // one, so under wins over italic and italic wins over bold. If none of the three is
            // "1", the style keeps whatever it held before loading. xmlCreate never writes more
            // than one of them as "1".
            if (bold != null && int.TryParse(bold, out attr) && attr == 1)
            {
                m_fontStyle = FONTSTYLE.Bold;
            }
            if (italic != null && int.TryParse(italic, out attr) && attr == 1)
            {
                m_fontStyle = FONTSTYLE.Italic;
            }
            if (under != null && int.TryParse(under, out attr) && attr == 1)
            {
                m_fontStyle = FONTSTYLE.Under;
            }
            // Alignment text is compared case-insensitively. A missing or unknown value falls back
            // to LEFT, and for valign to TOP.
            if (align != null && align.ToUpper() == "CENTER")
            {
                m_align = ALIGNMENT.CENTER;
            }
            else if (align != null && align.ToUpper() == "RIGHT")
            {
                m_align = ALIGNMENT.RIGHT;
            }
            else
            {
                m_align = ALIGNMENT.LEFT;
            }
            if (valign != null && valign.ToUpper() == "MIDDLE")
            {
                m_valign = VALIGNMENT.MIDDLE;
            }
            else if (valign != null && valign.ToUpper() == "BOTTOM")
            {
                m_valign = VALIGNMENT.BOTTOM;
            }
            else
            {
                m_valign = VALIGNMENT.TOP;
            }
            setTextString(value);
            // int.Parse throws for a missing or non-numeric size attribute.
            setTextSize(int.Parse(size));

            // CTL save
            object o = createCtrlFromXML(iter, searchPara);
            if (o != null)
            {
                if (searchPara != null && o.GetType() == typeof(bool))
                {
                    return arrSearchedWords.Count > 0 ? (object)arrSearchedWords : true;
                }
                // Matches found in the controls are appended after this object's own name and text
                // matches.
                if (o.GetType() == typeof(ArrayList))
                {
                    arrSearchedWords.AddRange((System.Collections.ICollection)o);
                    return arrSearchedWords;
                }
            }
            return arrSearchedWords.Count > 0 ? (object)arrSearchedWords : true;
        }

        #endregion


        #region Constructor

        /// <summary>
        /// Overriding text constructor
        /// </summary>
        /// <param name="color">text color</param>
        public TextFigure( Color color )
            : base(color)
        {
        }


        /// <summary>
        /// Overriding text constructor
        /// </summary>
        /// <param name="rect">Rect object</param>
        /// <param name="color">Text color</param>
        public TextFigure(Rect rect, Color color )
            : base(rect, color)
        {
        }


        /// <summary>
        /// Overriding text constructor
        /// </summary>
        /// <param name="p1">Rect first point</param>
        /// <param name="p2">Rect second point</param>
        /// <param name="color">Object color</param>
        public TextFigure(MyPoint p1, MyPoint p2, Color color )
            : base(p1, p2, color)
        {
        }
        
        
        /// <summary>
        /// Overriding text constructor
        /// </summary>
        /// <param name="x1">Rect first point x value</param>
        /// <param name="y1">Rect first point y value</param>
        /// <param name="x2">Rect second point x value</param>
        /// <param name="y2">Rect second point y value</param>
        /// <param name="color">Object color</param>
        public TextFigure(int x1, int y1, int x2, int y2, Color color )
            : base(x1, y1, x2, y2, color)
        {
        }

        #endregion

        /// <summary>
        /// Text acquisition method
        /// </summary>
        /// <returns>Text information</returns>
        public String getTextString()
        {
            return m_strText;
        }

        /// <summary>
        /// Text setting method
        /// </summary>
        /// <param name="text">Text setting information</param>
        public void setTextString( string text)
        {
            m_strText = text;
        }


        #region Paint and XML

        /// <summary>
        /// Paint method
        /// </summary>
        /// <param name="dv">Drawing visual to render into</param>
        public override void paint(DrawingVisual dv)
        {
            using (DrawingContext dc = dv.RenderOpen())
            {
                Rect rt = new Rect((Rect)getVectorElementAt(0));
                rt.normalizeRect();

                Color penColor = Color.FromArgb((byte)125, (byte)255, (byte)255, (byte)255);
                Color backColor = this.GetBackColor();

                // The stored alpha is ignored, and both colours are drawn opaque unless the figure
                // is selected.
                backColor = Color.FromArgb((byte)255, this.GetBackColor().R, this.GetBackColor().G, this.GetBackColor().B);
                penColor = Color.FromArgb((byte)255, this.GetPenColor().R, this.GetPenColor().G, this.GetPenColor().B);

                // Text font setting
                FormattedText formattedText = new FormattedText(
                    m_strText,
                    CultureInfo.GetCultureInfo("en-us"),
                    FlowDirection.LeftToRight,
                    new Typeface("Verdana"),
                    m_nTextSize,
                    new SolidColorBrush(penColor));

                // Each case sets all three of weight, slant and decoration, so exactly the one
                // stored style shows. FormattedText throws when m_strText is null, so the
                // constructors that take no text need setTextString before the first paint.
                switch (m_fontStyle)
                {
                    case FONTSTYLE.Bold:
                        formattedText.SetFontWeight(FontWeights.Bold);
                        formattedText.SetFontStyle(System.Windows.FontStyles.Normal);
                        formattedText.SetTextDecorations(null);
                        break;
                    case FONTSTYLE.Italic:
                        formattedText.SetFontWeight(FontWeights.Normal);
                        formattedText.SetFontStyle(System.Windows.FontStyles.Italic);
                        formattedText.SetTextDecorations(null);
                        break;
                    case FONTSTYLE.Under:
                        formattedText.SetFontWeight(FontWeights.Normal);
                        formattedText.SetFontStyle(System.Windows.FontStyles.Normal);
                        formattedText.SetTextDecorations(System.Windows.TextDecorations.Underline);
                        break;
                    default:
                        formattedText.SetFontWeight(FontWeights.Normal);
                        formattedText.SetFontStyle(System.Windows.FontStyles.Normal);
                        formattedText.SetTextDecorations(null);
                        break;
                }

                // Object display before creating control
                // Apply text alignment and vertical alignment
                int nTop = rt.getTop();
                int nLeft = rt.getLeft();
                int nTextWidth = (int)formattedText.Width;
                int nTextHeight = (int)formattedText.Height;

                // Alignment is applied only when the text is narrower than the box. Centring uses
                // integer halves: left 10, width 100 and text width 40 give a start of 10 + 50 -
                // 20 = 40.
                if (nTextWidth < rt.getWidth())
                {
                    if (m_align == ALIGNMENT.CENTER)
                    {
                        nLeft = nLeft + rt.getWidth() / 2 - nTextWidth / 2;
                    }
                    else if (m_align == ALIGNMENT.RIGHT)
                    {
                        nLeft = nLeft + rt.getWidth() - nTextWidth;
                    }
                }
                else
                {
                    int nOffset = nTextWidth - rt.getWidth();
                    rt.setRight(rt.getLeft() + nTextWidth);
                    rt.normalizeRect();
                    // When the text is wider than the box, the stored rectangle grows. The excess
                    // is passed to move with RIGHT_MIDDLE, which shifts only the right edge and
                    // ignores its y argument. For example, box width 50 and text width 73 give an
                    // offset of 23, so the right edge moves 23 to the right. The box only grows
                    // here: a narrower text never shrinks it, and alignment is not applied, so the
                    // text starts at the left edge.
                    this.move(nOffset, rt.getBottom(), SELECTTYPE.RIGHT_MIDDLE);
                }

                // Vertical alignment follows the same rule. Top 0, height 30 and text height 14
                // with MIDDLE give 0 + 15 - 7 = 8.
                if (nTextHeight < rt.getHeight())
                {
                    if (m_valign == VALIGNMENT.MIDDLE)
                    {
                        nTop = nTop + rt.getHeight() / 2 - nTextHeight / 2;
                    }
                    else if (m_valign == VALIGNMENT.BOTTOM)
                    {
                        nTop = nTop + rt.getHeight() - nTextHeight;
                    }
                }
                else
                {
                    int nOffset = nTextHeight - rt.getHeight();
                    rt.setBottom(rt.getTop() + nTextHeight);
                    rt.normalizeRect();
                    // The box grows downward the same way. MIDDLE_BOTTOM moves only the bottom
                    // edge by nOffset and ignores the x argument. Text exactly as tall as the box
                    // also lands here, with an offset of zero.
                    this.move(rt.getRight(), nOffset, SELECTTYPE.MIDDLE_BOTTOM);
                }

                // A selected figure is drawn at alpha 125 and gets eight handles at the corners
                // and edge midpoints, the same points isHit tests. isCtrl tells drawRectTracker
                // whether any control is attached.
                if (this.isSelected() == true)
                {
                    backColor.A = (byte)125;
                    penColor.A = (byte)125;
                    formattedText.SetForegroundBrush(new SolidColorBrush(penColor));

                    dc.DrawRectangle(new SolidColorBrush(backColor),
                        null,
                        new System.Windows.Rect(
                            rt.getLeft(),
                            rt.getTop(),
                            rt.getWidth(),
                            rt.getHeight()
                        ));

                    dc.DrawText(formattedText, new System.Windows.Point(nLeft, nTop));

                    bool isCtrl = (this.getControlCount() > 0 ? true : false);

                    MyGraphics.drawRectTracker(dc, rt.getLeft(), rt.getTop(), isCtrl);
                    MyGraphics.drawRectTracker(dc, rt.getLeft() + rt.getWidth() / 2, rt.getTop(), isCtrl);


                    MyGraphics.drawRectTracker(dc, rt.getRight(), rt.getTop(), isCtrl);
                    MyGraphics.drawRectTracker(dc, rt.getLeft(), rt.getTop() + rt.getHeight() / 2, isCtrl);
                    MyGraphics.drawRectTracker(dc, rt.getRight(), rt.getTop() + rt.getHeight() / 2, isCtrl); ;

                    MyGraphics.drawRectTracker(dc, rt.getLeft(), rt.getBottom(), isCtrl);
                    MyGraphics.drawRectTracker(dc, rt.getLeft() + rt.getWidth() / 2, rt.getBottom(), isCtrl);
                    MyGraphics.drawRectTracker(dc, rt.getRight(), rt.getBottom(), isCtrl);
                    
                }
                else
                {
                    // Draw and fill rectangles
                    dc.DrawRectangle(new SolidColorBrush(backColor),
                        null,
                        new System.Windows.Rect(
                            rt.getLeft(),
                            rt.getTop(),
                            rt.getWidth(),
                            rt.getHeight()
                        ));

                    dc.DrawText(formattedText, new System.Windows.Point(nLeft, nTop));
                }
                dc.Close();
            }
        }

        /// <summary>
        /// Class shows object and attribute storage method
        /// </summary>
        /// <param name="dirPath">Directory path</param>
        /// <param name="tw">Xml create variable</param>
        /// <returns>(Tw)Stored XML variable</returns>
        public override System.Xml.XmlTextWriter xmlCreate(String dirPath, System.Xml.XmlTextWriter tw)
        {
            Rect rt = this.getObjectArea();
            rt.normalizeRect();

            // Colours are written as six lower-case hex digits without alpha, the format
            // setObjectFromXML reads back.
            String penCol = String.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);
            String backCol = String.Format("{0:x2}{1:x2}{2:x2}", m_backColor.R, m_backColor.G, m_backColor.B);

            int nLeft = rt.getLeft();
            int nTop = rt.getTop();
            int nWidth = rt.getWidth();
            int nHeight = rt.getHeight();

            // Create OBJBASE element and save attribute value
            tw.WriteStartElement("OBJBASE");
            tw.WriteAttributeString("type", ((int)m_objType).ToString());
            tw.WriteAttributeString("name", this.m_objName);
            tw.WriteAttributeString("x", nLeft.ToString());
            tw.WriteAttributeString("y", nTop.ToString());
            tw.WriteAttributeString("width", nWidth.ToString());
            tw.WriteAttributeString("height", nHeight.ToString());

            // Create PROPERTY tag and write COLOR tag
            tw.WriteStartElement("PROPERTY");
            tw.WriteStartElement("COLOR");
            tw.WriteAttributeString("pen", penCol);
            tw.WriteAttributeString("bgcolor", backCol);
            tw.WriteEndElement();

            // Move to the next node and set the text attribute
            tw.WriteStartElement("FONT");
            // Bold, italic and under are always written, with "1" for at most one of them, because
            // FONTSTYLE holds one style.
            tw.WriteAttributeString("size", this.m_nTextSize.ToString());
            tw.WriteAttributeString("value", this.getTextString());
            if (m_fontStyle == FONTSTYLE.Bold)
            {
                tw.WriteAttributeString("bold", "1");
            }
            else
            {
                tw.WriteAttributeString("bold", "0");
            }

            if (m_fontStyle == FONTSTYLE.Italic)
            {
                tw.WriteAttributeString("italic", "1");
            }
            else
            {
                tw.WriteAttributeString("italic", "0");
            }
            if (m_fontStyle == FONTSTYLE.Under)
            {
                tw.WriteAttributeString("under", "1");
            }
            else
            {
                tw.WriteAttributeString("under", "0");
            }

            // Horizontal alignment attribute storage
            switch (m_align)
            {
                // Alignment is saved in lower case. The reader compares in upper case, so either
                // case loads.
                case ALIGNMENT.CENTER:
                    tw.WriteAttributeString("align", "center");
                    break;
                case ALIGNMENT.RIGHT:
                    tw.WriteAttributeString("align", "right");
                    break;
                default:
                    tw.WriteAttributeString("align", "left");
                    break;
            }
            // Vertical alignment attribute storage
            switch (m_valign)
            {
                case VALIGNMENT.MIDDLE:
                    tw.WriteAttributeString("valign", "middle");
                    break;
                case VALIGNMENT.BOTTOM:
                    tw.WriteAttributeString("valign", "bottom");
                    break;
                default:
                    tw.WriteAttributeString("valign", "top");
                    break;
            }


            tw.WriteEndElement();		//FONT end 
            tw.WriteEndElement();		//PROPERTY end

            // Controls are written after PROPERTY closes, as its siblings inside OBJBASE. That is
            // where setObjectFromXML looks for them after MoveToNext.
            xmlCreateCTL(tw);
            tw.WriteEndElement();		//OBJBASE end 
            return tw;
        }

        #endregion


        #region virtual

        /// <summary>
        /// Verify that the object width is zero
        /// </summary>
        /// <returns></returns>
        public override bool isEmpty()
        {
            Rect rt = (Rect)getVectorElementAt(0);
            return rt.isRectEmpty();
        }

        /// <summary>
        /// Is the specified point on the object?
        /// </summary>
        /// <param name="x">x point of the point</param>
        /// <param name="y">y point of the point to check</param>
        /// <returns>Point type that the query point is in</returns>
        public override SELECTTYPE isHit(int x, int y)
        {
            Rect recRt = (Rect)getVectorElementAt(0);

            // Handles are tested before the body, so a point near a corner picks the handle rather
            // than MOVE. Each handle is a zero-size rectangle at its point, inflated by 3 on every
            // side. When handles overlap on a very small box, the first match in this order wins.
            Rect rt = new Rect(recRt.getLeft(), recRt.getTop(), recRt.getLeft(), recRt.getTop());
            rt.inflateRect(3, 3);
            if (rt.isHitPoint(x, y) == true)
            {
                return SELECTTYPE.LEFT_TOP;
            }

            rt = new Rect(recRt.getLeft(), recRt.getTop() + recRt.getHeight() / 2, recRt.getLeft(), recRt.getTop() + recRt.getHeight() / 2);
            rt.inflateRect(3, 3);
            if (rt.isHitPoint(x, y) == true)
            {
                return SELECTTYPE.LEFT_MIDDLE;
            }

            rt = new Rect(recRt.getLeft(), recRt.getBottom(), recRt.getLeft(), recRt.getBottom());
            rt.inflateRect(3, 3);
            if (rt.isHitPoint(x, y) == true)
            {
                return SELECTTYPE.LEFT_BOTTOM;
            }

            rt = new Rect(recRt.getLeft() + recRt.getWidth() / 2, recRt.getTop(), recRt.getLeft() + recRt.getWidth() / 2, recRt.getTop());
            rt.inflateRect(3, 3);
            if (rt.isHitPoint(x, y) == true)
            {
                return SELECTTYPE.MIDDLE_TOP;
            }

            rt = new Rect(recRt.getLeft() + recRt.getWidth() / 2, recRt.getBottom(), recRt.getLeft() + recRt.getWidth() / 2, recRt.getBottom());
            rt.inflateRect(3, 3);
            if (rt.isHitPoint(x, y) == true)
            {
                return SELECTTYPE.MIDDLE_BOTTOM;
            }

            rt = new Rect(recRt.getRight(), recRt.getTop(), recRt.getRight(), recRt.getTop());
            rt.inflateRect(3, 3);
            if (rt.isHitPoint(x, y) == true)
            {
                return SELECTTYPE.RIGHT_TOP;
            }

            rt = new Rect(recRt.getRight(), recRt.getTop() + recRt.getHeight() / 2, recRt.getRight(), recRt.getTop() + recRt.getHeight() / 2);
            rt.inflateRect(3, 3);
            if (rt.isHitPoint(x, y) == true)
            {
                return SELECTTYPE.RIGHT_MIDDLE;
            }

            rt = new Rect(recRt.getRight(), recRt.getBottom(), recRt.getRight(), recRt.getBottom());
            rt.inflateRect(3, 3);
            if (rt.isHitPoint(x, y) == true)
            {
                return SELECTTYPE.RIGHT_BOTTOM;
            }

            if (recRt.isHitPoint(x, y) == true)
            {
                return SELECTTYPE.MOVE;
            }
            return SELECTTYPE.NOT;
        }

        /// <summary>
        /// Move function to move point by (x, y) value
        /// </summary>
        /// <param name="x">Move x value</param>
        /// <param name="y">Move y value</param>
        /// <param name="type">Select the type</param>
        public override void move(int x, int y, SELECTTYPE type)
        {
            // x and y are offsets, not positions. Each handle type moves only the edges it
            // touches, and MOVE shifts all four. Any other type, such as NOT, leaves the rectangle
            // unchanged. The rectangle is changed in place without normalising, so dragging an
            // edge past the opposite one inverts it.
            Rect rt = (Rect)getVectorElementAt(0);

            if (rt == null)
            {
                System.Windows.Forms.MessageBox.Show("Error at LineFigure class, isHit method");
            }

            if (type == SELECTTYPE.LEFT_TOP)
            {
                rt.setRect(rt.getLeft() + x, rt.getTop() + y, rt.getRight(), rt.getBottom());
            }
            else if (type == SELECTTYPE.LEFT_MIDDLE)
            {
                rt.setRect(rt.getLeft() + x, rt.getTop(), rt.getRight(), rt.getBottom());
            }
            else if (type == SELECTTYPE.LEFT_BOTTOM)
            {
                rt.setRect(rt.getLeft() + x, rt.getTop(), rt.getRight(), rt.getBottom() + y);
            }
            else if (type == SELECTTYPE.MIDDLE_TOP)
            {
                rt.setRect(rt.getLeft(), rt.getTop() + y, rt.getRight(), rt.getBottom());
            }
            else if (type == SELECTTYPE.MIDDLE_BOTTOM)
            {
                rt.setRect(rt.getLeft(), rt.getTop(), rt.getRight(), rt.getBottom() + y);
            }
            else if (type == SELECTTYPE.RIGHT_TOP)
            {
                rt.setRect(rt.getLeft(), rt.getTop() + y, rt.getRight() + x, rt.getBottom());
            }
            else if (type == SELECTTYPE.RIGHT_MIDDLE)
            {
                rt.setRect(rt.getLeft(), rt.getTop(), rt.getRight() + x, rt.getBottom());
            }
            else if (type == SELECTTYPE.RIGHT_BOTTOM)
            {
                rt.setRect(rt.getLeft(), rt.getTop(), rt.getRight() + x, rt.getBottom() + y);
            }
            else if (type == SELECTTYPE.MOVE)
            {
                rt.setRect(rt.getLeft() + x, rt.getTop() + y, rt.getRight() + x, rt.getBottom() + y);
            }
        }

        #endregion

        #region Object to various control functions

        /// <summary>
        /// Clone method
        /// TextFigure type control copy
        /// </summary>
        /// <returns>Return the duplicate control</returns>
        public override object Clone()
        {
            // CloneBase must return a TextFigure or the cast throws. The text fields are then
            // copied on top of the base copy.
            TextFigure pNewObject = (TextFigure)this.CloneBase();

            //txtfigure own private member copy
            pNewObject.m_strText = this.m_strText;					// Text information
            pNewObject.m_nTextSize = this.m_nTextSize;				// text size
            pNewObject.m_fontStyle = this.m_fontStyle;				// Text font style
            pNewObject.m_align = this.m_align;						// Text alignment
            pNewObject.m_valign = this.m_valign;					// Text vertical alignment

            return pNewObject;
        }


        public override void CopyTo(Figure toObject)
        {
            // toObject must be a TextFigure or the casts throw.
            base.CopyTo(toObject);
            ((TextFigure)toObject).m_strText = this.m_strText;					// Text information
            ((TextFigure)toObject).m_nTextSize = this.m_nTextSize;				// text size
            ((TextFigure)toObject).m_fontStyle = this.m_fontStyle;				// Text font style
            ((TextFigure)toObject).m_align = this.m_align;						// Text alignment
            ((TextFigure)toObject).m_valign = this.m_valign;					// Text vertical alignment
        }

        #endregion

        /// <summary>
        /// Convert to string type
        /// </summary>
        /// <returns>Return converted string</returns>
        public override string ToString()
        {
            return "Text";
        }
    }

    #region IFontStyle interface

    /// <summary>
    /// Font Style Interface
    /// </summary>
    public interface IFontStyle
    {
        /// <summary>
        /// Font style setting method
        /// </summary>
        /// <param name="style">The format value to be set</param>
        void setFontStyle(FONTSTYLE style);

        /// <summary>
        /// Text alignment setting method
        /// </summary>
        /// <param name="a">The captions to be set</param>
        void setAlignment(ALIGNMENT a);

        /// <summary>
        /// Vertical alignment setting method
        /// </summary>
        /// <param name="a">The case where the vertical alignment should be set</param>
        void setVAlignment(VALIGNMENT a);

        /// <summary>
        /// Text size setting method
        /// </summary>
        /// <param name="size">Text size setting value</param>
        void setTextSize(int size);

        /// <summary>
        /// Font style acquisition method
        /// </summary>
        /// <returns>Font format</returns>
        FONTSTYLE getFontStyle();


        /// <summary>
        /// Text alignment method
        /// </summary>
        /// <returns>Text alignment setting value</returns>
        ALIGNMENT getAlignment();

        /// <summary>
        /// Vertical alignment method
        /// </summary>
        /// <returns>Set value of vertical alignment</returns>
        VALIGNMENT getVAlignment();

        /// <summary>
        /// Text size acquisition method
        /// </summary>
        /// <returns>Text size</returns>
        int getTextSize();
    }
    #endregion
}
