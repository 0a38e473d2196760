/*
 * Code-behind for a dialog frame DockPanel whose named parts (title bar, work region, button
 * region and OK, Apply and Cancel buttons) come from its XAML and are exposed read-only so callers
 * can fill or wire them. It stores a Modal dependency property that defaults to false and passes
 * help requests to the current dialog's help.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syrevex.Shared.Interop.Services.Help;

namespace Syrevex.Shared.UI.WPF.GuiDlgWidgets
{
    public partial class GDDialogFrame : DockPanel
    {
        static GDDialogFrame()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GDDialogFrame), new FrameworkPropertyMetadata(typeof(GDDialogFrame)));
        }
        public GDDialogFrame()
        {
            this.InitializeComponent();
        }


        public ContentControl WorkRegion { get { return _workRegion; } }
        public Label TitleBar { get { return _titleBar; } }
        public Border TitleBarBox { get { return _titleBarBox; } }
        public ContentControl ButtonRegion { get { return _buttonRegion; } }
        public System.Windows.Controls.Primitives.ButtonBase OKButton { get { return _okButton; } }
        public System.Windows.Controls.Primitives.ButtonBase ApplyButton { get { return _applyButton; } }
        public System.Windows.Controls.Primitives.ButtonBase CancelButton { get { return _cancelButton; } }

        /// <summary>
        /// Handles an executed routed command by launching help through HelpCurrentDialog; the
        /// sender and arguments are ignored.
        /// </summary>
        void OnHelp( object sender, ExecutedRoutedEventArgs e )
        {
            HelpCurrentDialog.LaunchHelp();
        }

        public bool Modal
        {
            get { return (bool)GetValue(ModalProperty); }
            set { SetValue(ModalProperty, value); }
        }
        public static readonly DependencyProperty ModalProperty = DependencyProperty.Register("Modal", typeof(bool), typeof(GDDialogFrame), new UIPropertyMetadata(false));

    }
}
