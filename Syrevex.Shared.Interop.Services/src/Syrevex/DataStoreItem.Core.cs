using System;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.DataStore
{
	/// <summary>
	/// The half of DataStoreItem that asks the native data store about the item.
	/// </summary>
	public partial class DataStoreItem
	{
		/// <summary>
		/// True while the data store holds an item (or a directory) under this reference.
		/// </summary>
		public bool Valid
		{
			get { return NativeDataStore.Exists(RefName); }
		}

		public static bool valid(String @ref)
		{
			return NativeDataStore.Exists(@ref);
		}

		/// <summary>
		/// Ends the item's subscription and frees its reference; a second call does nothing.
		/// </summary>
		unsafe void FreeRef()
		{
			NativeDataStore.Unsubscribe(this);
			if (ref_ != null)
			{
				GeoCString.Destruct(ref_);
				NativeHeap.Free(ref_, 16);
			}
			ref_ = null;
		}
	}
}
