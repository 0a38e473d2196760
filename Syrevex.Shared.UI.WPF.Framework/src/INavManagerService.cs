/*
 * Contract for a navigation service that attaches to a UI element, exposes its root items and
 * reports button and hyperlink clicks.
 */
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework
{
    public interface INavManagerService
    {
        void InitializeService(UIElement managedElement);
        NavItems Root { get;}
        event NavEventHandler NavButtonClick;
        event NavEventHandler NavHyperlinkClick;
    }
}
