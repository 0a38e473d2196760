/*
 * A MenuToolPresenter subclass with only an empty constructor, so all of its behavior comes from
 * the base class.
 */
using Infragistics.Windows.Ribbon;
using System.Windows.Controls;
using System.Windows;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.IFGuiService;

namespace Syrevex.CustomGuiService
{
    public class StateMenuPresenter : MenuToolPresenter
    {
        public StateMenuPresenter()
        {
        }
    }
}
