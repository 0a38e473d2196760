// Stand-in declarations for the native host types (not in this project) that WpfGui's managed classes hold pointers
// to: the table cells behind DropdownList and CheckBoxTableCell, their change-event bridge, and the receiver a
// WpfElementTag names. Opaque structs (sizes are placeholders); the native host creates and frees them.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoListTableCell { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGeoCheckBoxTableCell { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct CellChangedEventBridge { }
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal unsafe struct IGuiReceiver { }
