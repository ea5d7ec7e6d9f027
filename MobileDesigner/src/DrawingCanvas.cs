using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MobileDesigner
{
    /// <summary>
    /// Hosts DrawingVisual objects directly instead of through Children. It keeps its own list and
    /// exposes it through the visual-child overrides so WPF renders and hit-tests these visuals.
    /// </summary>
    public class DrawingCanvas : Canvas
    {
        private List<Visual> visuals = new List<Visual>();

        /// <summary>
        /// index runs from 0 to VisualChildrenCount - 1 and follows the order in which visuals were
        /// added.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return visuals[index];
        }

        protected override int VisualChildrenCount
        {
            get { return visuals.Count; }
        }

        public void AddVisual(Visual visual)
        {
            // The list and the visual/logical parent links are kept in step; DeleteVisual and
            // Clear undo both.
            visuals.Add(visual);
            AddVisualChild(visual);
            AddLogicalChild(visual);          
        }

        public void DeleteVisual(Visual visual)
        {
            visuals.Remove(visual);
            RemoveVisualChild(visual);
            RemoveLogicalChild(visual);
        }

        /// <summary>
        /// Detaches each visual from the tree first and then empties the list, so the count and the
        /// children stay consistent.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < visuals.Count; i++)
            {
                Visual v = visuals[i];             
                RemoveVisualChild(v);
                RemoveLogicalChild(v);
            }

            visuals.Clear();
        }
    }
}
