/*
 * Has the same members as IGuiTreeHelper, but declares them separately rather than inheriting
 * them.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiTreeHelperMinimalParentFirst
    {
        IGuiTreeVisitor Visitor { get; set; }

        void Visit(Object data);
    }
}
