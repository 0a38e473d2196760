using System.ComponentModel;

namespace Syrevex.Shared.Interop.Services.WpfGui
{
      /// <summary>
      /// The selection and the native lifetime of a dropdown table cell.
      /// </summary>
      internal partial class DropdownList
      {
            /// <summary>
            /// -1 means nothing is selected. Setting it notifies SelectedIndex and SelectedItem.
            /// </summary>
            public int SelectedIndex
            {
                  get
                  {
                        return idx_;
                  }
                  set
                  {
                        idx_ = value;
                        raise_PropertyChanged(this, new PropertyChangedEventArgs("SelectedIndex"));
                        raise_PropertyChanged(this, new PropertyChangedEventArgs("SelectedItem"));
                  }
            }

            /// <summary>
            /// Drops the items and the native links.
            /// </summary>
            public void Destroy()
            {
                  _list = null;
                  ReleaseNative();
            }

            /// <summary>
            /// Forgets the native cell and its event bridge; the native host owns and frees them.
            /// </summary>
            public unsafe void ReleaseNative()
            {
                  tableCell_ = null;
                  eventBridge_ = null;
            }
      }
}
