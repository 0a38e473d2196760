using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Embedded
{
	/// <summary>
	/// The half of GeoApp that starts and stops the native host application.
	/// </summary>
	public unsafe partial class GeoApp
	{
		/// <summary>
		/// Starts the native host from its clc binary with the registry values set before; every
		/// GeoApp made afterwards shares this host. The stand-in host takes no options.
		/// </summary>
		public void init(byte[] clcBinary, string options)
		{
			appMain_ = (IGeoAppMain*)NativeHostApp.Start(clcBinary, _regVals);
			s_appMain = appMain_;
		}

		/// <summary>
		/// Stops the host; a second call does nothing.
		/// </summary>
		public void shutdown()
		{
			if (null != s_appMain)
			{
				NativeHostApp.Stop(s_appMain);
			}
			s_appMain = null;
			appMain_ = null;
		}
	}
}
