/*
 * Draws a small square selection handle centered on a point, filled black when the figure has
 * child controls and white when it has none.
 */
using System.Windows;
using System.Windows.Media;

namespace MobileDesigner
{
    public class MyGraphics
    {

        public static void drawRectTracker(DrawingContext dc, int x, int y, bool existCtrl)
        {
            // Starts from a zero-size rectangle at the point and grows it with inflateRect(3, 3)
            // into a box around the point, matching the handle areas ArcFigure.isHit tests.
            Rect rect = new Rect(x, y, x, y);
            rect.inflateRect(3, 3);
            System.Windows.Rect rc = new System.Windows.Rect();
            rc.X = rect.getLeft();
            rc.Y = rect.getTop();
            rc.Width = rect.getWidth();
            rc.Height = rect.getHeight();
            if (existCtrl == true)
            {
                dc.DrawRectangle(Brushes.Black, new System.Windows.Media.Pen(
                    Brushes.Black, 1), rc);
            }
            else
            {
                dc.DrawRectangle(Brushes.White, new System.Windows.Media.Pen(
                    Brushes.Black, 1), rc);
            }
        }
    }
    
}
