/*
 * Status bar control that exposes its status text block, main progress bar and progress time text
 * block through read-only properties so other code can update them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.UI.WPF;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Interaction logic for StatusBarControl.xaml
    /// </summary>
    public partial class StatusBarControl : StatusBar
    {
        public StatusBarControl()
        {
            // Builds the control's content and assigns the named fields that the three properties
            // return.
            InitializeComponent();
        }

        public TextBlock StatusText
        {
            get { return _StatusText; }
        }

        public System.Windows.Controls.ProgressBar MainProgressBar
        {
            get { return _MainProgressBar; }
        }

        public TextBlock ProgressTime
        {
            get { return _ProgressTime; }
        }
    }
}
