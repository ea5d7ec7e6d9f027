/*
 * Reads a tag-range size control from XML: the control element's @base, then its TAG child's name,
 * min and max. The control attaches to the parent figure only after everything is read. During
 * search and replace, a matching tag name is replaced and reported as a result for the VSize or
 * HSize tab. The returned list signals success even when it is empty. VSizeControl then maps the
 * base value to a vertical alignment.
 */
using System.Collections;
using System.Xml.XPath;

namespace MobileDesigner
{
    /// <summary>
    /// Size control driven by a tag between a minimum and a maximum value (CTLVSIZE, CTLHSIZE:
    /// @base, TAG @name @min @max). BaseValue is the @base read last; the subclass turns it into
    /// its alignment.
    /// </summary>
    public class TagRangeControl : Controls
    {
        protected string m_strTagName;
        protected string m_strTagMinVal;
        protected string m_strTagMaxVal;
        protected int m_nBaseValue;

        public TagRangeControl()
        {
            m_strTagName = "";
            m_strTagMinVal = "";
            m_strTagMaxVal = "";
            m_nBaseValue = 0;
        }

        public string TagName
        {
            get { return m_strTagName; }
            set { m_strTagName = value; }
        }
        public string TagMinVal
        {
            get { return m_strTagMinVal; }
            set { m_strTagMinVal = value; }
        }
        public string TagMaxVal
        {
            get { return m_strTagMaxVal; }
            set { m_strTagMaxVal = value; }
        }
        public int BaseValue
        {
            get { return m_nBaseValue; }
            set { m_nBaseValue = value; }
        }

        public override object setCtlBaseFromXML(XPathNavigator iter, Figure parentObj, object searchPara)
        {
            // A null return means nothing was read and the control was not attached.
            if (iter == null || parentObj == null)
                return null;

            ArrayList arResult = new ArrayList();
            int nBase = 0;
            // A missing or non-numeric @base leaves nBase at 0.
            int.TryParse(iter.GetAttribute("base", ""), out nBase);
            // Without a TAG child, the control is not attached, and the navigator is left on the
            // control element.
            if (iter.MoveToChild("TAG", "") == false)
                return null;
            string str_name = iter.GetAttribute("name", "");
            string str_min = iter.GetAttribute("min", "");
            string str_max = iter.GetAttribute("max", "");
            // Returns to the control element, so the caller's navigator position is unchanged.
            iter.MoveToParent();

            // For Search and Replace Tag
            if (searchPara != null)
            {
                NSSharedEdit.SEARCH_AND_REPLACE_INFO SRInfo = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)searchPara;
                string replacedStr = NSSharedEdit.SharedEdit.SearchAndReplace(str_name, SRInfo);
                if (replacedStr != null)
                {
                    // The result location names the vertical or horizontal size tab depending on
                    // the subclass.
                    TABITEM tab = (this is VSizeControl) ? TABITEM.VSize : TABITEM.HSize;
                    System.Reflection.MemberInfo[] members = typeof(TABITEM).GetMember(tab.ToString());
                    object[] atts = members[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

                    NSSharedEdit.SEARCH_AND_REPLACE_RESULT sarResult;
                    sarResult.Module = -1;
                    sarResult.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                    sarResult.Ref = parentObj;
                    sarResult.Location = ((System.ComponentModel.DescriptionAttribute)atts[0]).Description;
                    sarResult.SearchedStr = str_name;
                    arResult.Add(sarResult);

                    str_name = replacedStr;
                }
            }

            m_strTagName = str_name;
            m_strTagMinVal = str_min;
            m_strTagMaxVal = str_max;
            m_nBaseValue = nBase;
            // Attached only after every field is set. arResult stays empty when there is no search
            // or no match.
            parentObj.addControls(this);
            return arResult;
        }
    }

    public class VSizeControl : TagRangeControl
    {
        protected VALIGNMENT m_VSizeBase;

        public VSizeControl()
        {
            m_VSizeBase = VALIGNMENT.BOTTOM;
        }

        public VALIGNMENT VSizeBase
        {
            get { return m_VSizeBase; }
            set { m_VSizeBase = value; }
        }

        public override object setCtlBaseFromXML(XPathNavigator iter, Figure parentObj, object searchPara)
        {
            // When the base read fails, the alignment keeps the constructor's BOTTOM default.
            object o = base.setCtlBaseFromXML(iter, parentObj, searchPara);
            if (o == null)
            {
                return null;
            }
            // Only the TOP and MIDDLE values select those alignments. Any other @base value falls
            // back to BOTTOM.
            switch (BaseValue)
            {
                case (int)VALIGNMENT.TOP:
                    m_VSizeBase = VALIGNMENT.TOP;
                    break;
                case (int)VALIGNMENT.MIDDLE:
                    m_VSizeBase = VALIGNMENT.MIDDLE;
                    break;
                default:
                    m_VSizeBase = VALIGNMENT.BOTTOM;
                    break;
            }
            return o;
        }
    }
}
