/*
 * Registers an attached dependency property that stores the owning ToggleButtonProxy on a
 * ToggleButtonTool. The proxy constructor sets it on its own tool, and ToggleMenu reads it to
 * reach the proxy from the tool it is showing. For a tool no proxy attached to, GetProxyParent
 * returns null.
 */
using Infragistics.Windows.Ribbon;
using System.Windows;

namespace Syrevex.CustomGuiService
{

   class ToggleButtonProxyParent
   {
      public static readonly DependencyProperty ProxyParentProperty =
         DependencyProperty.RegisterAttached(
           "ProxyParent",
           typeof(ToggleButtonProxy),
           typeof(ToggleButtonTool));

      public static void SetProxyParent(ToggleButtonTool item, ToggleButtonProxy proxy)
      {
         item.SetValue(ProxyParentProperty, proxy);
      }
      public static ToggleButtonProxy GetProxyParent(ToggleButtonTool item)
      {
         return (ToggleButtonProxy)item.GetValue(ProxyParentProperty);
      }
   }
}
