/*
 * Describes one table column as a control type name and a .NET Type. IGuiTable keeps a list of
 * these.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public class ColumnType
    {
        public string ControlType;
        public Type ObjectType;
    }
}
