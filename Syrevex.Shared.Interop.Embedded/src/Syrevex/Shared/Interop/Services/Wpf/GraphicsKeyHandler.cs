namespace Syrevex.Shared.Interop.Services.Wpf
{
	/// <summary>
	/// Managed side of the graphics view's key handling, held by the native GraphicsKeyHandler through a GCHandle slot (Module1.SetGraphicsKeyHandler).
	/// </summary>
	internal class GraphicsKeyHandler
	{
	}
}
