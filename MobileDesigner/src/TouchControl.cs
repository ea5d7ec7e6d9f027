/*
 * A touch control that builds itself from an XML node: it reads a one-touch flag, optional pen and
 * background colors for the touch effect, and a touch type that chooses which touch item it holds
 * (a page transition, a status tag display or a digital tag write). When search parameters are
 * given, page and tag name strings pass through the shared search-and-replace, and each replaced
 * string becomes a result entry pointing at the parent figure. The control then adds itself to the
 * parent figure and returns those results. The effect colors keep their prior values unless the
 * node has a COLOR child.
 */
using System;
using System.Xml.XPath;
using System.Windows;
using System.Collections;
using System.Windows.Media;

using System.Security.Permissions;
using System.Reflection;

namespace MobileDesigner
{
    /// <summary>
    /// タッチコントロール
    /// </summary>
    class TouchControl : Controls
    {
        /// <summary>
        /// タッチアイテム
        /// </summary>
        TouchItem m_items;
        /// <summary>
        /// 一動作タッチコントロールであるかどうか
        /// </summary>
        private bool m_isOneTouchAction;
        /// <summary>
        /// タッチ効果の色を表示するかどうかのフラグ
        /// </summary>
        private bool m_useColorEffect;
        /// <summary>
        /// タッチ効果時の文字色
        /// </summary>
        private Color m_penColor;
        /// <summary>
        /// タッチ効果時の背景色
        /// </summary>
        private Color m_backColor;  
        
        /// <summary>
        /// Starts with no item, no one-touch mode and no color effect, with black text on a white
        /// background as the effect colors.
        /// </summary>
        public TouchControl()
            : base()
        {
            m_items = null;
            m_isOneTouchAction = false;
            m_useColorEffect = false;

            m_penColor = Colors.Black;
            m_backColor = Colors.White;
        }

        /// <summary>
        /// タッチ効果時の文字色
        /// </summary>
        public Color PenColorForEffect
        {
            get { return m_penColor; }
            set { m_penColor = value; }
        }
        public Color BackColorForEffect
        {
            get { return m_backColor; }
            set { m_backColor = value; }
        }

        public bool UseColorEffect
        {
            get { return m_useColorEffect; }
            set { m_useColorEffect = value; }
        }
        
        /// <summary>
        /// 一動作タッチ動作かどうかのフラグ
        /// </summary>
        public bool isOneTouchMode
        {
            get { return m_isOneTouchAction; }
            set { m_isOneTouchAction = value; }
        }

        /// <summary>
        /// タッチコントロールのタッチアイテム
        /// </summary>
        public TouchItem Items
        {
            get { return m_items; }
            // A null value is ignored, so once an item is set it cannot be cleared through this
            // property.
            set
            {
                if (value != null)
                {
                    this.m_items = value;
                }
            }
        }

        /// <summary>
        ///  XMLよりTouchControlの基本情報を取得
        /// </summary>
        /// <param name="iter">XML Node</param>
        /// <param name="parentObj">親要素</param>
        /// <param name="searchPara">置換情報</param>
        /// <returns>置換結果のリスト(引数が不正ならnull)</returns>
        public override object setCtlBaseFromXML(XPathNavigator iter, Figure parentObj, object searchPara)
        {
            // Invalid arguments return null rather than an empty list, and the control is not
            // added to any parent.
            if (iter == null || parentObj == null)
            {
                return null;
            }

            ArrayList ret = new ArrayList();

            //一動作タッチモード
            this.m_isOneTouchAction = false;
            // The flag is reset first, so a missing, non-numeric or other value such as "2" leaves
            // it false; only "1" turns it on.
            string sAction = iter.GetAttribute("action", "");
            int action;
            if (int.TryParse(sAction, out action) && action == 1)
            {
                this.m_isOneTouchAction = true;
            }


            //色情報
            if (iter.MoveToChild("COLOR", ""))
            {
                string pen = iter.GetAttribute("pen", "");
                string bg = iter.GetAttribute("bgcolor", "");
                // Moving back to the control node here is needed because the later "type"
                // attribute is read from the control node, not from COLOR.
                iter.MoveToParent();

                // Parse Color
                int r = int.Parse(pen.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                // Each color is read as six hex digits RRGGBB with alpha fixed at 255; for example
                // "FF8000" gives r=255, g=128, b=0, and a string shorter than six characters makes
                // Substring throw.
                int g = int.Parse(pen.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                int b = int.Parse(pen.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                Color penCol = Color.FromArgb(255, (byte)r, (byte)g, (byte)b);

                r = int.Parse(bg.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                g = int.Parse(bg.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                b = int.Parse(bg.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                Color bgCol = Color.FromArgb(255, (byte)r, (byte)g, (byte)b);

                this.m_penColor = penCol;
                this.m_backColor = bgCol;
                // The color effect is switched on only here; a node without COLOR leaves the flag
                // and both colors as they were before the call.
                this.m_useColorEffect = true;
            }


            //タッチ種別
            string type = iter.GetAttribute("type", "");
            // A missing or non-numeric type makes int.Parse throw, so the control is then neither
            // given an item nor added to the parent.
            int ttype = int.Parse(type);

            if (ttype == (int)TOUCHTYPE.PAGE)
            {
                //ページ遷移の場合

                //ページ情報取得
                iter.MoveToChild("PAGE", "");
                string oldValue = iter.GetAttribute("old", "");
                string newValue = iter.GetAttribute("new", "");

                // Returns to the control node so the navigator ends where the caller left it.
                iter.MoveToParent();

                if (searchPara != null)
                {
                    // A non-null return from SearchAndReplace is treated as the replaced text: the
                    // original string is recorded as SearchedStr, and the variable then takes the
                    // new text.
                    NSSharedEdit.SEARCH_AND_REPLACE_INFO info = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)(searchPara);
                    string ovalue = NSSharedEdit.SharedEdit.SearchAndReplace(oldValue, info);
                    if (ovalue != null)
                    {
                        // The result's Location is the Description attribute of TABITEM.Touch,
                        // read through reflection from the first matching member.
                        Type objectType = typeof(TABITEM);
                        MemberInfo[] membarInfo = objectType.GetMember(TABITEM.Touch.ToString());
                        object[] arrAttr = membarInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                        string comment = ((System.ComponentModel.DescriptionAttribute)arrAttr[0]).Description;

                        NSSharedEdit.SEARCH_AND_REPLACE_RESULT res;
                        // Module is set to -1, and FileName is only the file-name part of the
                        // node's base URI.
                        res.Module = -1;
                        res.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                        res.Ref = parentObj;
                        res.Location = comment;
                        res.SearchedStr = oldValue;
                        ret.Add(res);

                        // The replaced value is what the page item is built with below, so the
                        // item reflects the replacement.
                        oldValue = ovalue;
                    }


                    ovalue = null;
                    // The new-page value is searched separately from the old one, so one page node
                    // can add up to two result entries.
                    ovalue = NSSharedEdit.SharedEdit.SearchAndReplace(newValue, info);
                    if (ovalue != null)
                    {
                        Type objectType = typeof(TABITEM);
                        MemberInfo[] membarInfo = objectType.GetMember(TABITEM.Touch.ToString());
                        object[] arrAttr = membarInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                        string comment = ((System.ComponentModel.DescriptionAttribute)arrAttr[0]).Description;

                        NSSharedEdit.SEARCH_AND_REPLACE_RESULT res;
                        res.Module = -1;
                        res.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                        res.Ref = parentObj;
                        res.Location = comment;
                        res.SearchedStr = newValue;
                        ret.Add(res);

                        newValue = ovalue;
                    }                    
                }

                // Built from the old and new page values after any replacement.
                TouchItem tip = new TouchItemPage(oldValue, newValue);
                this.m_items = tip;
            }
            else if (ttype == (int)TOUCHTYPE.STATUS)
            {
                //ステータス表示の場合

                //タグ情報取得
                iter.MoveToChild("TAG", "");
                string tag = iter.GetAttribute("name", "");
                // Only the tag name goes through search-and-replace; the tag type and value are
                // used as read.
                string tag_type = iter.GetAttribute("type", "");
                string tag_value = iter.GetAttribute("value", "");                

                iter.MoveToParent();

                if (searchPara != null)
                {
                    NSSharedEdit.SEARCH_AND_REPLACE_INFO info = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)(searchPara);
                    string ovalue = NSSharedEdit.SharedEdit.SearchAndReplace(tag, info);
                    if (ovalue != null)
                    {
                        Type objectType = typeof(TABITEM);
                        MemberInfo[] membarInfo = objectType.GetMember(TABITEM.Touch.ToString());
                        object[] arrAttr = membarInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                        string comment = ((System.ComponentModel.DescriptionAttribute)arrAttr[0]).Description;

                        NSSharedEdit.SEARCH_AND_REPLACE_RESULT res;
                        res.Module = -1;
                        res.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                        res.Ref = parentObj;
                        res.Location = comment;
                        res.SearchedStr = tag;
                        ret.Add(res);

                        tag = ovalue;
                    }
                }

                // A tag type other than digital, analog or string leaves tit null, so m_items
                // keeps whatever item it held before.
                int ttag_type = int.Parse(tag_type);
                TouchItem tit = null;
                if (ttag_type == (int)TAGTYPE.DIG)
                {
                    tit = new TouchItemTag(TAGTYPE.DIG);
                }
                else if (ttag_type == (int)TAGTYPE.ANA)
                {
                    tit = new TouchItemTag(TAGTYPE.ANA);
                }
                else if (ttag_type == (int)TAGTYPE.STR)
                {
                    tit = new TouchItemTag(TAGTYPE.STR);
                }

                // Tag name and value are set only after the tag item has been created from its
                // type.
                if (tit != null)
                {
                    ((TouchItemTag)tit).setTagName(tag);
                    ((TouchItemTag)tit).setTagVal(tag_value);

                    this.m_items = tit;
                }
            }
            else if (ttype == (int)TOUCHTYPE.DIGTAG)
            {
                //Dig操作            
                //タグ情報取得
                iter.MoveToChild("TAG", "");
                // In this branch the "type" attribute is the operation's tag type, and "value" is
                // the write action.
                string tag = iter.GetAttribute("name", "");
                string value = iter.GetAttribute("value", "");
                string operate_type = iter.GetAttribute("type", "");

                iter.MoveToParent();

                if (searchPara != null)
                {
                    NSSharedEdit.SEARCH_AND_REPLACE_INFO info = (NSSharedEdit.SEARCH_AND_REPLACE_INFO)(searchPara);
                    string ovalue = NSSharedEdit.SharedEdit.SearchAndReplace(tag, info);
                    if (ovalue != null)
                    {
                        //一動作タッチ動作が置換された
                        Type objectType = typeof(TABITEM);
                        MemberInfo[] membarInfo = objectType.GetMember(TABITEM.Touch.ToString());
                        object[] arrAttr = membarInfo[0].GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                        string comment = ((System.ComponentModel.DescriptionAttribute)arrAttr[0]).Description;

                        NSSharedEdit.SEARCH_AND_REPLACE_RESULT res;
                        res.Module = -1;
                        res.FileName = System.IO.Path.GetFileName(iter.BaseURI);
                        res.Ref = parentObj;
                        res.Location = comment;
                        res.SearchedStr = tag;
                        ret.Add(res);

                        tag = ovalue;
                    }
                }

                // Only the digital tag type is handled; for any other type the value is not parsed
                // and no item is created.
                int ttag_type = int.Parse(operate_type);
                TouchItem tit = null;
                if (ttag_type == (int)TAGTYPE.DIG)
                {
                    //Dig操作
                    int ttag_value = int.Parse(value);
                    // The value chooses reset, set or toggle; any other number leaves tit null and
                    // the existing item unchanged.
                    if (ttag_value == (int)DIGTAG_W.RESET)
                    {
                        tit = new TouchItemDigTag(tag, DIGTAG_W.RESET);
                    }
                    else if (ttag_value == (int)DIGTAG_W.SET)
                    {
                        tit = new TouchItemDigTag(tag, DIGTAG_W.SET);
                    }
                    else if (ttag_value == (int)DIGTAG_W.TOGGLE)
                    {
                        tit = new TouchItemDigTag(tag, DIGTAG_W.TOGGLE);
                    }                    
                }

                if (tit != null)
                {                    
                    // Replaces the previous item only when a write action was recognized.
                    this.m_items = tit;                    
                }
            }


            // The control is added for every node that gets this far, even when the touch type
            // matched no branch and no item was set.
            parentObj.addControls(this);

            // The list is empty when no search parameters were given or nothing was replaced.
            return ret;
        }
    }
}
