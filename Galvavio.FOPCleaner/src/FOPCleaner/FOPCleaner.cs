namespace Galvavio.FOPCleaner
{
    using System.Windows.Forms;
    using Galvavio_FOPCleaner;

    /// <summary>
    /// Wraps a raw window handle so that it can be passed to ShowDialog as the owner window.
    /// </summary>
    class HWNDParent : IWin32Window
    {
        private System.IntPtr hWnd;

        public HWNDParent(System.IntPtr _hWnd)
        {
            hWnd = _hWnd;
        }

        public System.IntPtr Handle
        {
            get { return hWnd; }
        }
    }

    /// <summary>
    /// FOPCleaner main funcionality implem
    /// </summary>
    public class FOPCleaner : IFOPCleanerExtension
    {

        protected CleanupDialog form;

        /// <summary>
        /// Constructor
        /// </summary>
        public FOPCleaner()
        {
            form = new CleanupDialog();
            form.SizeGripStyle = SizeGripStyle.Hide;
            // Forces the form's handle to be created before the first clean call shows the dialog.
            form.CreateControl();
        }


        #region IFOPCleanerExtension Members

        public string clean(string input, ComplianceLevel complianceLevel, System.IntPtr hWnd)
        {
            form.setInput(input);
            form.setComplianceLevel(complianceLevel);

            //Show options form
            // This blocks until the dialog closes, and the form is read only after that.
            DialogResult result = form.ShowDialog(new HWNDParent(hWnd));

            //Return clean result if cancel wasn't hit
            if (result == DialogResult.OK)
            {
                if (form.Error)
                {
                    throw new System.Exception(form.Message);
                }
                return form.GetCleanFo;
            }
            // Cancel still returns the form's current output unless the form reports an error,
            // which is thrown in either case.
            if (form.Error)
            {
                throw new System.Exception(form.Message);
            }

            return form.GetCleanFo;
        }

        #endregion
    }
}
