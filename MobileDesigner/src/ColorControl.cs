/*
 * Loads and holds a color-mapping control for a figure: a tag name plus an ordered list of
 * ColorItem entries, each pairing two integers with a pen color and a selected-background color.
 * setCtlBaseFromXML walks the CCITEM elements under the current XML node and builds items from
 * them. It can pass the tag name through the shared search-and-replace, and it then registers the
 * control with its parent figure through addControls. The accessors read or reset the same list
 * that loading appends to.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml.XPath;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Reflection;
using System.Globalization;

namespace MobileDesigner
{
    public class ColorControl : Controls
    {
        private string m_strTagName;
        private ArrayList m_items;

        public ColorControl()
        {
            m_strTagName = "";
            m_items = new ArrayList();
        }

        public string TagName
        {
            get { return m_strTagName; }
            set { m_strTagName = value; }
        }

        public int getItemSize()
        {
            return m_items.Count;
        }

        public void clearItems()
        {
            m_items.Clear();
        }

        /// <summary>
        /// Returns null for any index at or past the end, e.g. index 3 when three items are held;
        /// otherwise casts the stored entry back to ColorItem.
        /// </summary>
        public ColorItem getItems(int i)
        {
            if (i > m_items.Count - 1)
            {
                return null;
            }
            return (ColorItem)m_items[i];
        }

        public void addItem(ColorItem item)
        {
            if (item != null)
            {
                m_items.Add(item);
            }
        }

        /// <summary>
        /// Returns null when either argument is null or when there is no CCITEM child. Otherwise it
        /// returns the list of search results, which is empty when no search runs or nothing
        /// matched. Items are appended to any already held, so loading again without clearItems
        /// adds them a second time.
        /// </summary>
        public override object setCtlBaseFromXML(XPathNavigator iter, Figure parentObj, object searchPara)
        {
            if (iter == null || parentObj == null)
            {
                return null;
            }
            ArrayList arData = new ArrayList();
            // MoveToChild lands on the first CCITEM, but MoveToNext then visits every following
            // sibling whatever its name, so any sibling with TAG and COLOR children also becomes
            // an item.
            if (iter.MoveToChild("CCITEM", ""))
            {
                do
                {
                    if (iter.NodeType == XPathNodeType.Comment)
                    {
                        // In a do-while, continue jumps to the MoveToNext condition, so a comment
                        // node is skipped without ending the loop.
                        continue;
                    }
                    if (iter.MoveToChild("TAG", ""))
                    {
                        string name = iter.GetAttribute("name", "");
                        string val = iter.GetAttribute("value", "");
                        string comp = iter.GetAttribute("comp", "");
                        // Back on the item element, so COLOR is looked up as its child, a sibling
                        // of TAG.
                        iter.MoveToParent();
                        if (searchPara != null)
                        {
                            NSSharedEdit.SEARCH_AND_REPLACE_INFO sri = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)searchPara;
                            string res = NSSharedEdit.SharedEdit.SearchAndReplace(name, sri);
                            if (res != null)
                            {
                                // A non-null result means the name matched. The result entry
                                // records the file, the parent figure and the description attached
                                // to TABITEM.CColor, and the replacement becomes the name stored
                                // below.
                                Type type = typeof(TABITEM);
                                MemberInfo[] member = type.GetMember(TABITEM.CColor.ToString());
                                object[] myAttributes = member[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                                string desc = ((DescriptionAttribute)myAttributes[0]).Description;
                                NSSharedEdit.SEARCH_AND_REPLACE_RESULT newRes = new NSSharedEdit.SEARCH_AND_REPLACE_RESULT();
                                newRes.Module = -1;
                                newRes.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                                newRes.Ref = parentObj;
                                newRes.Location = desc;
                                newRes.SearchedStr = name;
                                arData.Add(newRes);
                                name = res;
                            }
                        }
                        if (iter.MoveToChild("COLOR", ""))
                        {
                            string colorval = iter.GetAttribute("pen", "");
                            string bgcolorval = iter.GetAttribute("bgcolor", "");
                            iter.MoveToParent();
                            // pen and bgcolor are read as six hex digits RRGGBB and made fully
                            // opaque; 'ff8000' gives red 255, green 128, blue 0. A shorter or
                            // non-hex string throws.
                            int t = int.Parse(colorval.Substring(0, 2), NumberStyles.HexNumber);
                            int f = int.Parse(colorval.Substring(2, 2), NumberStyles.HexNumber);
                            int v = int.Parse(colorval.Substring(4, 2), NumberStyles.HexNumber);
                            Color penColor = Color.FromArgb(255, (byte)t, (byte)f, (byte)v);
                            t = int.Parse(bgcolorval.Substring(0, 2), NumberStyles.HexNumber);
                            f = int.Parse(bgcolorval.Substring(2, 2), NumberStyles.HexNumber);
                            v = int.Parse(bgcolorval.Substring(4, 2), NumberStyles.HexNumber);
                            Color selbgColor = Color.FromArgb(255, (byte)t, (byte)f, (byte)v);

                            // Each item overwrites the tag name, so after loading it holds the
                            // name from the last item that had a COLOR child.
                            m_strTagName = name;
                            ColorItem item = new ColorItem(int.Parse(val), int.Parse(comp), penColor, selbgColor);
                            m_items.Add(item);
                        }
                    }

                } while (iter.MoveToNext());
                // Returns the navigator to the element that was current on entry, so the caller
                // can continue from there.
                iter.MoveToParent();
                parentObj.addControls(this);
                return arData;
            }
            return null;
        }
    }
}
