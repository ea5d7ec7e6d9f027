/*
 * Loads controls attached to figures from XML through setCtlBaseFromXML; the base version reads
 * nothing and returns an empty list. VisibleControl reads a TAG child holding a tag name and a
 * numeric value and stores them as TagName and an ON/OFF condition. It then attaches itself to the
 * parent figure, optionally running search and replace on the tag name first.
 */
using System;
using System.Collections;
using System.Xml.XPath;

namespace MobileDesigner
{
    public class Controls
    {
        // Virtual function
        public virtual Object setCtlBaseFromXML(XPathNavigator iter,Figure parentObj,Object searchPara)
        {
            return new ArrayList();
        }
    }

    public class VisibleControl : Controls
    {
        protected string m_strTagName;
        /// <summary>
        /// Starts as ON with an empty tag name until loaded or set.
        /// </summary>
        protected DIGTAG m_condition;

        #region Constructors
        public VisibleControl()
        {
            m_strTagName = "";
            m_condition = DIGTAG.ON;
        }
        #endregion

        #region Property for Tag name and condition
        public string TagName
        {
            get { return m_strTagName; }
            set { m_strTagName = value; }
        }

        public DIGTAG Condition
        {
            get { return m_condition; }
            set { m_condition = value; }
        }
        #endregion

        #region Function for File Save/Load
        /// <summary>
        /// Returns the list of search matches, possibly empty, once a TAG with an integer value has
        /// been read and the control attached to parentObj. It returns null, without attaching,
        /// when either argument is null, there is no TAG child, or the value is not an integer.
        /// Only value 1 means ON; any other integer means OFF.
        /// </summary>
        public override Object setCtlBaseFromXML(XPathNavigator iter,Figure parentObj,Object searchPara)
        {
            if (iter == null || parentObj == null)
                return null;

            ArrayList arResult = new ArrayList();
            // Get Tag Element
            if (iter.MoveToChild("TAG", "") != false)
            {
                string str_name = iter.GetAttribute("name", "");
                string str_value = iter.GetAttribute("value", "");
                // Returns the navigator to the caller's element after the TAG read.
                iter.MoveToParent();

                // For Search and Replace Tag
                if (searchPara != null)
                {
                    NSSharedEdit.SEARCH_AND_REPLACE_INFO SRInfo = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)searchPara;
                    string replacedStr = NSSharedEdit.SharedEdit.SearchAndReplace(str_name, SRInfo);
                    if (replacedStr != null)
                    {
                        System.Type thisType = typeof(TABITEM);
                        System.Reflection.MemberInfo[] members = thisType.GetMember(TABITEM.Visible.ToString());
                        object[] atts = members[0].GetCustomAttributes(typeof(global::System.ComponentModel.DescriptionAttribute), false);
                        string descript = ((global::System.ComponentModel.DescriptionAttribute)atts[0]).Description;

                        NSSharedEdit.SEARCH_AND_REPLACE_RESULT sarResult;
                        sarResult.Module = -1;
                        sarResult.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                        sarResult.Ref = parentObj;
                        sarResult.Location = descript;
                        sarResult.SearchedStr = str_name;
                        arResult.Add((Object)sarResult);

                        // Change to Replaced Data
                        str_name = replacedStr;
                    }
                }

                if (str_name != null)
                {
                    int val = 0;
                    if (int.TryParse(str_value, out val) != false)
                    {
                        m_strTagName = str_name;
                        if (val == 1)
                            m_condition = DIGTAG.ON;
                        else
                            m_condition = DIGTAG.OFF;

                        // Attaching only after a successful parse keeps a control with a bad value
                        // off the figure.
                        parentObj.addControls(this);
                        return arResult;
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
