/*
 * Defines a WPF-bindable command contract adding a settable SensName, a read-only CommandName and
 * a settable image to IGuiCommand.
 */
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using System.Windows;
using System.Windows.Input;

namespace Syrevex.Apps.Generic.ADPUtils
{
  public interface IGeoCommand : IGuiCommand, ICommand
  {
    string SensName { get; set; }
    string CommandName { get; }
    System.Windows.Media.ImageSource ImageSource { get; set; }
  }
}
