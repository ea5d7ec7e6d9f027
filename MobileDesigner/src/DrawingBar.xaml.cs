/*
 * Shows the drawing tools in a list and passes the user's choice to RibbonBar as the current tool.
 * A single selection makes the tool one-shot (Hold false), and a double-click holds it (Hold
 * true). A static reference to the most recently constructed bar lets ChangeTool move the list
 * selection from elsewhere.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MobileDesigner
{
    public partial class DrawingBar : UserControl
    {
        private static DrawingBar instance = null;
        /// <summary>
        /// Maps a list position to a tool, so this order must match the order of items in toolList.
        /// </summary>
        private static FIGURE[] figure = {
                                     FIGURE.ARROW, FIGURE.FREELINE, FIGURE.LINE, FIGURE.OVAL, FIGURE.POLYLINE,
                                     FIGURE.RECT, FIGURE.RNDRECT, FIGURE.ARC, FIGURE.CHORD, FIGURE.FAN, FIGURE.TEXT,
                                     FIGURE.TAGVAL, FIGURE.IMAGE
                                 };

		public DrawingBar()
        {
            InitializeComponent();

            // ChangeTool goes through this reference and would throw if no DrawingBar had been
            // constructed.
            instance = this;
        }
        /// <summary>
        /// Only changes the selection when it differs from the current one. The change raises
        /// SelectionChanged, which makes the tool current and clears Hold; a tool that is not in
        /// the array is ignored.
        /// </summary>
        public static void ChangeTool(FIGURE f)
        {
            for (int i = 0; i < figure.Length; ++i)
            {
                if (figure[i] == f && instance.toolList.SelectedIndex != i)
                {
                    instance.toolList.SelectedIndex = i;
                    break;
                }
            }
        }
        private void toolList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            RibbonBar.SetCurrentTool(figure[toolList.SelectedIndex], this);
            RibbonBar.Hold = true;
            return;
        }

        private void ToolList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RibbonBar.SetCurrentTool(figure[toolList.SelectedIndex], this);
            RibbonBar.Hold = false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            RibbonBar.SetShotcut(this);
        }

    }
}
