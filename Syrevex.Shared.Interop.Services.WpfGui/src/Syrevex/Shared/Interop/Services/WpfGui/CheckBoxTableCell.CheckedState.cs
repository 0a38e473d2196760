using System.ComponentModel;

namespace Syrevex.Shared.Interop.Services.WpfGui
{
      /// <summary>
      /// The checked state and the native lifetime of a check-box table cell.
      /// </summary>
      internal partial class CheckBoxTableCell
      {
            private bool isChecked_;

            public bool IsChecked
            {
                  get
                  {
                        return isChecked_;
                  }
                  set
                  {
                        isChecked_ = value;
                        raise_PropertyChanged(this, new PropertyChangedEventArgs("IsChecked"));
                  }
            }

            /// <summary>
            /// Forgets the native cell; the native host owns and frees it.
            /// </summary>
            public unsafe void ReleaseNative()
            {
                  cell_ = null;
            }
      }
}
