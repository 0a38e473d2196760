using System;

using System.Windows;
using System.Windows.Controls;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Settings valid to all ADP (*.Controls.*) Gui elements (buttons, toggles, etc)
    /// </summary>
    public class GuiOptions : DependencyObject
    {
        /// <summary>
        /// Gaml-defined reference name of the element.  This name is used to connect a Gui element to it's logic.
        /// Example: RefName=NewHole;NewPin
        /// </summary>
        private static readonly DependencyProperty RefNameProperty = DependencyProperty.RegisterAttached("RefName",
            typeof(string),
            typeof(UIElement));

        // used by DependencyProperty.RegisterAttached {{{
        static public string GetRefName(DependencyObject sender)
        {
            // get value must not return null
            return (string)sender.GetValue(RefNameProperty);
        }
        /// <summary>
        /// Also used to tag elements so logic can find them by name.
        /// </summary>
        static public void SetRefName(DependencyObject sender, string Value)
        {
            sender.SetValue(RefNameProperty, Value);
        }
        // }}}
        // Panel properties {{{
        /// <summary>
        /// Title, which host strip the user will generate this content in
        /// </summary>
        private static readonly DependencyProperty ADPPanelHostProperty = DependencyProperty.RegisterAttached("ADPPanelHost",
            typeof(string),
            typeof(ContentControl),
            new PropertyMetadata(new PropertyChangedCallback(OnPanelPropertyChanged)));
        static public string GetADPPanelHost(DependencyObject sender)
        {
            return (string)sender.GetValue(ADPPanelHostProperty);
        }
        static public void SetADPPanelHost(DependencyObject sender, string Value)
        {
            sender.SetValue(ADPPanelHostProperty, Value);
        }
        // }}}
        /// <summary>
        /// A panel (such as an inlineWindow) has been identified to be the contents of a panel.
        /// Note, this will likely fire off while the panel is still being created.
        /// </summary>
        /// <param name="sender">The panel created (most likely a ContentControl or line like, such as an inlineWindow)</param>
        /// <param name="e"></param>
        private static void OnPanelPropertyChanged(DependencyObject sender,
            DependencyPropertyChangedEventArgs e)
        {
            ContentControl item = sender as ContentControl;
            {
                // Applying the property to anything other than a ContentControl throws.
                if (item == null)
                {
                    throw new Exception("Panel Property must be used on a ContentControl");
                }
            }
            var GuiTileHostSvc = Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Shared.Interop.Services.WpfGui.IGuiTileHostService>.Value;
            {
                // If the tile host service is absent, the value is stored but no panel is
                // registered.
                if (GuiTileHostSvc != null)
                {
                    string panelName = (string)e.NewValue;
                    GuiTileHostSvc.SetControlFor(panelName, item);
                }
            }
        }
    }
}
