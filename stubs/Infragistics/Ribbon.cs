// Stand-in for the Infragistics WPF ribbon (window, ribbon, tabs, contextual tabs, groups, tools, screen tips) used by 009.
// Plain WPF controls: the templates in Themes/Generic.xaml show what is set on them, with no ribbon look of their own.
// Menus and the gallery are in Menus.cs, the quick access toolbar in Qat.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using Infragistics.Collections;
using Infragistics.Shared;

namespace Infragistics.Windows.Ribbon
{
    /// <summary>The properties every tool shares: one Caption, LargeImage, Id and KeyTip for all tool types.</summary>
    internal static class ToolProps
    {
        public static readonly DependencyProperty Caption = DependencyProperty.Register("Caption", typeof(string), typeof(ButtonTool));
        public static readonly DependencyProperty LargeImage = DependencyProperty.Register("LargeImage", typeof(ImageSource), typeof(ButtonTool));
        public static readonly DependencyProperty Id = DependencyProperty.Register("Id", typeof(string), typeof(ButtonTool));
        public static readonly DependencyProperty KeyTip = DependencyProperty.Register("KeyTip", typeof(string), typeof(ButtonTool));

        /// <summary>The tool a quick access toolbar copy is clicking through, which stands on the toolbar meanwhile.</summary>
        static object s_clickedOnQat;

        public static string GetId(object tool)
        {
            DependencyObject d = tool as DependencyObject;
            return d == null ? null : (string)d.GetValue(Id);
        }

        /// <summary>Clicks the tool for its copy on the quick access toolbar: the tool raises its own events.</summary>
        public static void ClickFromQat(IQatTool tool)
        {
            s_clickedOnQat = tool;
            try { tool.PerformClick(); }
            finally { s_clickedOnQat = null; }
        }

        /// <summary>Where the tool stands, from its parents: in the application menu (anywhere in it), in a menu, in
        /// the ribbon; Unknown when it stands nowhere on screen (a tool kept out of the ribbon).</summary>
        public static ToolLocation LocationOf(DependencyObject tool)
        {
            if (s_clickedOnQat == tool)
                return ToolLocation.QuickAccessToolbar;
            bool inMenu = false;
            for (DependencyObject d = Tree.Parent(tool); d != null; d = Tree.Parent(d))
            {
                if (d is ApplicationMenu)
                    return ToolLocation.ApplicationMenu;
                if (d is MenuToolBase)
                    inMenu = true;
                else if (d is RibbonGroup || d is XamRibbon)
                    return inMenu ? ToolLocation.Menu : ToolLocation.Ribbon;
            }
            return inMenu ? ToolLocation.Menu : ToolLocation.Unknown;
        }
    }

    /// <summary>A tool that its quick access toolbar copy can click.</summary>
    internal interface IQatTool
    {
        void PerformClick();
    }

    /// <summary>What a tool shows of itself: its LargeImage and Caption, laid out for its RibbonGroup.MaximumSize
    /// (a large image over the caption, a small one beside it, or the image alone); on the quick access toolbar the
    /// small image, or the caption when there is none. A menu that drops down from its face adds an arrow while it has
    /// items.</summary>
    internal static class ToolFace
    {
        public static FrameworkElement Create(DependencyObject tool, bool onQat, bool arrow = false)
        {
            StackPanel face = new StackPanel();
            Image image = new Image { Stretch = Stretch.Uniform, Margin = new Thickness(1) };
            TextBlock text = new TextBlock { VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center };
            Bind(image, Image.SourceProperty, tool, ToolProps.LargeImage, null);
            Bind(image, UIElement.VisibilityProperty, tool, ToolProps.LargeImage, FaceConverter.ShownIfSet);
            Bind(text, TextBlock.TextProperty, tool, ToolProps.Caption, null);
            if (onQat)
            {
                face.Orientation = Orientation.Horizontal;
                image.Width = image.Height = 16;
                Bind(text, UIElement.VisibilityProperty, tool, ToolProps.LargeImage, FaceConverter.HiddenIfSet);
            }
            else
            {
                Bind(face, StackPanel.OrientationProperty, tool, RibbonGroup.MaximumSizeProperty, FaceConverter.Orientation);
                Bind(image, FrameworkElement.WidthProperty, tool, RibbonGroup.MaximumSizeProperty, FaceConverter.ImageSize);
                Bind(image, FrameworkElement.HeightProperty, tool, RibbonGroup.MaximumSizeProperty, FaceConverter.ImageSize);
                Bind(text, UIElement.VisibilityProperty, tool, RibbonGroup.MaximumSizeProperty, FaceConverter.Text);
            }
            face.Children.Add(image);
            face.Children.Add(text);
            if (arrow)
            {
                TextBlock glyph = new TextBlock { Text = "\u25BE", VerticalAlignment = VerticalAlignment.Center, HorizontalAlignment = HorizontalAlignment.Center, Margin = new Thickness(2, 0, 0, 0) };
                Bind(glyph, UIElement.VisibilityProperty, tool, ItemsControl.HasItemsProperty, new BooleanToVisibilityConverter());
                face.Children.Add(glyph);
            }
            return face;
        }

        /// <summary>Shows the face in the template part PART_Face of a tool whose template is in Themes/Generic.xaml.</summary>
        public static void Show(Control tool, DependencyObject part)
        {
            ContentPresenter presenter = part as ContentPresenter;
            if (presenter != null)
                presenter.Content = Create(tool, false);
        }

        static void Bind(DependencyObject target, DependencyProperty property, DependencyObject source, DependencyProperty path, IValueConverter converter)
        {
            BindingOperations.SetBinding(target, property,
                new Binding { Source = source, Path = new PropertyPath(path), Mode = BindingMode.OneWay, Converter = converter });
        }

        sealed class FaceConverter : IValueConverter
        {
            public static readonly FaceConverter ShownIfSet = new FaceConverter(0), HiddenIfSet = new FaceConverter(1),
                Orientation = new FaceConverter(2), ImageSize = new FaceConverter(3), Text = new FaceConverter(4);

            readonly int _part;

            FaceConverter(int part) { _part = part; }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                bool large = value is RibbonToolSizingMode && (RibbonToolSizingMode)value == RibbonToolSizingMode.ImageAndTextLarge;
                switch (_part)
                {
                    case 0: return value != null ? Visibility.Visible : Visibility.Collapsed;
                    case 1: return value != null ? Visibility.Collapsed : Visibility.Visible;
                    case 2: return large ? System.Windows.Controls.Orientation.Vertical : System.Windows.Controls.Orientation.Horizontal;
                    case 3: return large ? 32.0 : 16.0;
                    default:
                        return value is RibbonToolSizingMode && (RibbonToolSizingMode)value == RibbonToolSizingMode.ImageOnly
                            ? Visibility.Collapsed : Visibility.Visible;
                }
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }

    public enum ToolLocation { Unknown, Ribbon, QuickAccessToolbar, ApplicationMenu, Menu }

    public enum QatPlaceholderToolType { Tool, Group }

    public enum MenuToolButtonType { Default, DropDown, Segmented, SegmentedState, Split }

    public enum RibbonToolSizingMode { ImageOnly, ImageAndTextNormal, ImageAndTextLarge }

    public enum GroupVariantResizeAction
    {
        HideGalleryPreview, ReduceImageAndTextLargeTools, ReduceGalleryPreviewItems,
        ReduceImageAreaLargeTools, ReduceImageAndTextNormalSizeTools, CollapseRibbonGroup
    }

    public interface IRibbonTool
    {
        Internal.RibbonToolProxy ToolProxy { get; }
    }

    /// <summary>
    /// An empty Window subclass here, unlike Infragistics, whose XamRibbonWindow draws its own
    /// caption area so that the ribbon joins the window's title bar.
    /// </summary>
    public class XamRibbonWindow : Window
    {
    }

    /// <summary>Hosts the ribbon above the window's content and the status bar below it.</summary>
    public class RibbonWindowContentHost : ContentControl
    {
        public static readonly DependencyProperty RibbonProperty =
            DependencyProperty.Register("Ribbon", typeof(XamRibbon), typeof(RibbonWindowContentHost));
        public static readonly DependencyProperty StatusBarProperty =
            DependencyProperty.Register("StatusBar", typeof(StatusBar), typeof(RibbonWindowContentHost));

        static RibbonWindowContentHost()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonWindowContentHost), new FrameworkPropertyMetadata(typeof(RibbonWindowContentHost)));
        }

        public XamRibbon Ribbon
        {
            get { return (XamRibbon)GetValue(RibbonProperty); }
            set { SetValue(RibbonProperty, value); }
        }

        public StatusBar StatusBar
        {
            get { return (StatusBar)GetValue(StatusBarProperty); }
            set { SetValue(StatusBarProperty, value); }
        }
    }

    /// <summary>The application menu button and the quick access toolbar above a tab control; the tab control shows the
    /// tabs, then the tabs of each visible contextual tab group, and its selection is SelectedTab.</summary>
    public class XamRibbon : Control
    {
        readonly ObservableCollection<RibbonTabItem> _tabs = new ObservableCollection<RibbonTabItem>();
        readonly ObservableCollection<ContextualTabGroup> _contextualTabGroups = new ObservableCollection<ContextualTabGroup>();
        readonly ObservableCollection<RibbonTabItem> _shownTabs = new ObservableCollection<RibbonTabItem>();
        readonly ObservableCollection<object> _toolsNotInRibbon = new ObservableCollection<object>();
        readonly QuickAccessToolbar _qat = new QuickAccessToolbar();
        readonly ApplicationMenu _appMenu = new ApplicationMenu();

        public ObservableCollection<RibbonTabItem> Tabs { get { return _tabs; } }

        public ObservableCollection<ContextualTabGroup> ContextualTabGroups { get { return _contextualTabGroups; } }

        public ObservableCollection<object> ToolsNotInRibbon { get { return _toolsNotInRibbon; } }

        public QuickAccessToolbar QuickAccessToolbar { get { return _qat; } }

        public ApplicationMenu ApplicationMenu { get { return _appMenu; } }

        /// <summary>
        /// A plain value that nothing in XamRibbon reads, so setting it changes no look here,
        /// unlike Infragistics, where Theme applies the named ribbon theme.
        /// </summary>
        public string Theme { get; set; }

        public static readonly DependencyProperty SelectedTabProperty = DependencyProperty.Register(
            "SelectedTab", typeof(RibbonTabItem), typeof(XamRibbon), new PropertyMetadata(null, (d, e) =>
            {
                XamRibbon ribbon = (XamRibbon)d;
                if (ribbon.RibbonTabItemSelected != null)
                    ribbon.RibbonTabItemSelected(ribbon, new Events.RibbonTabItemSelectedEventArgs(
                        (RibbonTabItem)e.NewValue, (RibbonTabItem)e.OldValue));
            }));

        static XamRibbon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(XamRibbon), new FrameworkPropertyMetadata(typeof(XamRibbon)));
        }

        public XamRibbon()
        {
            _qat.Ribbon = this;
            _tabs.CollectionChanged += (s, e) => ShowTabs();
            _contextualTabGroups.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null)
                    foreach (ContextualTabGroup g in e.OldItems)
                        g.Changed -= OnContextualTabGroupChanged;
                if (e.NewItems != null)
                    foreach (ContextualTabGroup g in e.NewItems)
                        g.Changed += OnContextualTabGroupChanged;
                ShowTabs();
            };
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Controls.XamTabControl tabControl = GetTemplateChild("PART_TabControl") as Controls.XamTabControl;
            if (tabControl != null)
            {
                tabControl.ItemsSource = _shownTabs;
                tabControl.SetBinding(Selector.SelectedItemProperty,
                    new Binding { Source = this, Path = new PropertyPath(SelectedTabProperty), Mode = BindingMode.TwoWay });
            }
        }

        public RibbonTabItem SelectedTab
        {
            get { return (RibbonTabItem)GetValue(SelectedTabProperty); }
            set { SetValue(SelectedTabProperty, value); }
        }

        public event EventHandler<Events.RibbonTabItemSelectedEventArgs> RibbonTabItemSelected;

        void OnContextualTabGroupChanged(object sender, EventArgs e)
        {
            ShowTabs();
        }

        /// <summary>The tabs, then those of the contextual tab groups (of the visible ones only, if asked), each once.</summary>
        List<RibbonTabItem> AllTabs(bool visibleOnly)
        {
            List<RibbonTabItem> tabs = new List<RibbonTabItem>();
            foreach (RibbonTabItem tab in _tabs)
                if (!tabs.Contains(tab))
                    tabs.Add(tab);
            foreach (ContextualTabGroup group in _contextualTabGroups)
                if (group.IsVisible || !visibleOnly)
                    foreach (RibbonTabItem tab in group.Tabs)
                        if (!tabs.Contains(tab))
                            tabs.Add(tab);
            return tabs;
        }

        /// <summary>Brings the shown tabs in line with Tabs and the visible contextual tab groups, moving rather than
        /// removing the tabs that stay so that the selection keeps.</summary>
        void ShowTabs()
        {
            List<RibbonTabItem> wanted = AllTabs(true);
            for (int i = _shownTabs.Count - 1; i >= 0; i--)
                if (!wanted.Contains(_shownTabs[i]))
                    _shownTabs.RemoveAt(i);
            for (int i = 0; i < wanted.Count; i++)
            {
                int at = _shownTabs.IndexOf(wanted[i]);
                if (at < 0)
                    _shownTabs.Insert(i, wanted[i]);
                else if (at != i)
                    _shownTabs.Move(at, i);
            }
        }

        /// <summary>The tool or group with this Id in the tabs and contextual tabs, the application menu or the tools
        /// kept out of the ribbon.</summary>
        public object GetToolById(string id)
        {
            foreach (RibbonTabItem tab in AllTabs(false))
            {
                object found = Find(tab.RibbonGroups, id);
                if (found != null)
                    return found;
            }
            return Find(_appMenu.Items, id)
                ?? (_appMenu.FooterToolbar == null ? null : Find(_appMenu.FooterToolbar.Items, id))
                ?? Find(_toolsNotInRibbon, id);
        }

        static object Find(IEnumerable items, string id)
        {
            foreach (object item in items)
            {
                if (ToolProps.GetId(item) == id || (item is RibbonGroup && ((RibbonGroup)item).Id == id))
                    return item;
                IEnumerable children = item is ItemsControl ? ((ItemsControl)item).Items
                    : item is Panel ? (IEnumerable)((Panel)item).Children : null;
                object found = children == null ? null : Find(children, id);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class ButtonTool : Button, IQatTool
    {
        public static readonly DependencyProperty CaptionProperty = ToolProps.Caption;
        public static readonly DependencyProperty LargeImageProperty = ToolProps.LargeImage;

        public ButtonTool() { Content = ToolFace.Create(this, false); }

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }
        public ToolLocation Location { get { return ToolProps.LocationOf(this); } }

        void IQatTool.PerformClick() { OnClick(); }
    }

    public class CheckBoxTool : CheckBox, IQatTool
    {
        public CheckBoxTool() { Content = ToolFace.Create(this, false); }

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }

        void IQatTool.PerformClick() { OnClick(); }
    }

    public class RadioButtonTool : RadioButton, IQatTool
    {
        public RadioButtonTool() { Content = ToolFace.Create(this, false); }

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }

        void IQatTool.PerformClick() { OnClick(); }
    }

    public class ToggleButtonTool : ToggleButton, IQatTool
    {
        public ToggleButtonTool() { Content = ToolFace.Create(this, false); }

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }

        void IQatTool.PerformClick() { OnClick(); }
    }

    /// <summary>Shows its face (PART_Face).</summary>
    public class LabelTool : Control
    {
        public static readonly DependencyProperty CaptionProperty = ToolProps.Caption;
        public static readonly DependencyProperty LargeImageProperty = ToolProps.LargeImage;

        static LabelTool()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LabelTool), new FrameworkPropertyMetadata(typeof(LabelTool)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ToolFace.Show(this, GetTemplateChild("PART_Face"));
        }

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }
    }

    /// <summary>Its face (the caption) beside the combo box.</summary>
    public class ComboEditorTool : Editors.XamComboEditor
    {
        public static readonly DependencyProperty CaptionProperty = ToolProps.Caption;

        static ComboEditorTool()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboEditorTool), new FrameworkPropertyMetadata(typeof(ComboEditorTool)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ToolFace.Show(this, GetTemplateChild("PART_Face"));
        }

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }
    }

    /// <summary>Its face beside the text box.</summary>
    public class MaskedEditorTool : Editors.ValueEditor
    {
        public static readonly DependencyProperty CaptionProperty = ToolProps.Caption;
        public static readonly DependencyProperty LargeImageProperty = ToolProps.LargeImage;

        static MaskedEditorTool()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MaskedEditorTool), new FrameworkPropertyMetadata(typeof(MaskedEditorTool)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            ToolFace.Show(this, GetTemplateChild("PART_Face"));
        }

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
    }

    public class TextEditorTool : Editors.ValueEditor
    {
    }

    /// <summary>Shows its groups in a row as its content; a tab of a contextual tab group shows the group's caption
    /// over its header.</summary>
    public class RibbonTabItem : TabItem
    {
        static ItemsPanelTemplate s_row;
        static DataTemplate s_contextualHeader;

        readonly ObservableCollectionExtended<RibbonGroup> _groups = new ObservableCollectionExtended<RibbonGroup>();
        ContextualTabGroup _contextualTabGroup;

        public RibbonTabItem()
        {
            if (s_row == null)
            {
                FrameworkElementFactory row = new FrameworkElementFactory(typeof(StackPanel));
                row.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
                s_row = new ItemsPanelTemplate(row);
            }
            Content = new ItemsControl { ItemsSource = _groups, ItemsPanel = s_row, Focusable = false };
        }

        public string KeyTip { get; set; }

        public ObservableCollectionExtended<RibbonGroup> RibbonGroups { get { return _groups; } }

        public ContextualTabGroup ContextualTabGroup
        {
            get { return _contextualTabGroup; }
            internal set
            {
                _contextualTabGroup = value;
                if (value == null)
                    ClearValue(HeaderTemplateProperty);
                else
                    HeaderTemplate = ContextualHeader();
            }
        }

        public bool IsInContextualTabGroup { get { return ContextualTabGroup != null; } }

        static DataTemplate ContextualHeader()
        {
            if (s_contextualHeader == null)
            {
                FrameworkElementFactory caption = new FrameworkElementFactory(typeof(TextBlock));
                caption.SetBinding(TextBlock.TextProperty, new Binding("ContextualTabGroup.Caption")
                {
                    RelativeSource = new RelativeSource(RelativeSourceMode.FindAncestor, typeof(RibbonTabItem), 1)
                });
                caption.SetValue(TextBlock.FontSizeProperty, SystemFonts.MessageFontSize * 0.8);
                caption.SetValue(TextBlock.HorizontalAlignmentProperty, HorizontalAlignment.Center);
                FrameworkElementFactory header = new FrameworkElementFactory(typeof(ContentPresenter));
                header.SetBinding(ContentPresenter.ContentProperty, new Binding());
                FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
                panel.AppendChild(caption);
                panel.AppendChild(header);
                s_contextualHeader = new DataTemplate { VisualTree = panel };
                s_contextualHeader.Seal();
            }
            return s_contextualHeader;
        }
    }

    /// <summary>Its tools in a row over its caption and its dialog box launcher.</summary>
    public class RibbonGroup : ItemsControl
    {
        public static readonly DependencyProperty MaximumSizeProperty = DependencyProperty.RegisterAttached(
            "MaximumSize", typeof(RibbonToolSizingMode), typeof(RibbonGroup),
            new PropertyMetadata(RibbonToolSizingMode.ImageAndTextLarge));
        static readonly DependencyProperty CaptionProperty = DependencyProperty.Register("Caption", typeof(string), typeof(RibbonGroup));
        static readonly DependencyProperty DialogBoxLauncherToolProperty = DependencyProperty.Register(
            "DialogBoxLauncherTool", typeof(ButtonTool), typeof(RibbonGroup), new PropertyMetadata(null, (d, e) =>
            {
                // A launcher with neither caption nor image shows the launcher arrow.
                ButtonTool launcher = e.NewValue as ButtonTool;
                if (launcher != null && launcher.Caption == null && launcher.LargeImage == null)
                    launcher.Content = "\u2198";
            }));

        readonly ObservableCollection<GroupVariant> _variants = new ObservableCollection<GroupVariant>();

        static RibbonGroup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonGroup), new FrameworkPropertyMetadata(typeof(RibbonGroup)));
        }

        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public string Id { get; set; }
        public string KeyTip { get; set; }

        public ButtonTool DialogBoxLauncherTool
        {
            get { return (ButtonTool)GetValue(DialogBoxLauncherToolProperty); }
            set { SetValue(DialogBoxLauncherToolProperty, value); }
        }

        /// <summary>
        /// RibbonGroup never reads Variants, so the group never shrinks here, unlike Infragistics,
        /// where the ribbon applies a group's variants in order of Priority as its width runs
        /// short.
        /// </summary>
        public ObservableCollection<GroupVariant> Variants { get { return _variants; } }

        public static RibbonToolSizingMode GetMaximumSize(DependencyObject d)
        {
            return (RibbonToolSizingMode)d.GetValue(MaximumSizeProperty);
        }

        public static void SetMaximumSize(DependencyObject d, RibbonToolSizingMode value)
        {
            d.SetValue(MaximumSizeProperty, value);
        }
    }

    public class GroupVariant : DependencyObject
    {
        public int Priority { get; set; }
        public GroupVariantResizeAction ResizeAction { get; set; }
    }

    /// <summary>A set of tabs shown together for a context, after the ribbon's tabs while it is visible; its tabs know
    /// the group they are in.</summary>
    public class ContextualTabGroup : DependencyObject
    {
        static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool),
            typeof(ContextualTabGroup), new PropertyMetadata(false, (d, e) => ((ContextualTabGroup)d).OnChanged()));

        readonly ObservableCollection<RibbonTabItem> _tabs = new ObservableCollection<RibbonTabItem>();

        public ContextualTabGroup()
        {
            _tabs.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null)
                    foreach (RibbonTabItem t in e.OldItems)
                        t.ContextualTabGroup = null;
                if (e.NewItems != null)
                    foreach (RibbonTabItem t in e.NewItems)
                        t.ContextualTabGroup = this;
                OnChanged();
            };
        }

        /// <summary>Raised when the group shows or hides, or its tabs change.</summary>
        internal event EventHandler Changed;

        void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        public string Caption { get; set; }

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        public ObservableCollection<RibbonTabItem> Tabs { get { return _tabs; } }
    }

    public class ToolVerticalWrapPanel : WrapPanel
    {
        public ToolVerticalWrapPanel() { Orientation = Orientation.Vertical; }
    }

    public class ToolHorizontalWrapPanel : WrapPanel
    {
    }

    public class ButtonGroup : StackPanel
    {
        public ButtonGroup() { Orientation = Orientation.Horizontal; }
    }

    public class XamRibbonScreenTip : ToolTip
    {
        public object Header { get; set; }
        public object Footer { get; set; }
    }

    /// <summary>
    /// A Panel with no layout of its own: with no MeasureOverride or ArrangeOverride, WPF neither
    /// measures nor arranges its children and it asks for no room. The Infragistics panel lays out
    /// the caption area.
    /// </summary>
    public class RibbonCaptionPanel : Panel
    {
    }

    public static class Resources
    {
        static readonly ResourceCustomizer _customizer = new ResourceCustomizer();

        public static ResourceCustomizer Customizer { get { return _customizer; } }
    }
}

namespace Infragistics.Windows.Ribbon.Internal
{
    public class RibbonToolProxy
    {
        public virtual bool CanAddToQat { get { return true; } }
    }
}

namespace Infragistics.Windows.Ribbon.Events
{
    public class RibbonTabItemSelectedEventArgs : EventArgs
    {
        public RibbonTabItemSelectedEventArgs(RibbonTabItem newItem, RibbonTabItem previousItem)
        {
            NewSelectedRibbonTabItem = newItem;
            PreviousSelectedRibbonTabItem = previousItem;
        }

        public RibbonTabItem NewSelectedRibbonTabItem { get; private set; }
        public RibbonTabItem PreviousSelectedRibbonTabItem { get; private set; }
    }

    public class ToolOpeningEventArgs : RoutedEventArgs
    {
    }

    public class GalleryItemEventArgs : RoutedEventArgs
    {
        public GalleryItemEventArgs(GalleryItem item) { Item = item; }

        public GalleryItem Item { get; private set; }
    }
}
