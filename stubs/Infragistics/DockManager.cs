// Stand-in for the Infragistics WPF dock manager (panes, split panes, tab groups, document host, layout save/load) used by 009.
// Plain WPF controls: docked split panes around the document host, split panes as grids with splitters, tab groups as tab
// controls; a pane dragged by its tab or header onto another tab group moves there. The saved layout lists the panes by name.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;

namespace Infragistics.Windows.DockManager
{
    public enum InitialPaneLocation { DockedLeft, DockedTop, DockedRight, DockedBottom, DockableFloating, FloatingOnly }

    /// <summary>Docks its split panes (Panes) at their initial location around its content, the document host, in
    /// order, each with a splitter that resizes it; a floating split pane shows in a window of its own.</summary>
    public class XamDockManager : ContentControl
    {
        public static readonly DependencyProperty InitialLocationProperty = DependencyProperty.RegisterAttached(
            "InitialLocation", typeof(InitialPaneLocation), typeof(XamDockManager));
        public static readonly DependencyProperty FloatingSizeProperty = DependencyProperty.RegisterAttached(
            "FloatingSize", typeof(Size), typeof(XamDockManager));

        readonly ObservableCollection<SplitPane> _panes = new ObservableCollection<SplitPane>();
        DockPanel _areas;
        UIElement _content;

        static XamDockManager()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(XamDockManager), new FrameworkPropertyMetadata(typeof(XamDockManager)));
        }

        public XamDockManager()
        {
            _panes.CollectionChanged += (s, e) => ArrangePanes();
            Loaded += (s, e) => FloatPanes();
        }

        public ObservableCollection<SplitPane> Panes { get { return _panes; } }

        public string Theme { get; set; }

        public event EventHandler<Events.PaneDragEndedEventArgs> PaneDragEnded;

        public static void SetInitialLocation(DependencyObject d, InitialPaneLocation value) { d.SetValue(InitialLocationProperty, value); }

        public static void SetFloatingSize(DependencyObject d, Size value) { d.SetValue(FloatingSizeProperty, value); }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _areas = GetTemplateChild("PART_Areas") as DockPanel;
            _content = GetTemplateChild("PART_Content") as UIElement;
            ArrangePanes();
        }

        /// <summary>The dock manager a pane, tab group or split pane is in.</summary>
        internal static XamDockManager Of(DependencyObject d)
        {
            for (; d != null; d = Tree.Parent(d))
            {
                XamDockManager manager = d as XamDockManager;
                if (manager != null)
                    return manager;
                FloatingWindow window = d as FloatingWindow;
                if (window != null)
                    return window.Manager;
            }
            return null;
        }

        internal void OnPaneDragEnded(ContentPane pane)
        {
            if (PaneDragEnded != null)
                PaneDragEnded(this, new Events.PaneDragEndedEventArgs(new ReadOnlyCollection<ContentPane>(new[] { pane })));
        }

        static bool Floats(SplitPane area)
        {
            InitialPaneLocation location = (InitialPaneLocation)area.GetValue(InitialLocationProperty);
            return location == InitialPaneLocation.DockableFloating || location == InitialPaneLocation.FloatingOnly;
        }

        /// <summary>Docks the split panes that do not float, in order, before the content.</summary>
        void ArrangePanes()
        {
            FloatPanes();
            if (_areas == null)
                return;
            for (int i = _areas.Children.Count - 1; i >= 0; i--)
                if (_areas.Children[i] != _content)
                    _areas.Children.RemoveAt(i);
            int at = 0;
            foreach (SplitPane area in _panes)
            {
                if (Floats(area))
                    continue;
                InitialPaneLocation location = (InitialPaneLocation)area.GetValue(InitialLocationProperty);
                Dock dock = location == InitialPaneLocation.DockedTop ? Dock.Top
                    : location == InitialPaneLocation.DockedRight ? Dock.Right
                    : location == InitialPaneLocation.DockedBottom ? Dock.Bottom : Dock.Left;
                DockPanel.SetDock(area, dock);
                _areas.Children.Insert(at++, area);
                _areas.Children.Insert(at++, Splitter(area, dock));
            }
        }

        /// <summary>Puts each floating split pane in its window, once the dock manager is loaded (the window's owner is
        /// shown).</summary>
        void FloatPanes()
        {
            if (!IsLoaded)
                return;
            foreach (SplitPane area in _panes)
                if (Floats(area) && !(area.Parent is FloatingWindow))
                    new FloatingWindow(this, area, (Size)area.GetValue(FloatingSizeProperty)).ShowIfShown();
        }

        /// <summary>A bar on the inner side of a docked split pane that resizes it; it shows while the split pane does.</summary>
        static Thumb Splitter(SplitPane area, Dock dock)
        {
            bool across = dock == Dock.Left || dock == Dock.Right;
            Thumb splitter = new Thumb { Cursor = across ? Cursors.SizeWE : Cursors.SizeNS };
            if (across)
                splitter.Width = 4;
            else
                splitter.Height = 4;
            DockPanel.SetDock(splitter, dock);
            splitter.SetBinding(VisibilityProperty, new Binding { Source = area, Path = new PropertyPath(VisibilityProperty) });
            splitter.DragDelta += (s, e) =>
            {
                if (across)
                {
                    double width = (double.IsNaN(area.Width) ? area.ActualWidth : area.Width)
                        + (dock == Dock.Left ? e.HorizontalChange : -e.HorizontalChange);
                    area.Width = Math.Max(20, width);
                }
                else
                {
                    double height = (double.IsNaN(area.Height) ? area.ActualHeight : area.Height)
                        + (dock == Dock.Top ? e.VerticalChange : -e.VerticalChange);
                    area.Height = Math.Max(20, height);
                }
            };
            return splitter;
        }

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

    /// <summary>The window of a floating split pane: it shows while the split pane does, and closing it closes the
    /// panes in it.</summary>
    sealed class FloatingWindow : Window
    {
        bool _ownerClosing;

        internal FloatingWindow(XamDockManager manager, SplitPane area, Size size)
        {
            Manager = manager;
            WindowStyle = WindowStyle.ToolWindow;
            ShowInTaskbar = false;
            Owner = GetWindow(manager);
            if (Owner != null)
                Owner.Closing += (s, e) => _ownerClosing = true;
            if (size.Width > 0 && size.Height > 0)
            {
                Width = size.Width;
                Height = size.Height;
            }
            else
                SizeToContent = SizeToContent.WidthAndHeight;
            Content = area;
        }

        internal XamDockManager Manager { get; private set; }

        internal void ShowIfShown()
        {
            if (((UIElement)Content).Visibility == Visibility.Visible)
                Show();
            else
                Hide();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            if (_ownerClosing)
                return;
            e.Cancel = true;
            foreach (TabGroupPane tgp in ((SplitPane)Content).Panes)
                foreach (UIElement pane in tgp.Items.OfType<ContentPane>().ToList())
                    pane.Visibility = Visibility.Collapsed;
        }
    }

    /// <summary>Shows its header (when docked, not in the document host) over its content; a drag of the header moves
    /// the pane.</summary>
    public class ContentPane : HeaderedContentControl
    {
        static readonly DependencyProperty TabHeaderProperty = DependencyProperty.Register("TabHeader", typeof(object), typeof(ContentPane));
        static readonly DependencyProperty TabHeaderTemplateProperty = DependencyProperty.Register("TabHeaderTemplate", typeof(DataTemplate), typeof(ContentPane));

        FrameworkElement _header;

        static ContentPane()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ContentPane), new FrameworkPropertyMetadata(typeof(ContentPane)));
        }

        public ContentPane()
        {
            Loaded += (s, e) => ShowHeader();
        }

        public bool AllowClose { get; set; }
        public bool IsPinned { get; set; }

        public object TabHeader
        {
            get { return GetValue(TabHeaderProperty); }
            set { SetValue(TabHeaderProperty, value); }
        }

        public DataTemplate TabHeaderTemplate
        {
            get { return (DataTemplate)GetValue(TabHeaderTemplateProperty); }
            set { SetValue(TabHeaderTemplateProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _header = GetTemplateChild("PART_Header") as FrameworkElement;
            if (_header != null)
                PaneDrag.From(_header, this);
            ShowHeader();
        }

        void ShowHeader()
        {
            if (_header != null)
                _header.Visibility = Tree.Ancestor<DocumentContentHost>(this) == null ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>Runs the command on this pane; ActivatePane selects its tab and focuses it.</summary>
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

        /// <summary>A shown or hidden pane shows or hides its tab group when it was the last one shown.</summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            TabGroupPane group = e.Property == VisibilityProperty ? Parent as TabGroupPane : null;
            if (group != null)
                group.ShowPanes();
        }
    }

    /// <summary>Dragging a pane by its tab or header: dropped on another tab group of the same dock manager, the pane
    /// moves there; when the drag ends the dock manager raises PaneDragEnded.</summary>
    static class PaneDrag
    {
        internal const string Format = "Infragistics.Windows.DockManager.ContentPane";

        internal static void From(UIElement handle, ContentPane pane)
        {
            Point? start = null;
            handle.PreviewMouseLeftButtonDown += (s, e) => start = e.GetPosition(handle);
            handle.PreviewMouseMove += (s, e) =>
            {
                if (start == null || e.LeftButton != MouseButtonState.Pressed)
                {
                    start = null;
                    return;
                }
                Vector moved = e.GetPosition(handle) - start.Value;
                if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
                    && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                    return;
                start = null;
                XamDockManager manager = XamDockManager.Of(pane);
                DragDrop.DoDragDrop(handle, new DataObject(Format, pane), DragDropEffects.Move);
                if (manager != null)
                    manager.OnPaneDragEnded(pane);
            };
        }
    }

    public static class ContentPaneCommands
    {
        public static readonly RoutedCommand ActivatePane = new RoutedCommand("ActivatePane", typeof(ContentPaneCommands));
    }

    /// <summary>A tab control of content panes: each tab shows its pane's TabHeader (else its Header) and hides with
    /// it; the group hides when none of its panes shows. A pane dragged onto it from another group moves into it.</summary>
    public class TabGroupPane : TabControl
    {
        public TabGroupPane()
        {
            AllowDrop = true;
            ShowPanes();
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            TabItem tab = element as TabItem;
            ContentPane pane = item as ContentPane;
            if (tab == null || pane == null)
                return;
            MultiBinding header = new MultiBinding { Converter = FirstSet.Instance };
            header.Bindings.Add(new Binding("TabHeader") { Source = pane });
            header.Bindings.Add(new Binding("Header") { Source = pane });
            tab.SetBinding(HeaderedContentControl.HeaderProperty, header);
            tab.SetBinding(HeaderedContentControl.HeaderTemplateProperty, new Binding("TabHeaderTemplate") { Source = pane });
            tab.SetBinding(VisibilityProperty, new Binding("Visibility") { Source = pane });
            PaneDrag.From(tab, pane);
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            ShowPanes();
        }

        /// <summary>Shows the group while one of its panes shows, with a shown pane selected.</summary>
        internal void ShowPanes()
        {
            List<UIElement> shown = Items.OfType<UIElement>().Where(u => u.Visibility == Visibility.Visible).ToList();
            Visibility = shown.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            if (shown.Count > 0 && !shown.Contains(SelectedItem as UIElement))
                SelectedItem = shown[0];
        }

        /// <summary>A shown or hidden group relays out its split pane.</summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            SplitPane split = e.Property == VisibilityProperty ? Tree.Ancestor<SplitPane>(this) : null;
            if (split != null)
                split.ShowPanes();
        }

        ContentPane Dragged(DragEventArgs e)
        {
            ContentPane pane = e.Data.GetData(PaneDrag.Format) as ContentPane;
            return pane != null && pane.Parent != this && XamDockManager.Of(pane) == XamDockManager.Of(this) ? pane : null;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effects = Dragged(e) != null ? DragDropEffects.Move : DragDropEffects.None;
            e.Handled = true;
        }

        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            ContentPane pane = Dragged(e);
            if (pane != null)
            {
                // The pane moves here from its tab group, selected.
                TabGroupPane from = pane.Parent as TabGroupPane;
                if (from != null)
                    from.Items.Remove(pane);
                Items.Add(pane);
                SelectedItem = pane;
            }
            e.Handled = true;
        }

        sealed class FirstSet : IMultiValueConverter
        {
            internal static readonly FirstSet Instance = new FirstSet();

            public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
            {
                return values.FirstOrDefault(v => v != null && v != DependencyProperty.UnsetValue);
            }

            public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }

    /// <summary>Its tab groups side by side (vertical splitters) or one over the other (horizontal splitters), with a
    /// splitter between each two shown; it hides when none of its groups shows.</summary>
    public class SplitPane : Decorator
    {
        readonly ObservableCollection<TabGroupPane> _panes = new ObservableCollection<TabGroupPane>();
        readonly Grid _grid = new Grid();
        Orientation _splitterOrientation = Orientation.Vertical;

        public SplitPane()
        {
            Child = _grid;
            _panes.CollectionChanged += (s, e) => PlacePanes();
        }

        public ObservableCollection<TabGroupPane> Panes { get { return _panes; } }

        public Orientation SplitterOrientation
        {
            get { return _splitterOrientation; }
            set
            {
                _splitterOrientation = value;
                PlacePanes();
            }
        }

        bool Across { get { return _splitterOrientation == Orientation.Vertical; } }

        /// <summary>Puts the groups in the grid's cells (even), with splitters between them (odd).</summary>
        void PlacePanes()
        {
            _grid.Children.Clear();
            _grid.RowDefinitions.Clear();
            _grid.ColumnDefinitions.Clear();
            for (int i = 0; i < _panes.Count; i++)
            {
                if (i > 0)
                {
                    GridSplitter splitter = new GridSplitter
                    {
                        ResizeBehavior = GridResizeBehavior.PreviousAndNext,
                        ResizeDirection = Across ? GridResizeDirection.Columns : GridResizeDirection.Rows,
                        HorizontalAlignment = HorizontalAlignment.Stretch,
                        VerticalAlignment = VerticalAlignment.Stretch
                    };
                    if (Across)
                        splitter.Width = 4;
                    else
                        splitter.Height = 4;
                    Place(splitter, 2 * i - 1, GridLength.Auto);
                }
                Place(_panes[i], 2 * i, new GridLength(1, GridUnitType.Star));
            }
            ShowPanes();
        }

        void Place(UIElement element, int cell, GridLength size)
        {
            if (Across)
            {
                _grid.ColumnDefinitions.Add(new ColumnDefinition { Width = size });
                Grid.SetColumn(element, cell);
            }
            else
            {
                _grid.RowDefinitions.Add(new RowDefinition { Height = size });
                Grid.SetRow(element, cell);
            }
            _grid.Children.Add(element);
        }

        /// <summary>Gives the hidden groups no room and shows a splitter only between two shown groups; shows the split
        /// pane while one of its groups shows.</summary>
        internal void ShowPanes()
        {
            if (_grid.Children.Count != Math.Max(0, 2 * _panes.Count - 1))
                return;
            bool before = false;
            for (int i = 0; i < _panes.Count; i++)
            {
                bool shown = _panes[i].Visibility == Visibility.Visible;
                if (i > 0)
                    _grid.Children[2 * i - 1].Visibility = shown && before ? Visibility.Visible : Visibility.Collapsed;
                GridLength size = shown ? new GridLength(1, GridUnitType.Star) : new GridLength(0);
                if (Across)
                    _grid.ColumnDefinitions[2 * i].Width = size;
                else
                    _grid.RowDefinitions[2 * i].Height = size;
                before |= shown;
            }
            Visibility = before ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>A floating split pane shows or hides its window with it.</summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            FloatingWindow window = e.Property == VisibilityProperty ? Parent as FloatingWindow : null;
            if (window != null)
                window.ShowIfShown();
        }
    }

    /// <summary>Shows its split panes side by side.</summary>
    public class DocumentContentHost : ContentControl
    {
        readonly ObservableCollection<SplitPane> _panes = new ObservableCollection<SplitPane>();
        Panel _host;

        static DocumentContentHost()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DocumentContentHost), new FrameworkPropertyMetadata(typeof(DocumentContentHost)));
        }

        public DocumentContentHost()
        {
            _panes.CollectionChanged += (s, e) => PlacePanes();
        }

        public ObservableCollection<SplitPane> Panes { get { return _panes; } }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_host != null)
                _host.Children.Clear();
            _host = GetTemplateChild("PART_Panes") as Panel;
            PlacePanes();
        }

        void PlacePanes()
        {
            if (_host == null)
                return;
            _host.Children.Clear();
            foreach (SplitPane pane in _panes)
                _host.Children.Add(pane);
        }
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
        internal PaneDragEndedEventArgs(ReadOnlyCollection<ContentPane> panes) { Panes = panes; }

        public ReadOnlyCollection<ContentPane> Panes { get; private set; }
    }
}
