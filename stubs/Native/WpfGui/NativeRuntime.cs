// Stand-in declarations for the native half of WpfGui (023's Module1), which is not in this project: the names
// Module1 uses unqualified for types that stand in other parts (the native host's GuiBaseEnum, WPF's MouseButton,
// 009's MouseUtilities), and the C++/CLI runtime's atexit list. Declarations only, no behaviour.
global using GuiBaseEnum = Syrevex.GuiBaseEnum;
global using MouseButton = System.Windows.Input.MouseButton;
global using MouseUtilities = Syrevex.CustomGuiService.MouseUtilities;
using System.Runtime.CompilerServices;

internal unsafe partial class Module1
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    internal static extern void _atexit_m(delegate*<void> p0);
}
