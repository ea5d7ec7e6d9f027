// Stand-in for the 2008 WPF ribbon library (assembly RibbonControlsLibrary, namespace
// Microsoft.Windows.Controls.Ribbon), which no registry serves. Only the members MobileDesigner
// uses, built on .NET 4.8's System.Windows.Controls.Ribbon: a RibbonCommand carries a control's
// label and images and runs its CanExecute/Executed handlers wherever the command is raised.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using W = System.Windows.Controls.Ribbon;

namespace Microsoft.Windows.Controls.Ribbon
{
    public class RibbonCommand : RoutedUICommand, INotifyPropertyChanged
    {
        private string labelTitle;
        private ImageSource smallImage, largeImage;

        public event PropertyChangedEventHandler PropertyChanged;
        public new event CanExecuteRoutedEventHandler CanExecute;
        public event ExecutedRoutedEventHandler Executed;

        public RibbonCommand()
        {
            // Raised from a ribbon control, a key binding or a menu item, the routed command
            // reaches the first element on its route, which hands it to this command's handlers.
            CommandManager.RegisterClassCommandBinding(typeof(UIElement), new CommandBinding(this, OnExecuted, OnCanExecute));
        }

        public string LabelTitle { get { return labelTitle; } set { labelTitle = value; Changed("LabelTitle"); } }
        public ImageSource SmallImageSource { get { return smallImage; } set { smallImage = value; Changed("SmallImageSource"); } }
        public ImageSource LargeImageSource { get { return largeImage; } set { largeImage = value; Changed("LargeImageSource"); } }

        private void Changed(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        private void OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (CanExecute != null) CanExecute(sender, e);
            else e.CanExecute = Executed != null;
        }

        private void OnExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (Executed != null) Executed(sender, e);
        }

        // Shows the command's label and images on a control; later changes follow.
        internal static void Show(FrameworkElement control, object command, DependencyProperty label, DependencyProperty small, DependencyProperty large)
        {
            RibbonCommand cmd = command as RibbonCommand;
            if (cmd == null) return;
            if (label != null) control.SetBinding(label, new Binding("LabelTitle") { Source = cmd });
            if (small != null) control.SetBinding(small, new Binding("SmallImageSource") { Source = cmd });
            if (large != null) control.SetBinding(large, new Binding("LargeImageSource") { Source = cmd });
        }
    }

    public class RibbonWindow : W.RibbonWindow
    {
        private const int GWL_STYLE = -16;
        private const int WS_SYSMENU = 0x80000;
        [DllImport("user32.dll")] private static extern int GetWindowLong(IntPtr hWnd, int index);
        [DllImport("user32.dll")] private static extern int SetWindowLong(IntPtr hWnd, int index, int value);

        // Gives the window its system menu (icon menu, Alt+Space) back.
        public void ShowSystemMenu()
        {
            IntPtr hWnd = new WindowInteropHelper(this).Handle;
            if (hWnd == IntPtr.Zero) return;
            SetWindowLong(hWnd, GWL_STYLE, GetWindowLong(hWnd, GWL_STYLE) | WS_SYSMENU);
        }
    }

    public class Ribbon : W.Ribbon { }

    public class RibbonTab : W.RibbonTab
    {
        public string Label { get { return Header as string; } set { Header = value; } }
    }

    public class RibbonGroup : W.RibbonGroup
    {
        private ICommand command;
        public ICommand Command
        {
            get { return command; }
            set { command = value; RibbonCommand.Show(this, value, HeaderProperty, SmallImageSourceProperty, LargeImageSourceProperty); }
        }
    }

    public class RibbonApplicationMenu : W.RibbonApplicationMenu
    {
        private ICommand command;
        public ICommand Command
        {
            get { return command; }
            set { command = value; RibbonCommand.Show(this, value, LabelProperty, SmallImageSourceProperty, LargeImageSourceProperty); }
        }
        public RibbonHighlightingList RecentItemList
        {
            get { return AuxiliaryPaneContent as RibbonHighlightingList; }
            set { AuxiliaryPaneContent = value; }
        }
    }

    public class RibbonApplicationMenuItem : W.RibbonApplicationMenuItem
    {
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CommandProperty) RibbonCommand.Show(this, e.NewValue, HeaderProperty, ImageSourceProperty, null);
        }
    }

    public class RibbonButton : W.RibbonButton
    {
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CommandProperty) RibbonCommand.Show(this, e.NewValue, LabelProperty, SmallImageSourceProperty, LargeImageSourceProperty);
        }
    }

    public class RibbonSplitButton : W.RibbonSplitButton
    {
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CommandProperty) RibbonCommand.Show(this, e.NewValue, LabelProperty, SmallImageSourceProperty, LargeImageSourceProperty);
        }
    }

    public class RibbonCheckBox : W.RibbonCheckBox
    {
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CommandProperty) RibbonCommand.Show(this, e.NewValue, LabelProperty, SmallImageSourceProperty, LargeImageSourceProperty);
        }
    }

    public class RibbonTextBox : W.RibbonTextBox
    {
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CommandProperty) RibbonCommand.Show(this, e.NewValue, LabelProperty, SmallImageSourceProperty, null);
        }
    }

    public class RibbonControlGroup : W.RibbonControlGroup
    {
        public ItemCollection Controls { get { return Items; } }
    }

    public class RibbonLabel : Label { }

    public enum RibbonQATPlacement { QAT, Both }

    public class RibbonQuickAccessToolBar : W.RibbonQuickAccessToolBar
    {
        public static readonly DependencyProperty PlacementProperty = DependencyProperty.RegisterAttached(
            "Placement", typeof(RibbonQATPlacement), typeof(RibbonQuickAccessToolBar), new PropertyMetadata(RibbonQATPlacement.QAT));
        public static RibbonQATPlacement GetPlacement(DependencyObject element) { return (RibbonQATPlacement)element.GetValue(PlacementProperty); }
        public static void SetPlacement(DependencyObject element, RibbonQATPlacement value) { element.SetValue(PlacementProperty, value); }
    }

    // The recent-file list of the application menu: each item lights up under the mouse.
    public class RibbonHighlightingList : ItemsControl { }

    public class RibbonHighlightingListItem : ListBoxItem { }
}
