/*
 * Wraps a native IGeoListTableCell pointer as a WPF-bindable list: items sit in an
 * ObservableCollection<string>, and SelectedItem is looked up from SelectedIndex. Native code
 * reports changes by calling FireChanged with a C string property name, which becomes a
 * PropertyChanged event for bound controls. The handler field uses synchronized add and remove
 * accessors. Dispose(true) goes through Destroy, while Dispose(false) calls ReleaseNative
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.ComponentModel;
using System.Collections;
using System.Collections.ObjectModel;

namespace Syrevex.Shared.Interop.Services.WpfGui
{
      internal partial class DropdownList : INotifyPropertyChanged ,IDisposable 

      {
            private PropertyChangedEventHandler propertyChanged_;

            /// <summary>
            /// Backing store for ItemsSource and SelectedItem; SelectedIndex is an index into this
            /// list.
            /// </summary>
            private ObservableCollection<string> _list;

            unsafe private global::IGeoListTableCell* tableCell_;

	  //
	  // event bridge for implementers
	  //

	  unsafe private CellChangedEventBridge* eventBridge_;

            private int idx_;

            public System.Collections.IEnumerable ItemsSource
            {
                  get
                  {
                        // Bound controls get the ObservableCollection itself, so its
                        // collection-change notifications reach them.
                        return _list; // returning the pointer directly may cause unpredictable behavior in a new object/pointer created by the marshaller.
                  }
            }

            public string SelectedItem
            {
                  get
                  {
                        // Any negative index yields null. With items a, b, c and SelectedIndex 2
                        // the result is c. An index at or past the count throws
                        // ArgumentOutOfRangeException.
                        return SelectedIndex > -1 ? _list[SelectedIndex] : null;
                  }

            }

            public override string ToString() // when we use this as converter parameter the parameter need to be convertible to string
            {
                  // With SelectedIndex 1 and item b this gives "1  b"; with no selection it gives
                  // "-1  ", since a null string concatenates as empty.
                  return SelectedIndex.ToString() + "  " + SelectedItem;
            }

            public virtual event PropertyChangedEventHandler PropertyChanged
            {
                  [MethodImpl(MethodImplOptions.Synchronized)]
                  add
                  {
                        propertyChanged_ = (PropertyChangedEventHandler)Delegate.Combine(propertyChanged_, value);
                  }
                  [MethodImpl(MethodImplOptions.Synchronized)]
                  remove
                  {
                        propertyChanged_ = (PropertyChangedEventHandler)Delegate.Remove(propertyChanged_, value);
                  }
            }

            protected virtual void raise_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                  PropertyChangedEventHandler handler = propertyChanged_;
                  if (handler != null)
                  {
                        handler(sender, e);
                  }
            }

            public unsafe void FireChanged(sbyte* eventName)
            {
                  // Reads bytes up to the first zero byte and decodes them with the platform
                  // default encoding; the text becomes PropertyName, so it must match a bound
                  // property name to refresh anything.
                  string name = new string(eventName);
                  raise_PropertyChanged(this, new PropertyChangedEventArgs(name));
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                  // Managed disposal runs Destroy, while the other branch calls ReleaseNative
                  // directly.
                  if (disposing)
                  {
                        Destroy();
                  }
                  else
                  {
                        ReleaseNative();
                  }
            }

            public void Dispose()
            {
                  Dispose(true);
                  // Dispose(true) has already released the native side, so any finalizer for this
                  // object is skipped.
                  GC.SuppressFinalize(this);
            }

      }//end internal class
}
