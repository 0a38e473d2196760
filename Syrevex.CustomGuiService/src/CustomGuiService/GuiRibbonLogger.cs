using System.Diagnostics;
using System.Windows;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
   /// <summary>
   /// Records the events and property changes that the control proxies report, by the control's
   /// name, on the trace output.
   /// </summary>
   class GuiRibbonLogger : IGuiRibbonLogger
   {
      public void LogEvent(IGuiControl control, RoutedEventArgs e)
      {
         Trace.TraceInformation("{0}: {1}", control.Name, e.RoutedEvent.Name);
      }

      public void LogPropertyChange(IGuiControl control, string propName)
      {
         Trace.TraceInformation("{0}: {1} changed", control.Name, propName);
      }
   }
}
