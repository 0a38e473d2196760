/*
 * Wraps a native IGeoCheckBoxTableCell pointer so WPF can bind to it through
 * INotifyPropertyChanged and release it through IDisposable. Subscribers are combined into one
 * delegate field behind synchronized accessors, and raise_PropertyChanged calls a snapshot of that
 * delegate. Both Dispose branches, and Destroy, end in ReleaseNative.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Syrevex.Shared.Interop.Services.WpfGui
{
      internal partial class CheckBoxTableCell : INotifyPropertyChanged ,IDisposable 

      {
            private PropertyChangedEventHandler propertyChanged_;

      /// <summary>
      /// Raw pointer to the native cell; ReleaseNative is the shared release step for Destroy and
      /// both Dispose branches.
      /// </summary>
      unsafe private global::IGeoCheckBoxTableCell* cell_;

            private void Destroy()
            {
                  ReleaseNative();
            }

            public override string ToString()
            {
                  // Lower-cases the text of IsChecked, so a value printed as True becomes true.
                  return IsChecked.ToString().ToLower();
            }

            public virtual event PropertyChangedEventHandler PropertyChanged
            {
                  // Synchronized locks on this instance, so two concurrent subscribers cannot both
                  // read the old delegate and lose one handler on write-back.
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
                  // The local copy keeps a concurrent remove from nulling the field between the
                  // check and the call.
                  PropertyChangedEventHandler handler = propertyChanged_;
                  if (handler != null)
                  {
                        handler(sender, e);
                  }
            }

            [HandleProcessCorruptedStateExceptions]
            protected virtual void Dispose(bool disposing)
            {
                  if (disposing)
                  {
                        ReleaseNative();
                  }
                  else
                  {
                        ReleaseNative();
                  }
            }

            public void Dispose()
            {
                  Dispose(true);
                  // Dispose(true) has already run ReleaseNative, so any finalizer for this object
                  // is skipped.
                  GC.SuppressFinalize(this);
            }
      }
}
