namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// State of busy cursor
	/// </summary>
	public enum BusyCursorState
	{
		/// <summary>
		/// Busy cursor on - controlled manually, independently of the number of layers
		/// </summary>
		BusyOn,
		/// <summary>
		/// Busy cursor off - controlled manually, independently of the number of layers
		/// </summary>
		BusyOff,
		/// <summary>
		/// Busy cursor not in use. When evaluator runs, it automatically turns on/off busy cursor
		/// </summary>
		BusyNotInUse
	};
}
