// Stand-in for the Infragistics WPF ribbon's menus (menu tools, application menu) and gallery used by 009.
// Plain WPF controls: a menu shows its face and drops its items down in a popup (templates in Themes/Generic.xaml).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace Infragistics.Windows.Ribbon
{
    /// <summary>A menu: its template's PART_Button (and PART_DropDown) open its items in PART_Popup. Opening is raised
    /// before the items show, Opened and Closed when the popup opens and closes. A click on a tool in the drop-down, a
    /// click outside the open menus, Escape or leaving the window closes them.</summary>
    public class MenuToolBase : ItemsControl
    {
        static readonly RoutedEvent OpenedEvent = EventManager.RegisterRoutedEvent("Opened", RoutingStrategy.Direct,
            typeof(RoutedEventHandler), typeof(MenuToolBase));
        static readonly RoutedEvent ClosedEvent = EventManager.RegisterRoutedEvent("Closed", RoutingStrategy.Direct,
            typeof(RoutedEventHandler), typeof(MenuToolBase));

        static readonly List<MenuToolBase> s_open = new List<MenuToolBase>();
        static Window s_window;

        Popup _popup;
        ButtonBase _button;
        ButtonBase _dropDown;
        /// <summary>What the open drop-down hangs from: this menu, or its copy on the quick access toolbar.</summary>
        UIElement _anchor;

        public MenuToolBase()
        {
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnClickInside));
        }

        public event EventHandler<Events.ToolOpeningEventArgs> Opening;

        public event RoutedEventHandler Opened
        {
            add { AddHandler(OpenedEvent, value); }
            remove { RemoveHandler(OpenedEvent, value); }
        }

        public event RoutedEventHandler Closed
        {
            add { AddHandler(ClosedEvent, value); }
            remove { RemoveHandler(ClosedEvent, value); }
        }

        internal bool IsDropDownOpen { get { return _popup != null && _popup.IsOpen; } }

        internal ButtonBase ButtonPart { get { return _button; } }

        internal ButtonBase DropDownPart { get { return _dropDown; } }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (_popup != null)
            {
                _popup.Opened -= OnPopupOpened;
                _popup.Closed -= OnPopupClosed;
            }
            if (_button != null)
                _button.Click -= OnButtonPartClick;
            if (_dropDown != null)
                _dropDown.Click -= OnDropDownPartClick;
            _popup = GetTemplateChild("PART_Popup") as Popup;
            _button = GetTemplateChild("PART_Button") as ButtonBase;
            _dropDown = GetTemplateChild("PART_DropDown") as ButtonBase;
            if (_popup != null)
            {
                _popup.Opened += OnPopupOpened;
                _popup.Closed += OnPopupClosed;
            }
            if (_button != null)
                _button.Click += OnButtonPartClick;
            if (_dropDown != null)
                _dropDown.Click += OnDropDownPartClick;
        }

        void OnButtonPartClick(object sender, RoutedEventArgs e)
        {
            OnButtonClick(e);
        }

        /// <summary>A click on the menu's face: opens or closes the drop-down.</summary>
        internal virtual void OnButtonClick(RoutedEventArgs e)
        {
            e.Handled = true;
            ToggleDropDown(this);
        }

        void OnDropDownPartClick(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
            ToggleDropDown(this);
        }

        /// <summary>A tool clicked in the drop-down (any click that is not on this menu's own parts and was not taken by a
        /// submenu opening) closes the open menus.</summary>
        void OnClickInside(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource != _button && e.OriginalSource != _dropDown && s_open.Count > 0)
                CloseAll();
        }

        /// <summary>Opens the drop-down under the anchor (to its right in a menu), or closes it when open. Open menus that
        /// the anchor is not in close first.</summary>
        internal void ToggleDropDown(UIElement anchor)
        {
            if (IsDropDownOpen)
            {
                CloseDropDown();
                return;
            }
            if (!IsInitialized)
            {
                // A menu that never stood on screen (on a tab not shown yet) takes its style and template now.
                BeginInit();
                EndInit();
            }
            ApplyTemplate();
            if (_popup == null)
                return;
            foreach (MenuToolBase open in s_open.ToArray())
                if (!open.Holds(anchor))
                    open.CloseDropDown();
            if (Opening != null)
                Opening(this, new Events.ToolOpeningEventArgs());
            _anchor = anchor;
            _popup.PlacementTarget = anchor == this ? null : anchor;
            _popup.Placement = Tree.Parent(anchor) is MenuToolBase ? PlacementMode.Right : PlacementMode.Bottom;
            Track(this);
            _popup.IsOpen = true;
        }

        /// <summary>Closes the drop-down and the menus opened from inside it.</summary>
        internal void CloseDropDown()
        {
            if (!IsDropDownOpen)
                return;
            foreach (MenuToolBase open in s_open.ToArray())
                if (open != this && Holds(open._anchor))
                    open.CloseDropDown();
            _popup.IsOpen = false;
        }

        /// <summary>Whether the element is this menu (its face or drop-down) or the copy it was opened from.</summary>
        bool Holds(DependencyObject d)
        {
            return d != null && (Tree.IsUnder(d, this) || (_anchor != null && _anchor != this && Tree.IsUnder(d, _anchor)));
        }

        void OnPopupOpened(object sender, EventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(OpenedEvent, this));
        }

        void OnPopupClosed(object sender, EventArgs e)
        {
            Untrack(this);
            _anchor = null;
            _popup.PlacementTarget = null;
            RaiseEvent(new RoutedEventArgs(ClosedEvent, this));
        }

        static void Track(MenuToolBase menu)
        {
            s_open.Add(menu);
            if (s_window != null)
                return;
            s_window = Window.GetWindow(menu._anchor) ?? (Application.Current == null ? null : Application.Current.MainWindow);
            if (s_window == null)
                return;
            s_window.PreviewMouseDown += OnWindowMouseDown;
            s_window.PreviewKeyDown += OnWindowKeyDown;
            s_window.Deactivated += OnWindowDeactivated;
        }

        static void Untrack(MenuToolBase menu)
        {
            s_open.Remove(menu);
            if (s_open.Count > 0 || s_window == null)
                return;
            s_window.PreviewMouseDown -= OnWindowMouseDown;
            s_window.PreviewKeyDown -= OnWindowKeyDown;
            s_window.Deactivated -= OnWindowDeactivated;
            s_window = null;
        }

        static void CloseAll()
        {
            foreach (MenuToolBase open in s_open.ToArray())
                open.CloseDropDown();
        }

        static void OnWindowMouseDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject source = e.OriginalSource as DependencyObject;
            foreach (MenuToolBase open in s_open)
                if (open.Holds(source))
                    return;
            CloseAll();
        }

        static void OnWindowKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                CloseAll();
                e.Handled = true;
            }
        }

        static void OnWindowDeactivated(object sender, EventArgs e)
        {
            CloseAll();
        }
    }

    /// <summary>A menu tool: its face shows its caption and image. As a split or segmented button (and as a plain menu
    /// with a command and no items) a click on the face raises Click and runs Command, a segmented state button also
    /// toggles IsChecked; otherwise the face opens the menu.</summary>
    public class MenuTool : MenuToolBase
    {
        public static readonly DependencyProperty CaptionProperty = ToolProps.Caption;
        public static readonly DependencyProperty LargeImageProperty = ToolProps.LargeImage;
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(MenuTool));

        MenuToolButtonType _buttonType;

        static MenuTool()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MenuTool), new FrameworkPropertyMetadata(typeof(MenuTool)));
        }

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }
        public ICommand Command { get; set; }

        public MenuToolButtonType ButtonType
        {
            get { return _buttonType; }
            set
            {
                _buttonType = value;
                ShowParts();
            }
        }

        public bool ShouldDisplayGalleryPreview { get; set; }

        public event RoutedEventHandler Click;

        internal bool IsSplit
        {
            get
            {
                return _buttonType == MenuToolButtonType.Split || _buttonType == MenuToolButtonType.Segmented
                    || _buttonType == MenuToolButtonType.SegmentedState;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ShowParts();
        }

        /// <summary>A split or segmented button shows its drop-down arrow apart from its face, a menu in its face.</summary>
        void ShowParts()
        {
            if (ButtonPart != null)
                ButtonPart.Content = ToolFace.Create(this, false, !IsSplit);
            if (DropDownPart != null)
                DropDownPart.Visibility = IsSplit ? Visibility.Visible : Visibility.Collapsed;
        }

        internal override void OnButtonClick(RoutedEventArgs e)
        {
            if (IsSplit || (Command != null && Items.Count == 0))
            {
                // The face's click goes on as this tool's own, which PerformButtonClick raises.
                e.Handled = true;
                PerformButtonClick();
            }
            else
                base.OnButtonClick(e);
        }

        /// <summary>The menu's face clicked from its copy on the quick access toolbar.</summary>
        internal void ClickFromQat(UIElement copy)
        {
            if (IsSplit || (Command != null && Items.Count == 0))
                PerformButtonClick();
            else
                ToggleDropDown(copy);
        }

        /// <summary>The tool's click reaches its handlers before a segmented state button toggles.</summary>
        void PerformButtonClick()
        {
            RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent, this));
            if (_buttonType == MenuToolButtonType.SegmentedState)
                IsChecked = !IsChecked;
            if (Click != null)
                Click(this, new RoutedEventArgs(ButtonBase.ClickEvent, this));
            ICommand command = Command;
            RoutedCommand routed = command as RoutedCommand;
            if (routed != null)
            {
                if (routed.CanExecute(null, this))
                    routed.Execute(null, this);
            }
            else if (command != null && command.CanExecute(null))
                command.Execute(null);
        }

        internal bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        protected virtual ToolMenuItem CreateMenuToolPresenter()
        {
            return new MenuToolPresenter();
        }

        protected class MenuToolProxy : Internal.RibbonToolProxy
        {
        }
    }

    public class ToolMenuItem : Control
    {
        public object Tool { get; internal set; }
    }

    public class MenuToolPresenter : ToolMenuItem
    {
    }

    /// <summary>The application menu: a button with its image that drops down its items, its recent items under their
    /// header and its footer toolbar.</summary>
    public class ApplicationMenu : MenuToolBase
    {
        static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(ApplicationMenu));
        static readonly DependencyProperty RecentItemsHeaderProperty = DependencyProperty.Register("RecentItemsHeader", typeof(object), typeof(ApplicationMenu));
        static readonly DependencyProperty FooterToolbarProperty = DependencyProperty.Register("FooterToolbar", typeof(ApplicationMenuFooterToolbar), typeof(ApplicationMenu));

        readonly ObservableCollection<object> _recentItems = new ObservableCollection<object>();

        static ApplicationMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ApplicationMenu), new FrameworkPropertyMetadata(typeof(ApplicationMenu)));
        }

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public object RecentItemsHeader
        {
            get { return GetValue(RecentItemsHeaderProperty); }
            set { SetValue(RecentItemsHeaderProperty, value); }
        }

        public ObservableCollection<object> RecentItems { get { return _recentItems; } }

        public ApplicationMenuFooterToolbar FooterToolbar
        {
            get { return (ApplicationMenuFooterToolbar)GetValue(FooterToolbarProperty); }
            set { SetValue(FooterToolbarProperty, value); }
        }
    }

    /// <summary>Its tools in a row.</summary>
    public class ApplicationMenuFooterToolbar : ItemsControl
    {
        static ApplicationMenuFooterToolbar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ApplicationMenuFooterToolbar), new FrameworkPropertyMetadata(typeof(ApplicationMenuFooterToolbar)));
        }
    }

    public class GalleryItemCollection : ObservableCollection<GalleryItem>
    {
    }

    public class GalleryItem : DependencyObject
    {
        static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(GalleryItem));
        static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(GalleryItem));

        public string Key { get; set; }
        public object Tag { get; set; }

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>A button showing the item's image over its text.</summary>
        internal Button CreateButton()
        {
            Image image = new Image { Width = 32, Height = 32, Stretch = Stretch.Uniform };
            image.SetBinding(System.Windows.Controls.Image.SourceProperty, new Binding { Source = this, Path = new PropertyPath(ImageProperty) });
            TextBlock text = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center };
            text.SetBinding(TextBlock.TextProperty, new Binding { Source = this, Path = new PropertyPath(TextProperty) });
            StackPanel face = new StackPanel();
            face.Children.Add(image);
            face.Children.Add(text);
            return new Button { Content = face };
        }
    }

    public class GalleryItemGroup
    {
        readonly ObservableCollection<string> _itemKeys = new ObservableCollection<string>();

        public string Title { get; set; }
        public ObservableCollection<string> ItemKeys { get { return _itemKeys; } }
    }

    /// <summary>Shows its items as buttons, under the title of each group that lists them (in the order of Items), in
    /// the preferred number of columns; a click on an item raises ItemClicked.</summary>
    public class GalleryTool : Decorator
    {
        readonly GalleryItemCollection _items = new GalleryItemCollection();
        readonly ObservableCollection<GalleryItemGroup> _groups = new ObservableCollection<GalleryItemGroup>();

        public GalleryTool()
        {
            _items.CollectionChanged += (s, e) => ShowItems();
            _groups.CollectionChanged += (s, e) => ShowItems();
        }

        public int MaxDropDownColumns { get; set; }
        public int MaxPreviewColumns { get; set; }
        public int MinDropDownColumns { get; set; }
        public int MinPreviewColumns { get; set; }
        public int PreferredDropDownColumns { get; set; }
        public ImageSource LargeImage { get; set; }
        public GalleryItemCollection Items { get { return _items; } }
        public ObservableCollection<GalleryItemGroup> Groups { get { return _groups; } }

        public event EventHandler<Events.GalleryItemEventArgs> ItemClicked;

        void ShowItems()
        {
            StackPanel sections = new StackPanel();
            List<GalleryItem> left = new List<GalleryItem>(_items);
            foreach (GalleryItemGroup group in _groups)
            {
                List<GalleryItem> members = left.FindAll(item => group.ItemKeys.Contains(item.Key));
                left.RemoveAll(members.Contains);
                sections.Children.Add(new TextBlock { Text = group.Title, FontWeight = FontWeights.Bold, Margin = new Thickness(2) });
                sections.Children.Add(ItemGrid(members));
            }
            if (left.Count > 0)
                sections.Children.Add(ItemGrid(left));
            Child = sections;
        }

        UniformGrid ItemGrid(List<GalleryItem> items)
        {
            UniformGrid grid = new UniformGrid();
            int columns = PreferredDropDownColumns > 0 ? PreferredDropDownColumns : MaxDropDownColumns;
            if (columns > 0)
                grid.Columns = columns;
            foreach (GalleryItem item in items)
            {
                GalleryItem clicked = item;
                Button button = item.CreateButton();
                button.Click += (s, e) =>
                {
                    if (ItemClicked != null)
                        ItemClicked(this, new Events.GalleryItemEventArgs(clicked));
                };
                grid.Children.Add(button);
            }
            return grid;
        }
    }
}
