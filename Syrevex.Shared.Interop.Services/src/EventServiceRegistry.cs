using System;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
    public partial class EventServiceRegistry
    {
        /// <summary>
        /// The handler the native core calls to let the UI process its events while it works.
        /// </summary>
        public EventHandler eventHandler
        {
            set { NativeEventService.SetHandler(value == null ? null : new Action(value.processEvents)); }
        }
    }
}
