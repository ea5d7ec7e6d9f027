/*
 * Holds one snapshot of a page: its size, scale mode, background color and object list. The public
 * constructor sets all four together, and the four getters only read them back, since nothing
 * changes them afterwards.
 */
using System.Windows;
using System.Windows.Media;

namespace MobileDesigner
{
    /// <summary>
    /// ActionStep 的摘要描述。
    /// </summary>
    class ActionStep
    {
        Size pageSize;
        int scaleMode;
        Color pageColor;
        MyArrayList objList;

        /// <summary>
        /// Only the public constructor chains to this, so no instance can be made outside the class
        /// without all four values.
        /// </summary>
        private ActionStep()
        {
        }

        public ActionStep(Size size, int scale, Color color, MyArrayList lists)
            : this()
        {
            this.pageSize = size;
            this.scaleMode = scale;
            this.pageColor = color;
            this.objList = lists;
        }

        public Size GetSize()
        {
            return this.pageSize;
        }

        public int GetScaleMode()
        {
            return this.scaleMode;
        }

        public Color GetColor()
        {
            return this.pageColor;
        }

        public MyArrayList GetObjects()
        {
            return this.objList;
        }
    }
}
