/*
 * Holds a settable IGuiTreeVisitor and a Visit method that takes untyped data.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTreeHelper
    {
        IGuiTreeVisitor Visitor { get; set; }

        void Visit(Object data);
    }
}
