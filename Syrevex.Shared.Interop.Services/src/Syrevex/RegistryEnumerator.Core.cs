using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.DataStore
{
	/// <summary>
	/// The half of RegistryEnumerator that walks the native registry iterator.
	/// </summary>
	internal partial class RegistryEnumerator
	{
		public unsafe RegistryEnumerator(Syrevex.IGeoRegIter* iter)
		{
			_iter = iter;
		}

		/// <summary>
		/// The first call takes the entry the iterator starts on; later calls step on.
		/// </summary>
		public virtual unsafe bool MoveNext()
		{
			string key, value;
			if (_iter == null)
			{
				return false;
			}
			if (!_first)
			{
				NativeRegistry.Advance(_iter);
			}
			_first = false;
			bool found = NativeRegistry.Get(_iter, out key, out value);
			_current = found ? new RegistryEntry(key, value) : null;
			return found;
		}

		public virtual unsafe void Reset()
		{
			if (_iter != null)
			{
				NativeRegistry.Reset(_iter);
			}
			_first = true;
			_current = null;
		}

		void LockAndFreeIter()
		{
			lock (this)
			{
				FreeIter();
			}
		}

		unsafe void FreeIter()
		{
			NativeRegistry.Free(_iter);
			_iter = null;
		}
	}
}
