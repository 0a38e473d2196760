using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Whether a device plug-in is active in the native host.
	/// </summary>
	public class PluginService
	{
		/// <summary>
		/// Asks about a hard-probe plug-in instead of a scanner plug-in.
		/// </summary>
		public bool HardProbe { get; set; }

		public bool Value
		{
			get { return NativePlugins.IsActive(HardProbe); }
		}
	}
}
