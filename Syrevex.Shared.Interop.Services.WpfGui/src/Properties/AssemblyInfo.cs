using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.WpfGui;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

[assembly: ServiceClass(typeof(GuiTileHostService), typeof(IGuiTileHostService), true)]
[assembly: GAMLElementReader(typeof(GAMLTileReader), "Tiles")]
