namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Provides clc binary data.
	/// </summary>
	public interface IClcProvider
	{
		#region Public methods

		/// <summary>
		/// Binary clc content.
		/// </summary>
		byte[] clcBinary();

		#endregion
	}
}
