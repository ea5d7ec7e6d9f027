/*
 * Holds two helpers. ColorItem pairs a tag threshold and a comparison operation with the pen and
 * background colors used when that condition applies. Utils searches a WPF visual tree for the
 * first element of a requested type.
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace MobileDesigner
{
    public class ColorItem
    {
        int m_nTagValue;
        NSCommon.OPERATIONS m_operation;
        Color m_penColor;
        Color m_backColor;

        /// <summary>
        /// By default the threshold is 0, the operation is MORE_LESS, and both colors are opaque
        /// black.
        /// </summary>
        public ColorItem()
        {
            this.m_nTagValue = 0;
            this.m_operation = NSCommon.OPERATIONS.MORE_LESS;
            this.m_penColor = Color.FromArgb(255, 0, 0, 0);
            this.m_backColor = Color.FromArgb(255, 0, 0, 0);
        }

        public ColorItem(int value, int oper, Color pen, Color back)
        {
            this.m_nTagValue = value;
            // Maps operation codes as 1 to MORE_LESS_OR_EQ, 2 to EQ, 3 to MORE_BIGGER_OR_EQ and 4 to
            // MORE_BIGGER. Any other code becomes MORE_LESS.
            if (1 == oper)
                this.m_operation = NSCommon.OPERATIONS.MORE_LESS_OR_EQ;
            else if (2 == oper)
                this.m_operation = NSCommon.OPERATIONS.EQ;
            else if (3 == oper)
                this.m_operation = NSCommon.OPERATIONS.MORE_BIGGER_OR_EQ;
            else if (4 == oper)
                this.m_operation = NSCommon.OPERATIONS.MORE_BIGGER;
            else
                this.m_operation = NSCommon.OPERATIONS.MORE_LESS;

            this.m_penColor = pen;
            this.m_backColor = back;
        }

        public int getTagValue()
        {
            return this.m_nTagValue;
        }

        public NSCommon.OPERATIONS getOperation()
        {
            return this.m_operation;
        }

        public Color getPenColor()
        {
            return this.m_penColor;
        }

        public Color getBackColor()
        {
            return this.m_backColor;
        }
    }

    class Utils
    {
        /// <summary>
        /// Runs a depth-first, pre-order search and returns the first match, or null if there is
        /// none. includeCurrentElement only affects the root, because every child is searched with
        /// true. For example, calling this for a ScrollViewer on a ScrollViewer with false returns
        /// the first ScrollViewer nested inside it, not the element itself.
        /// </summary>
        public static T FindTemplateControl<T>(DependencyObject element, bool includeCurrentElement) where T : DependencyObject
        {
            if (element is T)
            {
                if (includeCurrentElement == true)
                    return (T)element;
            }

            for (int x = 0; x < VisualTreeHelper.GetChildrenCount(element); x++)
            {
                T item = FindTemplateControl<T>(VisualTreeHelper.GetChild(element, x), true);
                if (item != null)
                    return item;
            }

            return null;
        }
    }
}
