using System;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// Marks the application busy from creation until Dispose; instances nest.
    /// </summary>
    public class BusyState : IDisposable
    {
        private bool disposed_;

        public BusyState()
        {
            NativeBusyState.Begin();
        }

        public static bool isBusy()
        {
            return NativeBusyState.IsBusy;
        }

        public void Dispose()
        {
            if (!disposed_)
            {
                disposed_ = true;
                NativeBusyState.End();
            }
        }
    }
}
