using System;
using System.Collections; // GetEnumerator
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

using Syrevex.Shared.Interop.Converters;

namespace Syrevex
{
namespace Shared
{
namespace Interop
{
namespace Services
{
namespace DataStore
{
	/// <summary>
	/// RegistryEnumerator is the iterator for a Syrevex Registry key (GeoRegIter).
	/// Use this class to get to a sublevel registry key or
	/// regular registry entry.
	/// </summary>
	internal partial class RegistryEnumerator : IRegistryEnumerator, IDisposable
	{
		unsafe Syrevex.IGeoRegIter* _iter;
		IRegistryEntry _current;
		bool _first = true; // The iterator always starts at the root entry.

		~RegistryEnumerator()
		{
			Dispose(false);
		}

		public virtual Object Current
		{		
			get
			{
				return _current;
			}
		}

		public virtual IRegistryEntry CurrentEntry
		{		
			get
			{
				return _current;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// User disposal frees the iterator under a lock. The finalizer calls FreeIter
			// directly, because once the object is being finalized no other code can still reach
			// it.
			if (disposing)
			{
				// Called by user
				LockAndFreeIter ();
			}
			else
			{
				// Called by the finalizer
				FreeIter ();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

	}

}
}
}
}
}
