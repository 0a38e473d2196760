using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.WpfGui;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.Wpf;

using DataStore = Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Apps.Generic.CommonResources
{
    // This class gets installed as the service that displays progress info in the status bar.
    //
    // It is just a simple class that delegates to a WPF TextBlock.
    // This class exists so that the Core can just use a single simple service to update the status bar.

    public class DefaultStatusTextRouter : StatusText
    {
        /// <summary>
        /// Owned by the caller; every call replaces the whole text rather than appending to it.
        /// </summary>
        private TextBlock statusText_;

        public DefaultStatusTextRouter(TextBlock textBlock)
        {
            this.statusText_ = textBlock;
        }

        #region StatusText Members

        /// <summary>
        /// The TextBlock is set directly, so this must run on the thread that owns the control.
        /// </summary>
        public void setText(string str) { statusText_.Text = str; }
        #endregion
    }
}
