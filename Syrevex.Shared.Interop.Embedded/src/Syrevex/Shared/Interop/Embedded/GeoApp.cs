/*
 * Wraps a native app-main pointer in a disposable object: each instance copies the pointer held in
 * the static field when it is built, keeps any registry values handed to it, and calls shutdown
 * when disposed if its pointer is non-null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#pragma warning disable 1591

namespace Syrevex.Shared.Interop.Embedded
{
	public unsafe partial class GeoApp : IDisposable
	{
		#region Members
		IGeoAppMain* appMain_;
		static unsafe IGeoAppMain* s_appMain;
		IDictionary<string, string> _regVals;
		#endregion Members

		/// <summary>
		/// Creates The app
		/// </summary>
		public GeoApp()
		{
			// Instances built after the static changes get the new pointer; earlier ones keep
			// theirs.
			appMain_ = s_appMain;
			_regVals = null;
		}

		#region Public Methods

		void ReleaseAppMain()
		{
			if (null != this.appMain_)
			{
				this.shutdown();
			}
		}

		public void setGraphicsCanvas(System.Windows.Forms.Control canvas)
		{
		}

		/// <summary>
		/// Sets the registry values.
		/// </summary>
		public void SetRegValues(IDictionary<string, string> values)
		{
			_regVals = values;
		}
		#endregion Public Methods				

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				if (null != this.appMain_)
				{
					this.shutdown();
				}
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			// Dispose(false) does nothing.
			GC.SuppressFinalize(this);
		}
		#endregion IDisposable Members
	}
}
