/*
 * Draws a rectangle on a design page and writes, inside it, the Description text of the figure's
 * display format. Colours, a single font style, horizontal and vertical alignment, and a tag name,
 * type and display format go with it. setObjectFromXML fills the figure from an OBJBASE element
 * and can run search-and-replace on the object name and tag name, collecting results. xmlCreate
 * writes the same element layout back. paint, isEmpty, isHit and move all work on the Rect read
 * from getVectorElementAt(0), which loading stores through add. Clone and CopyTo carry the seven
 * per-figure fields over to another TagValFigure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows;
using System.Windows.Media.Effects;
using System.Xml.XPath;
using System.Xml;
using System.Windows.Documents;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;

namespace MobileDesigner
{
    /// <summary>
    /// Adds tag and text settings to the base Figure. Bold, italic and underline share one
    /// FONTSTYLE field, so at most one of them is in effect at a time.
    /// </summary>
    public class TagValFigure : Figure, IFontStyle
    {
        /// <summary>
        /// Public, and also written directly by Clone and CopyTo on another instance. It is written
        /// to XML as the TAG element's name attribute.
        /// </summary>
        public String m_strTagName;
        /// <summary>
        /// Passed to FormattedText as the em size in paint, and saved as the FONT size attribute.
        /// </summary>
        int m_nTextSize;
        /// <summary>
        /// Stored in XML as an integer; the loader maps 0, 1 and 2 to DIG, ANA and STR.
        /// </summary>
        TAGTYPE m_tagType;
        /// <summary>
        /// paint shows this value's DescriptionAttribute text. When loading from XML, any tag type
        /// other than ANA forces it to NONE.
        /// </summary>
        DISPLAY_FORMAT m_displayFormat;
        FONTSTYLE m_fontStyle;
        ALIGNMENT m_align;
        VALIGNMENT m_valign;

        /// <summary>
        /// Leaves the tag fields at their default values (null name, size 0, enum fields at value
        /// 0) until setObjectFromXML or the setters fill them.
        /// </summary>
        public TagValFigure()
        {
        }

        public TagValFigure(Rect rect) : base(rect)
        {
        }

        public TagValFigure(MyPoint p1, MyPoint p2) : base(p1, p2)
        {
        }

        public TagValFigure(int x1, int y1, int x2, int y2) : base(x1, y1, x2, y2)
        {
        }

        /// <summary>
        /// Builds a 50 by 15 box from the given point, so x=10, y=20 spans (10,20) to (60,35). Text
        /// size is taken from RibbonBar.TextSize at the moment of construction.
        /// </summary>
        public TagValFigure(string objname, int x, int y, System.Windows.Media.Color color, System.Windows.Media.Color backColor, string tagName)
            : base(objname, x, y, x + 50, y + 15, color)
        {
            SetBackColor(backColor);
            m_strTagName = tagName;	// String tag name

            // Default text properties
            m_nTextSize = RibbonBar.TextSize;
            m_tagType = TAGTYPE.DIG;
            m_displayFormat = DISPLAY_FORMAT.NONE;
            m_fontStyle = FONTSTYLE.None;
            m_align = ALIGNMENT.LEFT;
            m_valign = VALIGNMENT.TOP;
        }

        /// <summary>
        /// Returns true, or an ArrayList when createCtrlFromXML returns one; that list is this
        /// figure's search results followed by the control results. In every other case the local
        /// search results are not returned.
        /// </summary>
        public override object setObjectFromXML(System.Xml.XPath.XPathNavigator iter, string pageDir, object searchPara)
        {
            // The navigator must be on the OBJBASE element here; a missing attribute comes back
            // from GetAttribute as an empty string, not null.
            string strtemp = iter.GetAttribute("name", "");
            string strx = iter.GetAttribute("x", "");
            string stry = iter.GetAttribute("y", "");
            string strwidth = iter.GetAttribute("width", "");
            string strheight = iter.GetAttribute("height", "");

            // PROPERTY must hold COLOR, FONT and TAG children. Each MoveToChild/MoveToParent pair
            // relies on that so every read lands on the intended element and the navigator returns
            // to PROPERTY.
            iter.MoveToChild("PROPERTY", "");
            iter.MoveToChild("COLOR", "");
            string strColorPen = iter.GetAttribute("pen", "");
            string strColorBg = iter.GetAttribute("bgcolor", "");
            iter.MoveToParent();

            iter.MoveToChild("FONT", "");
            string strTextSize = iter.GetAttribute("size", "");
            string strFontBold = iter.GetAttribute("bold", "");
            string strFontItalic = iter.GetAttribute("italic", "");
            string strFontUnder = iter.GetAttribute("under", "");
            string strFontAlign = iter.GetAttribute("align", "");
            string strFontVAlign = iter.GetAttribute("valign", "");
            iter.MoveToParent();

            iter.MoveToChild("TAG", "");
            string strTagName = iter.GetAttribute("name", "");
            string strType = iter.GetAttribute("type", "");
            string strDisplay = iter.GetAttribute("display", "");
            iter.MoveToParent();
            // Steps from PROPERTY to its next sibling, the position createCtrlFromXML reads
            // control data from.
            iter.MoveToNext();

            System.Collections.ArrayList retArray = new System.Collections.ArrayList();
            // Search-and-replace runs only when searchPara is given. It is unboxed to
            // SEARCH_AND_REPLACE_INFO, so any other type throws InvalidCastException.
            if (searchPara != null)
            {
                NSSharedEdit.SEARCH_AND_REPLACE_INFO info = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)searchPara;
                // A non-null result counts as a match and is used as the replacement for the
                // object name.
                string replaceStr = NSSharedEdit.SharedEdit.SearchAndReplace(strtemp, info);
                if (replaceStr != null)
                {
                    // The result's Location is the Description text of TABITEM.Style, read by
                    // reflection; that member must carry a DescriptionAttribute or the indexing
                    // below throws.
                    Type t = typeof(TABITEM);
                    MemberInfo[] memInfo = t.GetMember(TABITEM.Style.ToString());
                    object[] attributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    string message = ((DescriptionAttribute)attributes[0]).Description;

                    NSSharedEdit.SEARCH_AND_REPLACE_RESULT res;
                    res.Module = -1;
                    // Only the file part of the navigator's BaseURI is recorded.
                    res.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                    res.Ref = this;
                    res.Location = message;
                    res.SearchedStr = strtemp;
                    retArray.Add(res);
                    // The replacement is applied before setObjectName below, so the loaded figure
                    // already carries the new name.
                    strtemp = replaceStr;
                }

                // Second pass does the same for the tag name, with TABITEM.TagVal's Description as
                // the location.
                replaceStr = null;
                replaceStr = NSSharedEdit.SharedEdit.SearchAndReplace(strTagName, info);
                if (replaceStr != null)
                {
                    Type t = typeof(TABITEM);
                    MemberInfo[] memInfo = t.GetMember(TABITEM.TagVal.ToString());
                    object[] attributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                    string message = ((DescriptionAttribute)attributes[0]).Description;

                    NSSharedEdit.SEARCH_AND_REPLACE_RESULT res;
                    res.Module = -1;
                    res.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                    res.Ref = this;
                    res.Location = message;
                    res.SearchedStr = strTagName;
                    retArray.Add(res);
                    strTagName = replaceStr;
                }
            }

            setObjectName(strtemp);
            // Rect here takes left, top, right, bottom, so right and bottom are x+width and
            // y+height; x=10, width=50 gives right=60. Missing or non-numeric values make
            // int.Parse throw.
            Rect rect = new Rect(
                int.Parse(strx), int.Parse(stry), 
                int.Parse(strx) + int.Parse(strwidth), int.Parse(stry) + int.Parse(strheight));
            // Later methods read this rectangle back through getVectorElementAt(0).
            add(rect);

            //  CONVERT TO COLOR INFO
            int r = int.Parse(strColorPen.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);	// Red
            // The pen colour is six hex digits RRGGBB, two per channel; "ff8000" gives r=255,
            // g=128, b=0. Alpha is always set to 0xFF.
            int g = int.Parse(strColorPen.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);	// Green
            int b = int.Parse(strColorPen.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);	// Blue
            System.Windows.Media.Color penColor = System.Windows.Media.Color.FromArgb(0xFF, (byte)(r), (byte)(g), (byte)(b));
            SetPenColor(penColor);

            // Background colour uses the same RRGGBB layout and is also made fully opaque.
            r = int.Parse(strColorBg.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);	// Red
            g = int.Parse(strColorBg.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);	// Green
            b = int.Parse(strColorBg.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);	// Blue
            System.Windows.Media.Color backColor = System.Windows.Media.Color.FromArgb(0xFF, (byte)(r), (byte)(g), (byte)(b));
            SetBackColor(backColor);

            // FONT SIZE
            setTextSize(int.Parse(strTextSize));

            // Each flag equal to "1" overwrites the previous style, so when several are set
            // underline wins over italic and italic over bold. An empty or non-numeric attribute
            // fails TryParse and leaves the style unchanged.
            int nFlag = 0;
            if (strFontBold != null && int.TryParse(strFontBold, out nFlag) && nFlag == 1)
            {
                m_fontStyle = FONTSTYLE.Bold;
            }
            if (strFontItalic != null && int.TryParse(strFontItalic, out nFlag) && nFlag == 1)
            {
                m_fontStyle = FONTSTYLE.Italic;
            }
            if (strFontUnder != null && int.TryParse(strFontUnder, out nFlag) && nFlag == 1)
            {
                m_fontStyle = FONTSTYLE.Under;
            }
            // Matching is case-insensitive through ToUpper; any other value, including an empty
            // attribute, falls back to LEFT.
            if (strFontAlign != null && strFontAlign.ToUpper() == "CENTER")
            {
                m_align = ALIGNMENT.CENTER;
            }
            else if (strFontAlign != null && strFontAlign.ToUpper() == "RIGHT")
            {
                m_align = ALIGNMENT.RIGHT;
            }
            else
            {
                m_align = ALIGNMENT.LEFT;
            }
            // Same rule vertically: only MIDDLE or BOTTOM are recognised, everything else becomes
            // TOP.
            if (strFontVAlign != null && strFontVAlign.ToUpper() == "MIDDLE")
            {
                m_valign = VALIGNMENT.MIDDLE;
            }
            else if (strFontVAlign != null && strFontVAlign.ToUpper() == "BOTTOM")
            {
                m_valign = VALIGNMENT.BOTTOM;
            }
            else
            {
                m_valign = VALIGNMENT.TOP;
            }

            //  Tag 정보를 읽습니다.
            setTagNameString(strTagName);
            // Only 0, 1 and 2 are mapped. Any other number leaves m_tagType as it was before
            // loading, and a non-numeric type makes int.Parse throw.
            if (int.Parse(strType) == 0)
            {
                setTagType(TAGTYPE.DIG);
            }
            else if (int.Parse(strType) == 1)
            {
                setTagType(TAGTYPE.ANA);
            }
            else if (int.Parse(strType) == 2)
            {
                setTagType(TAGTYPE.STR);
            }

            // The display number is kept only for ANA tags and is cast directly to DISPLAY_FORMAT.
            // Other tag types and unparsable values become NONE.
            int num = 0;
            if(int.TryParse(strDisplay, out num) == true ) 
            {
                if(getTagType() != TAGTYPE.ANA) 
                {
                    setDispayFormat(DISPLAY_FORMAT.NONE);
                }
                else 
                {
                    setDispayFormat((DISPLAY_FORMAT)num);
                }
            }
            else 
            {
                setDispayFormat(DISPLAY_FORMAT.NONE);
            }

            // Reads controls starting from PROPERTY's next sibling and passes searchPara on
            // unchanged.
            object ctrlResult = createCtrlFromXML(iter, searchPara);
            if (ctrlResult != null)
            {
                // During a search, a bool result from the controls ends loading with true.
                if(searchPara != null && ctrlResult.GetType() == typeof(bool))
                {
                    return true;
                }

                // Control search results are appended after this figure's own entries, so the
                // caller gets one combined list.
                if (ctrlResult.GetType() == typeof(System.Collections.ArrayList))
                {
                    retArray.AddRange((System.Collections.ArrayList)ctrlResult);
                    return retArray;
                }
            }

            return true;
        }
                
        /// <summary>
        /// The colour-only constructors pass everything to the base class and leave the tag fields
        /// at their defaults.
        /// </summary>
        public TagValFigure(System.Windows.Media.Color color)
            : base(color)
        {
        }

        public TagValFigure(Rect rect, System.Windows.Media.Color color) : base(rect, color)
        {
        }

        public TagValFigure(MyPoint p1, MyPoint p2, System.Windows.Media.Color color) : base(p1, p2, color)
        {
        }

        public TagValFigure(int x1, int y1, int x2, int y2, System.Windows.Media.Color color) : base(x1, y1, x2, y2, color)
        {
        }

        public int getTextSize()
        {
            return m_nTextSize;
        }

        public String getTagNameString()
        {
            return m_strTagName;
        }

        public TAGTYPE getTagType()
        {
            return m_tagType;
        }

        public DISPLAY_FORMAT getDisplayFormat()
        {
            return m_displayFormat;
        }

        public void setFontStyle(FONTSTYLE style)
        {
            m_fontStyle = style;
        }
        public FONTSTYLE getFontStyle()
        {
            return m_fontStyle;
        }

        public void setTextSize(int size)
        {
            m_nTextSize = size;
        }

        public void setTagNameString(string tagname) 
        {
            m_strTagName = tagname;
        }

        public void setTagType(TAGTYPE type)
        {
            m_tagType = type;
        }

        /// <summary>
        /// Sets the value with no tag-type check, unlike XML loading, which forces NONE for non-ANA
        /// tags.
        /// </summary>
        public void setDispayFormat(DISPLAY_FORMAT display)
        {
            m_displayFormat = display;
        }

        public void setAlignment(ALIGNMENT a)
        {
            m_align = a;
        }
        public void setVAlignment(VALIGNMENT a)
        {
            m_valign = a;
        }
        public ALIGNMENT getAlignment()
        {
            return m_align;
        }
        public VALIGNMENT getVAlignment()
        {
            return m_valign;
        }
        /// <summary>
        /// Redraws the whole figure into the visual: background rectangle, aligned text and, when
        /// selected, eight tracker handles.
        /// </summary>
        public override void paint(DrawingVisual dv)
        {
            using (DrawingContext dc = dv.RenderOpen())
            {
                // A new Rect is built from element 0 and normalised, and all drawing uses it, so
                // an edge dragged past its opposite still draws with positive width and height.
                Rect r = new Rect((Rect)getVectorElementAt(0));
                r.normalizeRect();

                // 표시 문자열 표현.
                Type t = typeof(DISPLAY_FORMAT);

                // The text shown is the DescriptionAttribute of the current display format, not
                // the tag name. Every DISPLAY_FORMAT member reached here needs one, or memInfo[0]
                // or attributes[0] throws.
                MemberInfo[] memInfo = t.GetMember(m_displayFormat.ToString());
                object[] attributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                string str = ((DescriptionAttribute)attributes[0]).Description;


                // Half-transparent white is the fallback background. When a back colour is
                // returned it replaces this with alpha forced to 0xFF.
                System.Windows.Media.Color bkcolor = System.Windows.Media.Color.FromArgb(125, 255, 255, 255);
                if (GetBackColor() != null)
                {
                    bkcolor = System.Windows.Media.Color.FromArgb(0xFF, GetBackColor().R, GetBackColor().G, GetBackColor().B);
                }

                // Pen colour is redrawn fully opaque whatever alpha is stored.
                System.Windows.Media.Color color = System.Windows.Media.Color.FromArgb(0xFF, GetPenColor().R, GetPenColor().G, GetPenColor().B);

                // Text is always Verdana, en-us culture, left to right, at m_nTextSize, with the
                // pen colour as its brush.
                FormattedText formattedText = new FormattedText(
                    str,
                    CultureInfo.GetCultureInfo("en-us"),
                    System.Windows.FlowDirection.LeftToRight,
                    new Typeface("Verdana"),
                    m_nTextSize,
                    new SolidColorBrush(color)
                    );

                // Every branch sets weight, style and decoration together, so one style never
                // carries over part of another.
                switch (m_fontStyle)
                {
                    case FONTSTYLE.Bold:
                        formattedText.SetFontWeight(FontWeights.Bold);
                        formattedText.SetFontStyle(FontStyles.Normal);
                        formattedText.SetTextDecorations(null);
                        break;
                    case FONTSTYLE.Italic:
                        formattedText.SetFontWeight(FontWeights.Normal);
                        formattedText.SetFontStyle(FontStyles.Italic);
                        formattedText.SetTextDecorations(null);
                        break;
                    case FONTSTYLE.Under:
                        formattedText.SetFontWeight(FontWeights.Normal);
                        formattedText.SetFontStyle(FontStyles.Normal);
                        formattedText.SetTextDecorations(System.Windows.TextDecorations.Underline);
                        break;
                    default:
                        formattedText.SetFontWeight(FontWeights.Normal);
                        formattedText.SetFontStyle(FontStyles.Normal);
                        formattedText.SetTextDecorations(null);
                        break;
                }

                // Offsets use integer division and apply only when the text is narrower than the
                // box; otherwise the text stays at the left edge. With box width 100 and text
                // width 40, CENTER adds 50-20=30 and RIGHT adds 60.
                int t_ptop = r.getTop();
                int t_pleft = r.getLeft();
                int t_width = (int)formattedText.Width;
                int t_height = (int)formattedText.Height;
                if (t_width < r.getWidth())
                {
                    if (m_align == ALIGNMENT.CENTER)
                    {
                        t_pleft += (r.getWidth() / 2 - t_width / 2);
                    }
                    else if (m_align == ALIGNMENT.RIGHT)
                    {
                        t_pleft += (r.getWidth() - t_width);
                    }
                }
                // Vertical placement works the same way; with box height 30 and text height 14,
                // MIDDLE adds 15-7=8 and BOTTOM adds 16. Taller text stays at the top.
                if (t_height < r.getHeight())
                {
                    if (m_valign == VALIGNMENT.MIDDLE)
                    {
                        t_ptop += (r.getHeight() / 2 - t_height / 2);
                    }
                    else if (m_valign == VALIGNMENT.BOTTOM)
                    {
                        t_ptop += (r.getHeight() - t_height);
                    }
                }


                // Selection lowers both colours' alpha to 125. The text brush is set again because
                // FormattedText was created with the opaque brush.
                if (isSelected() == true)
                {
                    bkcolor.A = (byte)125;
                    color.A = (byte)125;

                    formattedText.SetForegroundBrush(new SolidColorBrush(color));
                    dc.DrawRectangle(new SolidColorBrush(bkcolor), null, new System.Windows.Rect(r.getLeft(), r.getTop(), r.getWidth(), r.getHeight()));
                    dc.DrawText(formattedText, new System.Windows.Point(t_pleft, t_ptop));

                    // The flag given to each tracker is whether the figure has any controls.
                    bool flag = getControlCount() > 0 ? true : false;

                    // Handles sit at the four corners and the four edge midpoints, the same points
                    // isHit tests.
                    MyGraphics.drawRectTracker(dc, r.getLeft(), r.getTop(), flag);
                    MyGraphics.drawRectTracker(dc, r.getLeft() + r.getWidth() / 2, r.getTop(), flag);
                    MyGraphics.drawRectTracker(dc, r.getRight(), r.getTop(), flag);

                    MyGraphics.drawRectTracker(dc, r.getLeft(), r.getTop() + r.getHeight() / 2, flag);
                    MyGraphics.drawRectTracker(dc, r.getRight(), r.getTop() + r.getHeight() / 2, flag);

                    MyGraphics.drawRectTracker(dc, r.getLeft(), r.getBottom(), flag);
                    MyGraphics.drawRectTracker(dc, r.getLeft() + r.getWidth() / 2, r.getBottom(), flag);
                    MyGraphics.drawRectTracker(dc, r.getRight(), r.getBottom(), flag);
                }
                else
                {
                    dc.DrawRectangle(new SolidColorBrush(bkcolor), null, new System.Windows.Rect(r.getLeft(), r.getTop(), r.getWidth(), r.getHeight()));
                    dc.DrawText(formattedText, new System.Windows.Point(t_pleft, t_ptop));
                }
                dc.Close();
            }
        }

        //  This method writes the XML element to the writer tw.
        public override System.Xml.XmlTextWriter xmlCreate(string dirPath, System.Xml.XmlTextWriter tw)
        {
            // Saves the normalised object area, so x, y, width and height are written with
            // positive size.
            Rect temp = getObjectArea();
            temp.normalizeRect();
            // Colours are written as lowercase two-digit hex per channel without alpha, the RRGGBB
            // form setObjectFromXML parses.
            string penColor = string.Format("{0:x2}{1:x2}{2:x2}", m_penColor.R, m_penColor.G, m_penColor.B);
            string backColor = string.Format("{0:x2}{1:x2}{2:x2}", m_backColor.R, m_backColor.G, m_backColor.B);

            int left = temp.getLeft();
            int top = temp.getTop();
            int width = temp.getWidth();
            int height = temp.getHeight();

            // The element layout matches what setObjectFromXML walks: OBJBASE attributes, then
            // PROPERTY with COLOR, FONT and TAG, then control data.
            tw.WriteStartElement("OBJBASE");
            tw.WriteAttributeString("type", ((int)m_objType).ToString());
            tw.WriteAttributeString("name", m_objName);
            tw.WriteAttributeString("x", left.ToString());
            tw.WriteAttributeString("y", top.ToString());
            tw.WriteAttributeString("width", width.ToString());
            tw.WriteAttributeString("height", height.ToString());

            tw.WriteStartElement("PROPERTY");
            tw.WriteStartElement("COLOR");
            tw.WriteAttributeString("pen", penColor);
            tw.WriteAttributeString("bgcolor", backColor);
            tw.WriteEndElement();
            tw.WriteStartElement("FONT");
            tw.WriteAttributeString("size", m_nTextSize.ToString());
            // Because the style is one value, at most one of bold, italic and under is written as
            // "1", so a save-and-load keeps the same style.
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

            // Alignment is written in lowercase; the loader upper-cases before comparing, so it
            // reads back the same.
            switch (m_align)
            {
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
            switch(m_valign)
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
            tw.WriteEndElement();
            // Type and display are stored as the enum's integer values, the numbers the loader
            // maps back.
            tw.WriteStartElement("TAG");
            tw.WriteAttributeString("name", m_strTagName);
            tw.WriteAttributeString("type", ((int)m_tagType).ToString());
            tw.WriteAttributeString("display", ((int)m_displayFormat).ToString());
            tw.WriteEndElement();

            //  PROPERTY정보를 끝냅니다.
            tw.WriteEndElement();

            //  Control 정보 추가.
            xmlCreateCTL(tw);

            //  OBJBASE 정보를 끝냅니다.
            tw.WriteEndElement();
            // Returns the same writer it was given.
            return tw;
        }

        /// <summary>
        /// Emptiness is decided only by the rectangle read from vector element 0.
        /// </summary>
        public override bool isEmpty()
        {
            Rect r = (Rect)getVectorElementAt(0);
            return r.isRectEmpty();
        }

        /// <summary>
        /// Each handle is tested as a zero-size Rect at its point, inflated by 3, so a click within
        /// that margin of a handle selects it. Handles are checked in a fixed order: left column,
        /// middle top and bottom, then right column. On a tiny figure where boxes overlap, the
        /// earlier handle wins. Any other point inside the rectangle returns MOVE, and outside it
        /// NOT.
        /// </summary>
        public override SELECTTYPE isHit(int x, int y)
        {
            Rect r = (Rect)getVectorElementAt(0);

            Rect rect = new Rect(r.getLeft(), r.getTop(), r.getLeft(), r.getTop());
            rect.inflateRect(3, 3);
            if (rect.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_TOP;
            }

            rect = new Rect(r.getLeft(), r.getTop() + r.getHeight() / 2, r.getLeft(), r.getTop() + r.getHeight() / 2);
            rect.inflateRect(3, 3);
            if (rect.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_MIDDLE;
            }

            rect = new Rect(r.getLeft(), r.getBottom(), r.getLeft(), r.getBottom());
            rect.inflateRect(3, 3);
            if (rect.isHitPoint(x, y))
            {
                return SELECTTYPE.LEFT_BOTTOM;
            }

            rect = new Rect(r.getLeft() + r.getWidth() / 2, r.getTop(), r.getLeft() + r.getWidth() / 2, r.getTop());
            rect.inflateRect(3, 3);
            if (rect.isHitPoint(x, y))
            {
                return SELECTTYPE.MIDDLE_TOP;
            }

            rect = new Rect(r.getLeft() + r.getWidth() / 2, r.getBottom(), r.getLeft() + r.getWidth() / 2, r.getBottom());
            rect.inflateRect(3, 3);
            if (rect.isHitPoint(x, y))
            {
                return SELECTTYPE.MIDDLE_BOTTOM;
            }

            rect = new Rect(r.getRight(), r.getTop(), r.getRight(), r.getTop());
            rect.inflateRect(3, 3);
            if (rect.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_TOP;
            }

            rect = new Rect(r.getRight(), r.getTop() + r.getHeight() / 2, r.getRight(), r.getTop() + r.getHeight() / 2);
            rect.inflateRect(3, 3);
            if (rect.isHitPoint(x, y))
            {
                return SELECTTYPE.RIGHT_MIDDLE;
            }

            rect = new Rect(r.getRight(), r.getBottom(), r.getRight(), r.getBottom());
            rect.inflateRect(3, 3);
            if (rect.isHitPoint(x, y))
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
        /// x and y are offsets added to the edges the chosen handle controls; MOVE shifts all four
        /// edges. A type with no branch, such as NOT, changes nothing. Edges may pass each other
        /// here; paint and xmlCreate normalise copies of the rectangle.
        /// </summary>
        public override void move(int x, int y, SELECTTYPE type)
        {
            Rect tempRect = (Rect)getVectorElementAt(0);
            if (tempRect == null)
            {
                System.Windows.Forms.MessageBox.Show("Error at LineFigure class, isHit method");
            }

            if (type == SELECTTYPE.LEFT_TOP)
            {
                tempRect.setRect(tempRect.getLeft() + x,
                    tempRect.getTop() + y,
                    tempRect.getRight(),
                    tempRect.getBottom()
                    );

                }
            else if (type == SELECTTYPE.LEFT_MIDDLE)
            {
                tempRect.setRect(tempRect.getLeft() + x,
                  tempRect.getTop(),
                  tempRect.getRight(),
                  tempRect.getBottom()
                  );
                }
            else if (type == SELECTTYPE.LEFT_BOTTOM)
            {
                tempRect.setRect(tempRect.getLeft() + x,
                  tempRect.getTop(),
                  tempRect.getRight(),
                  tempRect.getBottom() + y
                  );
                }
            else if (type == SELECTTYPE.MIDDLE_TOP)
            {
                tempRect.setRect(tempRect.getLeft(),
                  tempRect.getTop() + y,
                  tempRect.getRight(),
                  tempRect.getBottom()
                  );
                }
            else if (type == SELECTTYPE.MIDDLE_BOTTOM)
            {
                tempRect.setRect(tempRect.getLeft(),
                  tempRect.getTop(),
                  tempRect.getRight(),
                  tempRect.getBottom() + y
                  );
                }
            else if (type == SELECTTYPE.RIGHT_TOP)
            {
                tempRect.setRect(tempRect.getLeft(),
                  tempRect.getTop() + y,
                  tempRect.getRight() + x,
                  tempRect.getBottom()
                  );
                }
            else if (type == SELECTTYPE.RIGHT_MIDDLE)
            {
                tempRect.setRect(tempRect.getLeft(),
                  tempRect.getTop(),
                  tempRect.getRight() + x,
                  tempRect.getBottom()
                  );
                }
            else if (type == SELECTTYPE.RIGHT_BOTTOM)
            {
                tempRect.setRect(tempRect.getLeft(),
                  tempRect.getTop(),
                  tempRect.getRight() + x,
                  tempRect.getBottom() + y
                  );
            }
            else if (type == SELECTTYPE.MOVE)
            {
                tempRect.setRect(tempRect.getLeft() + x,
                  tempRect.getTop() + y,
                  tempRect.getRight() + x,
                  tempRect.getBottom() + y);
            }
            return;
        }

        /// <summary>
        /// CloneBase supplies the base part, then the seven TagValFigure fields are copied; the tag
        /// name string is shared by reference.
        /// </summary>
        public override Object Clone()
        {
            TagValFigure tagValTemp = (TagValFigure)CloneBase();

            tagValTemp.m_strTagName = this.m_strTagName;
            tagValTemp.m_nTextSize = this.m_nTextSize;
            tagValTemp.m_fontStyle = this.m_fontStyle;
            tagValTemp.m_align = this.m_align;
            tagValTemp.m_valign = this.m_valign;
            tagValTemp.m_tagType = this.m_tagType;
            tagValTemp.m_displayFormat = this.m_displayFormat;
            return tagValTemp;
        }

        /// <summary>
        /// toObject must be a TagValFigure or the casts throw InvalidCastException after
        /// base.CopyTo has already run.
        /// </summary>
        public override void CopyTo(Figure toObject)
        {
            base.CopyTo(toObject);
            ((TagValFigure)toObject).m_strTagName = this.m_strTagName;
            ((TagValFigure)toObject).m_nTextSize = this.m_nTextSize;
            ((TagValFigure)toObject).m_fontStyle = this.m_fontStyle;
            ((TagValFigure)toObject).m_align = this.m_align;
            ((TagValFigure)toObject).m_valign = this.m_valign;
            ((TagValFigure)toObject).m_tagType = this.m_tagType;
            ((TagValFigure)toObject).m_displayFormat = this.m_displayFormat;
        }

        /// <summary>
        /// Returns a fixed label that does not depend on the tag name or any settings.
        /// </summary>
        public override string ToString()
        {
            return "Tag Value";
        }
    }
}
