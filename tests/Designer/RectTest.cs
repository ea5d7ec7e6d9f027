/*
 * Checks the designer's page geometry. normalizeRect orders two drag points into
 * left/top/right/bottom and reports where the end point lies, and the hit tests accept points up
 * to three units off.
 */
using MobileDesigner;
using Xunit;

namespace Tests.Designer
{
    // Page geometry the designer's hit tests and arc drawing rest on (no WPF type involved).
    public class RectTest
    {
        [Fact]
        public void NormalizeGivesQuadrantOfEndPoint()
        {
            Rect r = new Rect();
            Assert.Equal(QUADRANT.UPPER_LEFT, r.normalizeRect(new MyPoint(50, 50), new MyPoint(10, 20)));
            Assert.Equal(10, r.getLeft()); Assert.Equal(20, r.getTop()); Assert.Equal(50, r.getRight()); Assert.Equal(50, r.getBottom());
            Assert.Equal(QUADRANT.LEFT, r.normalizeRect(new MyPoint(50, 50), new MyPoint(10, 90)));
            Assert.Equal(QUADRANT.UPPER, r.normalizeRect(new MyPoint(50, 50), new MyPoint(90, 10)));
            Assert.Equal(QUADRANT.LOWER_RIGHT, r.normalizeRect(new MyPoint(50, 50), new MyPoint(90, 90)));
        }

        [Fact]
        public void HandleAndLineHitWithinThreeUnits()
        {
            Rect handle = new Rect(100, 100, 100, 100);
            // Rect(100,100,100,100) is a single point; inflated by 3 it spans 97..103, so (103,97)
            // hits and (104,100) misses.
            handle.inflateRect(3, 3);
            Assert.True(handle.isHitPoint(103, 97));
            Assert.False(handle.isHitPoint(104, 100));
            Assert.True(MyMath.isLineHit(new Rect(0, 0, 100, 100), 52, 50));
            Assert.False(MyMath.isLineHit(new Rect(0, 0, 100, 100), 60, 50));
            // (105,0) lies on the line but 5 units past its end, so it misses.
            Assert.False(MyMath.isLineHit(0, 0, 100, 0, 105, 0));
        }
    }
}
