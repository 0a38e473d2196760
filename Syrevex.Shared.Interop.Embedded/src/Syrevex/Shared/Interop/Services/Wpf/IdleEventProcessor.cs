namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Managed side of the idle-event processor that the native host keeps through a GCHandle slot (Module1.SetIdleEventProcessor).
	/// </summary>
	internal class IdleEventProcessor
	{
	}
}
