/*
 * A ribbon button whose swatch shows SelectedColor through a binding. A click opens the colour
 * dialog with the current colour and stores the choice as opaque. The colour then goes to
 * MainWindow's pen or back colour change, depending on the mode.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

using Forms = System.Windows.Forms;

namespace MobileDesigner
{
    /// <summary>
    /// Ribbon button showing the pen or back colour. Its colour is the one new figures get; choosing
    /// another colour also applies it to the selected figures.
    /// </summary>
    public class RibbonColorButton : Button
    {
        /// <summary>
        /// Black by default. The constructor sets white for the back colour button.
        /// </summary>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(RibbonColorButton), new PropertyMetadata(Colors.Black));

        private COLOR_MODE mode;

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public RibbonColorButton(COLOR_MODE mode)
        {
            this.mode = mode;
            // Same defaults as RibbonBar.GetPenColor / GetBackColor use before the buttons exist.
            SelectedColor = (mode == COLOR_MODE.PEN) ? Colors.Black : Colors.White;

            Rectangle swatch = new Rectangle();
            swatch.Width = 24;
            swatch.Height = 14;
            swatch.Stroke = Brushes.Gray;
            // The binding's source is the button itself, so the swatch repaints whenever
            // SelectedColor is set, and the converter turns the Color into a brush.
            Binding binding = new Binding("SelectedColor");
            binding.Source = this;
            binding.Converter = new ColorToBrushConverter();
            swatch.SetBinding(Shape.FillProperty, binding);
            Content = swatch;
        }

        protected override void OnClick()
        {
            base.OnClick();
            Forms.ColorDialog dlg = new Forms.ColorDialog();
            dlg.Color = System.Drawing.Color.FromArgb(SelectedColor.A, SelectedColor.R, SelectedColor.G, SelectedColor.B);
            if (dlg.ShowDialog() == Forms.DialogResult.OK)
            {
                // Alpha is forced to 255 whatever the dialog returns.
                SelectedColor = Color.FromArgb(255, dlg.Color.R, dlg.Color.G, dlg.Color.B);
                if (mode == COLOR_MODE.PEN)
                    MainWindow.ChangePenColor(SelectedColor);
                else
                    MainWindow.ChangeBackColor(SelectedColor);
            }
            // The dialog is disposed and focus returns to the main window on both OK and cancel.
            dlg.Dispose();
            MainWindow.SetFocus();
        }
    }
}
