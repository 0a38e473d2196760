using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// Trial state of the product's licence. Without a licence and without a trial the product
    /// runs as a viewer.
    /// </summary>
    public class TrialLicenseInfo
    {
        public bool IsViewerMode
        {
            get { return !NativeLicenseManager.IsValid(NativeProductInfo.Name) && !NativeLicenseManager.TrialActive; }
        }

        /// <summary>
        /// Shows the native core's trial dialog while a trial runs.
        /// </summary>
        public void ShowDialogIfNeeded()
        {
            NativeLicenseManager.ShowTrialDialogIfNeeded();
        }
    }
}
