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
    // This class gets installed as the service that advances the progress bar
    // to report progress of long-running Core operations.
    //
    // It is just a simple class that delegates each method to a WPF ProgressBar and TextBlock.
    // This class exists so that the Core can just use a single simple service to update the progress display.
    public class DefaultProgressBarRouter : Syrevex.Shared.Interop.Services.ProgressBar
    {
        /// <summary>
        /// Both controls are owned by the caller; this class only writes to them and never creates
        /// or removes them.
        /// </summary>
        private System.Windows.Controls.ProgressBar progBar_;
        private System.Windows.Controls.TextBlock progText_;

        /// <summary>
        /// Neither argument is checked, so a null control fails only on the first call that uses
        /// it.
        /// </summary>
        public DefaultProgressBarRouter( System.Windows.Controls.ProgressBar progBar, System.Windows.Controls.TextBlock textBlock )
        {
            this.progBar_ = progBar;
            this.progText_ = textBlock;
        }

        #region ProgressBar Members

        /// <summary>
        /// The percent is written as is, so the bar's own Minimum and Maximum decide how it shows;
        /// no clamping to 0..100 happens here.
        /// </summary>
        public void setProgress(int percent) { this.progBar_.Value = percent; }
        public void clearProgress() { this.progBar_.Value = 0.0; }
        public void setProgressText(string str) { this.progText_.Text = str; }

        #endregion
    }
}
