namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Managed side of a selection list of the native selection-list service, held through a GCHandle slot (Module1.SetSelectionList).
	/// </summary>
	internal class SelectionList
	{
	}
}
