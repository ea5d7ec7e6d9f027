using System;

namespace MobileDesigner
{
    /// <summary>
    /// Integer rectangle given by its left, top, right and bottom edges. It is not kept
    /// normalized: a line keeps its start in (left, top) and its end in (right, bottom), so width
    /// and height may be negative until normalizeRect is called.
    /// </summary>
    public class Rect : NSCommon.CloneObject
    {
        private int m_left;
        private int m_top;
        private int m_right;
        private int m_bottom;

        public Rect()
        {
            setRect(0, 0, 0, 0);
        }
        public Rect(int left, int top, int right, int bottom)
        {
            setRect(left, top, right, bottom);
        }
        public Rect(MyPoint start, MyPoint end)
        {
            setRect(start.m_x, start.m_y, end.m_x, end.m_y);
        }
        public Rect(Rect r)
        {
            setRect(r.m_left, r.m_top, r.m_right, r.m_bottom);
        }

        public int getLeft() { return m_left; }
        public int getTop() { return m_top; }
        public int getRight() { return m_right; }
        public int getBottom() { return m_bottom; }
        public void setLeft(int v) { m_left = v; }
        public void setTop(int v) { m_top = v; }
        public void setRight(int v) { m_right = v; }
        public void setBottom(int v) { m_bottom = v; }
        public int getWidth() { return m_right - m_left; }
        public int getHeight() { return m_bottom - m_top; }

        public void setRect(int left, int top, int right, int bottom)
        {
            m_left = left;
            m_top = top;
            m_right = right;
            m_bottom = bottom;
        }

        /// <summary>
        /// Swaps the edges so that left &lt;= right and top &lt;= bottom.
        /// </summary>
        public void normalizeRect()
        {
            setRect(Math.Min(m_left, m_right), Math.Min(m_top, m_bottom), Math.Max(m_left, m_right), Math.Max(m_top, m_bottom));
        }

        /// <summary>
        /// Becomes the normalized rectangle spanned by start and end, and tells where end lies
        /// from start.
        /// </summary>
        public QUADRANT normalizeRect(MyPoint start, MyPoint end)
        {
            setRect(start.m_x, start.m_y, end.m_x, end.m_y);
            normalizeRect();
            bool left = end.m_x < start.m_x;
            bool upper = end.m_y < start.m_y;
            if (left && upper) return QUADRANT.UPPER_LEFT;
            if (left) return QUADRANT.LEFT;
            if (upper) return QUADRANT.UPPER;
            return QUADRANT.LOWER_RIGHT;
        }

        /// <summary>
        /// Grows the rectangle by dx on the left and right and by dy on the top and bottom.
        /// </summary>
        public void inflateRect(int dx, int dy)
        {
            normalizeRect();
            setRect(m_left - dx, m_top - dy, m_right + dx, m_bottom + dy);
        }

        /// <summary>
        /// True when (x, y) lies inside the rectangle or on its edge, whichever way it is drawn.
        /// </summary>
        public bool isHitPoint(int x, int y)
        {
            return x >= Math.Min(m_left, m_right) && x <= Math.Max(m_left, m_right)
                && y >= Math.Min(m_top, m_bottom) && y <= Math.Max(m_top, m_bottom);
        }

        public bool isRectEmpty()
        {
            return getWidth() == 0 || getHeight() == 0;
        }

        public override object Clone()
        {
            return new Rect(this);
        }
        public override bool Equals(object obj)
        {
            Rect r = obj as Rect;
            return r != null && m_left == r.m_left && m_top == r.m_top && m_right == r.m_right && m_bottom == r.m_bottom;
        }
        public override int GetHashCode()
        {
            return m_left ^ (m_top << 8) ^ (m_right << 16) ^ (m_bottom << 24);
        }
    }

    public static class MyMath
    {
        /// <summary>
        /// Distance in which a point still hits a line, as for the handles (Rect.inflateRect(3, 3)).
        /// </summary>
        private const double HIT_RANGE = 3.0;

        /// <summary>
        /// Hit test on the line from (left, top) to (right, bottom) of r.
        /// </summary>
        public static bool isLineHit(Rect r, int x, int y)
        {
            return isLineHit(r.getLeft(), r.getTop(), r.getRight(), r.getBottom(), x, y);
        }

        /// <summary>
        /// True when (x, y) lies within HIT_RANGE of the segment (x1, y1)-(x2, y2).
        /// </summary>
        public static bool isLineHit(int x1, int y1, int x2, int y2, int x, int y)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            double len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : ((x - x1) * dx + (y - y1) * dy) / len2;
            t = Math.Max(0, Math.Min(1, t));
            double px = x1 + t * dx - x;
            double py = y1 + t * dy - y;
            return px * px + py * py <= HIT_RANGE * HIT_RANGE;
        }
    }
}
