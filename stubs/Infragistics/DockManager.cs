// Stand-in for the Infragistics WPF dock manager (panes, split panes, tab groups, layout save/load) used by 009.
// Plain WPF controls that hold what is set on them; the saved layout lists the panes by name.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace Infragistics.Windows.DockManager
{
    public enum InitialPaneLocation { DockedLeft, DockedTop, DockedRight, DockedBottom, DockableFloating, FloatingOnly }

    public class XamDockManager : ContentControl
    {
        public static readonly DependencyProperty InitialLocationProperty = DependencyProperty.RegisterAttached(
            "InitialLocation", typeof(InitialPaneLocation), typeof(XamDockManager));
        public static readonly DependencyProperty FloatingSizeProperty = DependencyProperty.RegisterAttached(
            "FloatingSize", typeof(Size), typeof(XamDockManager));

        readonly ObservableCollection<SplitPane> _panes = new ObservableCollection<SplitPane>();

        public ObservableCollection<SplitPane> Panes { get { return _panes; } }

        public string Theme { get; set; }

        public event EventHandler<Events.PaneDragEndedEventArgs> PaneDragEnded;

        public static void SetInitialLocation(DependencyObject d, InitialPaneLocation value) { d.SetValue(InitialLocationProperty, value); }

        public static void SetFloatingSize(DependencyObject d, Size value) { d.SetValue(FloatingSizeProperty, value); }

        /// <summary>Writes each named content pane with its pinned state.</summary>
        public void SaveLayout(Stream stream)
        {
            XElement root = new XElement("xamDockManager");
            foreach (ContentPane cp in ContentPanes())
                root.Add(new XElement("contentPane", new XAttribute("name", cp.Name), new XAttribute("isPinned", cp.IsPinned)));
            root.Save(stream);
        }

        /// <summary>Gives the named content panes the pinned state saved for them.</summary>
        public void LoadLayout(Stream stream)
        {
            XElement root = XElement.Load(stream);
            foreach (ContentPane cp in ContentPanes())
                foreach (XElement e in root.Elements("contentPane"))
                    if ((string)e.Attribute("name") == cp.Name)
                        cp.IsPinned = (bool)e.Attribute("isPinned");
        }

        System.Collections.Generic.IEnumerable<ContentPane> ContentPanes()
        {
            DocumentContentHost host = Content as DocumentContentHost;
            System.Collections.Generic.IEnumerable<SplitPane> splits = host == null ? _panes : System.Linq.Enumerable.Concat(_panes, host.Panes);
            foreach (SplitPane sp in splits)
                foreach (TabGroupPane tgp in sp.Panes)
                    foreach (object o in tgp.Items)
                        if (o is ContentPane && !string.IsNullOrEmpty(((ContentPane)o).Name))
                            yield return (ContentPane)o;
        }
    }

    public class ContentPane : HeaderedContentControl
    {
        public bool AllowClose { get; set; }
        public bool IsPinned { get; set; }
        public object TabHeader { get; set; }
        public DataTemplate TabHeaderTemplate { get; set; }

        /// <summary>Runs the command on this pane; ActivatePane focuses it.</summary>
        public bool ExecuteCommand(RoutedCommand command)
        {
            if (command == ContentPaneCommands.ActivatePane)
            {
                TabGroupPane group = Parent as TabGroupPane;
                if (group != null)
                    group.SelectedItem = this;
                return Focus();
            }
            return false;
        }
    }

    public static class ContentPaneCommands
    {
        public static readonly RoutedCommand ActivatePane = new RoutedCommand("ActivatePane", typeof(ContentPaneCommands));
    }

    public class TabGroupPane : TabControl
    {
    }

    public class SplitPane : FrameworkElement
    {
        readonly ObservableCollection<TabGroupPane> _panes = new ObservableCollection<TabGroupPane>();

        public ObservableCollection<TabGroupPane> Panes { get { return _panes; } }

        public Orientation SplitterOrientation { get; set; }
    }

    public class DocumentContentHost : ContentControl
    {
        readonly ObservableCollection<SplitPane> _panes = new ObservableCollection<SplitPane>();

        public ObservableCollection<SplitPane> Panes { get { return _panes; } }
    }

    public static class Resources
    {
        static readonly Infragistics.Shared.ResourceCustomizer _customizer = new Infragistics.Shared.ResourceCustomizer();

        public static Infragistics.Shared.ResourceCustomizer Customizer { get { return _customizer; } }
    }
}

namespace Infragistics.Windows.DockManager.Events
{
    public class PaneDragEndedEventArgs : RoutedEventArgs
    {
        public ReadOnlyCollection<ContentPane> Panes { get; private set; }
    }
}
