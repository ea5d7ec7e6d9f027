/*
 * Extends a tag-range control with a horizontal base alignment, which loading derives from the
 * BaseValue that the base class reads from XML.
 */
using System.Windows;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Windows.Controls.Primitives;

namespace MobileDesigner
{
    public class HSizeControl : TagRangeControl
    {
        protected ALIGNMENT m_HSizeBase;

        public HSizeControl()
        {
            m_HSizeBase = ALIGNMENT.LEFT;
        }

        public ALIGNMENT HSizeBase
        {
            get { return m_HSizeBase; }
            set { m_HSizeBase = value; }
        }

        public override object setCtlBaseFromXML(XPathNavigator iter, Figure parentObj, object searchPara)
        {
            // A null base result means nothing was loaded, and the alignment then keeps its
            // previous value. A non-null result that is not an ArrayList comes back as null from
            // the as cast.
            object o = base.setCtlBaseFromXML(iter, parentObj, searchPara);
            if (o == null)
            {
                return null;
            }
            ArrayList ar = o as ArrayList;
            int type = BaseValue;
            switch (type)
            {
                case (int)ALIGNMENT.CENTER:
                    m_HSizeBase = ALIGNMENT.CENTER;
                    break;
                case (int)ALIGNMENT.RIGHT:
                    m_HSizeBase = ALIGNMENT.RIGHT;
                    break;
                // Any BaseValue other than the CENTER and RIGHT codes, including LEFT itself, maps
                // to LEFT.
                default:
                    m_HSizeBase = ALIGNMENT.LEFT;
                    break;
            }
            return ar;
        }
    }
}
