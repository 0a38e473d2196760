// Stand-in for the Infragistics WPF ribbon (window, ribbon, tabs, groups, tools, menus, QAT, gallery) used by 009.
// Plain WPF controls that hold what is set on them; no ribbon look of their own.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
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

        public static string GetId(object tool)
        {
            DependencyObject d = tool as DependencyObject;
            return d == null ? null : (string)d.GetValue(Id);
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
            FrameworkElementFactory dock = new FrameworkElementFactory(typeof(DockPanel));
            dock.AppendChild(Presenter("Ribbon", Dock.Top));
            dock.AppendChild(Presenter("StatusBar", Dock.Bottom));
            dock.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            TemplateProperty.OverrideMetadata(typeof(RibbonWindowContentHost),
                new FrameworkPropertyMetadata(new ControlTemplate(typeof(RibbonWindowContentHost)) { VisualTree = dock }));
        }

        static FrameworkElementFactory Presenter(string path, Dock dock)
        {
            FrameworkElementFactory f = new FrameworkElementFactory(typeof(ContentPresenter));
            f.SetValue(DockPanel.DockProperty, dock);
            f.SetBinding(ContentPresenter.ContentProperty, new Binding(path) { RelativeSource = RelativeSource.TemplatedParent });
            return f;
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

    public class XamRibbon : Control
    {
        readonly ObservableCollection<RibbonTabItem> _tabs = new ObservableCollection<RibbonTabItem>();
        readonly ObservableCollection<ContextualTabGroup> _contextualTabGroups = new ObservableCollection<ContextualTabGroup>();
        readonly ObservableCollection<object> _toolsNotInRibbon = new ObservableCollection<object>();
        readonly QuickAccessToolbar _qat = new QuickAccessToolbar();
        readonly ApplicationMenu _appMenu = new ApplicationMenu();

        public ObservableCollection<RibbonTabItem> Tabs { get { return _tabs; } }

        public ObservableCollection<ContextualTabGroup> ContextualTabGroups { get { return _contextualTabGroups; } }

        public ObservableCollection<object> ToolsNotInRibbon { get { return _toolsNotInRibbon; } }

        public QuickAccessToolbar QuickAccessToolbar { get { return _qat; } }

        public ApplicationMenu ApplicationMenu { get { return _appMenu; } }

        public string Theme { get; set; }

        public static readonly DependencyProperty SelectedTabProperty = DependencyProperty.Register(
            "SelectedTab", typeof(RibbonTabItem), typeof(XamRibbon), new PropertyMetadata(null, (d, e) =>
            {
                XamRibbon ribbon = (XamRibbon)d;
                if (ribbon.RibbonTabItemSelected != null)
                    ribbon.RibbonTabItemSelected(ribbon, new Events.RibbonTabItemSelectedEventArgs(
                        (RibbonTabItem)e.NewValue, (RibbonTabItem)e.OldValue));
            }));

        /// <summary>The ribbon shows its tabs in a tab control whose selection is SelectedTab.</summary>
        static XamRibbon()
        {
            FrameworkElementFactory tabs = new FrameworkElementFactory(typeof(Controls.XamTabControl));
            tabs.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Tabs") { RelativeSource = RelativeSource.TemplatedParent });
            tabs.SetBinding(Selector.SelectedItemProperty,
                new Binding("SelectedTab") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            TemplateProperty.OverrideMetadata(typeof(XamRibbon),
                new FrameworkPropertyMetadata(new ControlTemplate(typeof(XamRibbon)) { VisualTree = tabs }));
        }

        public RibbonTabItem SelectedTab
        {
            get { return (RibbonTabItem)GetValue(SelectedTabProperty); }
            set { SetValue(SelectedTabProperty, value); }
        }

        public event EventHandler<Events.RibbonTabItemSelectedEventArgs> RibbonTabItemSelected;

        /// <summary>The tool or group with this Id in the tabs, the application menu or the tools kept out of the ribbon.</summary>
        public object GetToolById(string id)
        {
            foreach (RibbonTabItem tab in _tabs)
            {
                object found = Find(tab.RibbonGroups, id);
                if (found != null)
                    return found;
            }
            return Find(_appMenu.Items, id) ?? Find(_toolsNotInRibbon, id);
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

    public class QuickAccessToolbar : ItemsControl
    {
    }

    /// <summary>Stands on the QAT for the tool or group whose Id it names.</summary>
    public class QatPlaceholderTool : FrameworkElement
    {
        public QatPlaceholderTool(string targetId) : this(targetId, QatPlaceholderToolType.Tool) { }

        public QatPlaceholderTool(string targetId, QatPlaceholderToolType targetType)
        {
            TargetId = targetId;
            TargetType = targetType;
        }

        public string TargetId { get; private set; }

        public QatPlaceholderToolType TargetType { get; private set; }
    }

    public class ButtonTool : Button
    {
        public static readonly DependencyProperty CaptionProperty = ToolProps.Caption;
        public static readonly DependencyProperty LargeImageProperty = ToolProps.LargeImage;

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }
        public ToolLocation Location { get { return ToolLocation.Unknown; } }
    }

    public class CheckBoxTool : CheckBox
    {
        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
    }

    public class RadioButtonTool : RadioButton
    {
        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }
    }

    public class ToggleButtonTool : ToggleButton
    {
        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }
    }

    public class LabelTool : Control
    {
        public static readonly DependencyProperty CaptionProperty = ToolProps.Caption;
        public static readonly DependencyProperty LargeImageProperty = ToolProps.LargeImage;

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }
    }

    public class ComboEditorTool : Editors.XamComboEditor
    {
        public static readonly DependencyProperty CaptionProperty = ToolProps.Caption;

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }
    }

    public class MaskedEditorTool : Editors.ValueEditor
    {
        public static readonly DependencyProperty CaptionProperty = ToolProps.Caption;
        public static readonly DependencyProperty LargeImageProperty = ToolProps.LargeImage;

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
    }

    public class TextEditorTool : Editors.ValueEditor
    {
    }

    public class MenuToolBase : ItemsControl
    {
        public event EventHandler<Events.ToolOpeningEventArgs> Opening;
        public event RoutedEventHandler Opened;
        public event RoutedEventHandler Closed;
    }

    public class MenuTool : MenuToolBase
    {
        public static readonly DependencyProperty CaptionProperty = ToolProps.Caption;
        public static readonly DependencyProperty LargeImageProperty = ToolProps.LargeImage;
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(MenuTool));

        public string Caption { get { return (string)GetValue(ToolProps.Caption); } set { SetValue(ToolProps.Caption, value); } }
        public ImageSource LargeImage { get { return (ImageSource)GetValue(ToolProps.LargeImage); } set { SetValue(ToolProps.LargeImage, value); } }
        public string Id { get { return (string)GetValue(ToolProps.Id); } set { SetValue(ToolProps.Id, value); } }
        public string KeyTip { get { return (string)GetValue(ToolProps.KeyTip); } set { SetValue(ToolProps.KeyTip, value); } }
        public ICommand Command { get; set; }
        public MenuToolButtonType ButtonType { get; set; }
        public bool ShouldDisplayGalleryPreview { get; set; }

        public event RoutedEventHandler Click;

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

    public class ApplicationMenu : MenuToolBase
    {
        readonly ObservableCollection<object> _recentItems = new ObservableCollection<object>();

        public ImageSource Image { get; set; }

        public object RecentItemsHeader { get; set; }

        public ObservableCollection<object> RecentItems { get { return _recentItems; } }

        public ApplicationMenuFooterToolbar FooterToolbar { get; set; }
    }

    public class ApplicationMenuFooterToolbar : ItemsControl
    {
    }

    public class RibbonTabItem : TabItem
    {
        readonly ObservableCollectionExtended<RibbonGroup> _groups = new ObservableCollectionExtended<RibbonGroup>();

        public string KeyTip { get; set; }

        public ObservableCollectionExtended<RibbonGroup> RibbonGroups { get { return _groups; } }

        public ContextualTabGroup ContextualTabGroup { get; internal set; }

        public bool IsInContextualTabGroup { get { return ContextualTabGroup != null; } }
    }

    public class RibbonGroup : ItemsControl
    {
        public static readonly DependencyProperty MaximumSizeProperty = DependencyProperty.RegisterAttached(
            "MaximumSize", typeof(RibbonToolSizingMode), typeof(RibbonGroup),
            new PropertyMetadata(RibbonToolSizingMode.ImageAndTextLarge));

        readonly ObservableCollection<GroupVariant> _variants = new ObservableCollection<GroupVariant>();

        public string Caption { get; set; }
        public string Id { get; set; }
        public string KeyTip { get; set; }
        public ButtonTool DialogBoxLauncherTool { get; set; }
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

    /// <summary>A set of tabs shown together for a context; its tabs know the group they are in.</summary>
    public class ContextualTabGroup : DependencyObject
    {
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
            };
        }

        public string Caption { get; set; }
        public bool IsVisible { get; set; }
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

    public class GalleryItemCollection : ObservableCollection<GalleryItem>
    {
    }

    public class GalleryItem : DependencyObject
    {
        public string Key { get; set; }
        public object Tag { get; set; }
        public ImageSource Image { get; set; }
        public string Text { get; set; }
    }

    public class GalleryItemGroup
    {
        readonly ObservableCollection<string> _itemKeys = new ObservableCollection<string>();

        public string Title { get; set; }
        public ObservableCollection<string> ItemKeys { get { return _itemKeys; } }
    }

    public class GalleryTool : FrameworkElement
    {
        readonly GalleryItemCollection _items = new GalleryItemCollection();
        readonly ObservableCollection<GalleryItemGroup> _groups = new ObservableCollection<GalleryItemGroup>();

        public int MaxDropDownColumns { get; set; }
        public int MaxPreviewColumns { get; set; }
        public int MinDropDownColumns { get; set; }
        public int MinPreviewColumns { get; set; }
        public int PreferredDropDownColumns { get; set; }
        public ImageSource LargeImage { get; set; }
        public GalleryItemCollection Items { get { return _items; } }
        public ObservableCollection<GalleryItemGroup> Groups { get { return _groups; } }

        public event EventHandler<Events.GalleryItemEventArgs> ItemClicked;
    }

    public class XamRibbonScreenTip : ToolTip
    {
        public object Header { get; set; }
        public object Footer { get; set; }
    }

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
