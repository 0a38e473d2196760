using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Syrevex;
using Syrevex.Shared;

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
	/// Managed wrapper for shared DataStore Items
	/// </summary>
	public partial class DataStoreItem : IDisposable
	{
		protected unsafe IGeoDataReceiver* rec_;
		unsafe GeoCString* ref_;

		public unsafe DataStoreItem (String @ref)
		{
			rec_ = null;
			StringToAnsi ansi = new StringToAnsi(@ref);
			GeoCString* buffer = (GeoCString*)NativeHeap.Allocate(16);
			GeoCString* created = null;
			// The flag is set only after Construct returns, so the finally block frees the 16-byte
			// buffer only when Construct threw. On success the buffer belongs to ref_.
			bool constructed = false;
			try
			{
				// If the allocation failed, ref_ stays null.
				if (buffer != null)
				{
					created = GeoCString.Construct(buffer, ansi.value ());
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					NativeHeap.Free(buffer, 16);
				}
			}
			ref_ = created;
		}
		~DataStoreItem ()
		{
Dispose(false)		;        }

		public unsafe String RefName
		{		
			get
			{
				return new String (ref_->c_str());
			}
		}

		protected unsafe GeoCString* iRef
		{		
			get
			{
				return ref_;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// Called by user
				FreeRef();
			}
			else
			{
				// Called by the finalizer
				FreeRef();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			// Dispose(true) has already run FreeRef, so the finalizer is not needed.
			GC.SuppressFinalize(this);
		}
	}

} // end of namespace DataStore
} // end of namespace Services
} // end of namespace Interop
} // end of namespace Shared
} // end of namespace Syrevex
