/*
 * Reads a blink control's settings from an XML element: the TAG child gives a tag name and an
 * on/off value, and the SIZE child gives the interval. When search parameters are passed, the tag
 * name is run through the shared search-and-replace, and each hit is recorded as a result pointing
 * back at the parent figure. On success the control adds itself to the parent figure and returns
 * the result list, which may be empty. It returns null when an element is missing or the value is
 * not an integer.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml.XPath;
using System.Reflection;
using NSCommon;
using NSSharedEdit;
using System.Collections;
using System.IO;

namespace MobileDesigner
{
    class BlinkControl : VisibleControl
    {
        /// <summary>
        /// Holds the blink interval. It starts at 10, and 10 is also used when the XML interval is
        /// missing or not numeric.
        /// </summary>
        private int m_nInterval;
        public BlinkControl()
        {
            this.m_nInterval = 10;
        }

        public int Interval
        {
            get { return this.m_nInterval; }
            set { this.m_nInterval = value; }
        }

        /// <summary>
        /// The navigator always ends on the node it started on, because every successful
        /// MoveToChild is followed by MoveToParent. The returned list holds
        /// SEARCH_AND_REPLACE_RESULT entries, not controls.
        /// </summary>
        public override object setCtlBaseFromXML(XPathNavigator iter, Figure parentObj, object searchPara)
        {
            if (iter == null || parentObj == null)
                return null;

            System.Collections.ArrayList slist = new System.Collections.ArrayList(); 

            if (iter.MoveToChild("TAG", ""))
            {
                // GetAttribute returns an empty string for a missing attribute, so a missing value
                // later fails int.TryParse and the method returns null.
                string sName = iter.GetAttribute("name", "");
                string sValue = iter.GetAttribute("value", "");
                iter.MoveToParent();

                if (iter.MoveToChild("SIZE", ""))
                {
                    string strInterval = iter.GetAttribute("interval", "");
                    iter.MoveToParent();

                    if(searchPara != null)
                    {
                        SEARCH_AND_REPLACE_INFO s = (SEARCH_AND_REPLACE_INFO)searchPara;
                        string strResult = SharedEdit.SearchAndReplace(sName, s);
                        if(strResult != null)
                        {
                            // The result's Location is the Description attribute of TABITEM.Blink,
                            // so this needs that enum member and its DescriptionAttribute to
                            // exist.
                            Type types = typeof(TABITEM);
                            MemberInfo[] infos = types.GetMember(TABITEM.Blink.ToString());
                            object[] attribs = infos[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                            string strDesc = ((System.ComponentModel.DescriptionAttribute)attribs[0]).Description;

                            SEARCH_AND_REPLACE_RESULT s_r = new SEARCH_AND_REPLACE_RESULT();
                            s_r.Module = -1;
                            s_r.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                            s_r.Ref = parentObj;
                            s_r.Location = strDesc;                            
                            s_r.SearchedStr = sName;

                            slist.Add(s_r);

                            // The replaced name, not the original, is what gets stored as the
                            // control's tag name.
                            sName = strResult;
                        }
                    }
                    
                    int nInterval = 0;
                    // An interval of "25" gives 25, while "abc" or a missing attribute gives 10.
                    if (int.TryParse(strInterval, out nInterval) == false)
                        nInterval = 10;

                    int nValue = 0;
                    if (int.TryParse(sValue, out nValue))
                    {
                        m_strTagName = sName;
                        this.m_nInterval = nInterval;
                        // Only a value of 1 means ON; any other integer, such as 0 or 2, means
                        // OFF.
                        if (nValue == 1)
                            this.m_condition = DIGTAG.ON;
                        else
                            this.m_condition = DIGTAG.OFF;
                        
                        parentObj.addControls(this);

                        return slist;
                    }
                }
            }
         
            return null;
        }
    }
}
