using System.Linq;
using System.Windows.Input;

namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Things that conform to wpf/cursor source interfaces that
	/// provide cursors
	/// </summary>
	public interface ICursorProvider
	{
		#region Public methods

		/// <summary>
		/// A way to load a cursor from a string
		/// </summary>
		Cursor getCursor(string source);

		#endregion
	}
}
