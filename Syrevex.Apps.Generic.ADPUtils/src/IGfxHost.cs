/*
 * Requires implementers to expose one read-only WPF ContentControl as their graphics host.
 */
using System.Windows.Controls;

namespace Syrevex.Apps.Generic.ADPUtils
{
  public interface IGfxHost
  {
    ContentControl GraphicsHost { get; }
  }
}
