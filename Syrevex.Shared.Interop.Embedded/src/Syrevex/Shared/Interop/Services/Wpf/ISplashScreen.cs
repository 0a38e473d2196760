using System;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Simple interface for RERUN's splash screen mgt.
	/// </summary>
	public interface ISplashScreen
	{
		#region Public methods

		/// <summary>
		/// Close splash screen.
		/// </summary>
		void Close();

		#endregion

		#region Public properties

		/// <summary>
		/// Image resource used for splash screen image.
		/// </summary>
		Uri ImageResource { get; }
		#endregion
	}
}
