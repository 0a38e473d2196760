namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Managed side of the data-event service that the native host keeps through a GCHandle slot (Module1.SetDataEventServiceHandle).
	/// </summary>
	internal class ManagedDataEventService
	{
	}
}
