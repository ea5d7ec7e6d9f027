using System.Windows.Media;

namespace MobileDesigner
{
    /// <summary>
    /// A figure that can be drawn on a page.
    /// </summary>
    public interface IDrawable
    {
    }

    /// <summary>
    /// A figure with a pen and a back colour (ribbon colour buttons).
    /// </summary>
    public interface IColorable
    {
        Color GetPenColor();
        Color GetBackColor();
        void SetPenColor(Color c);
        void SetBackColor(Color c);
    }

    /// <summary>
    /// A figure whose shape depends on the corner it was drawn to (arc, chord, fan).
    /// </summary>
    public interface IAsymmetry
    {
        SELECTTYPE GetEndEdge();
        void SetEndEdge(SELECTTYPE type);
        void SetClockWise(int clock);
    }
}
