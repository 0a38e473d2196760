// Stand-in for the Infragistics WPF ribbon's quick access toolbar and its placeholders, used by 009.
// A placeholder shows a copy of the tool or group whose Id it names; clicking the copy clicks the tool.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Infragistics.Windows.Ribbon
{
    /// <summary>Its placeholders in a row, beside the application menu button.</summary>
    public class QuickAccessToolbar : ItemsControl
    {
        static QuickAccessToolbar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(QuickAccessToolbar), new FrameworkPropertyMetadata(typeof(QuickAccessToolbar)));
        }

        internal XamRibbon Ribbon { get; set; }
    }

    /// <summary>Stands on the QAT for the tool or group whose Id it names: once on screen it finds that tool with
    /// XamRibbon.GetToolById (again on each layout pass until the tool is there) and shows a copy of it.</summary>
    public class QatPlaceholderTool : Decorator
    {
        bool _waiting;

        public QatPlaceholderTool(string targetId) : this(targetId, QatPlaceholderToolType.Tool) { }

        public QatPlaceholderTool(string targetId, QatPlaceholderToolType targetType)
        {
            TargetId = targetId;
            TargetType = targetType;
            Loaded += (s, e) => Resolve();
            Unloaded += (s, e) => Wait(false);
        }

        public string TargetId { get; private set; }

        public QatPlaceholderToolType TargetType { get; private set; }

        void Resolve()
        {
            if (Child != null)
                return;
            QuickAccessToolbar qat = Parent as QuickAccessToolbar;
            object target = qat == null || qat.Ribbon == null ? null : qat.Ribbon.GetToolById(TargetId);
            UIElement copy = target == null ? null : QatCopy.Of(target);
            if (copy != null)
                Child = copy;
            Wait(copy == null);
        }

        void Wait(bool wait)
        {
            if (wait == _waiting)
                return;
            _waiting = wait;
            if (wait)
                LayoutUpdated += OnLayoutUpdated;
            else
                LayoutUpdated -= OnLayoutUpdated;
        }

        void OnLayoutUpdated(object sender, EventArgs e)
        {
            Resolve();
        }
    }

    /// <summary>The copy of a tool on the quick access toolbar: it shows the tool's image (or caption), its checked and
    /// enabled state, and a click on it clicks the tool (which raises its own Click and runs its command, standing on
    /// the toolbar meanwhile) or opens the menu's drop-down under the copy. A group's copy is a menu of copies of the
    /// group's tools.</summary>
    internal sealed class QatCopy : ToggleButton
    {
        readonly Action<QatCopy> _click;
        readonly bool _raisesClick;

        QatCopy(FrameworkElement tool, Action<QatCopy> click, bool raisesClick, bool arrow)
        {
            _click = click;
            _raisesClick = raisesClick;
            Content = ToolFace.Create(tool, true, arrow);
            SetBinding(ToolTipProperty, new Binding { Source = tool, Path = new PropertyPath(ToolProps.Caption) });
            SetBinding(IsEnabledProperty, new Binding { Source = tool, Path = new PropertyPath(IsEnabledProperty) });
            DependencyProperty isChecked = tool is ToggleButton ? ToggleButton.IsCheckedProperty : tool is MenuTool ? MenuTool.IsCheckedProperty : null;
            if (isChecked != null)
                SetBinding(IsCheckedProperty, new Binding { Source = tool, Path = new PropertyPath(isChecked), Mode = BindingMode.OneWay });
        }

        /// <summary>A copy of a tool, a menu or a group; null for what has no copy (editors, labels, galleries).</summary>
        internal static UIElement Of(object target)
        {
            IQatTool tool = target as IQatTool;
            if (tool != null)
                return new QatCopy((FrameworkElement)target, copy => ToolProps.ClickFromQat(tool), true, false);
            MenuTool menu = target as MenuTool;
            if (menu != null)
                return new QatCopy(menu, copy => menu.ClickFromQat(copy), false, !menu.IsSplit);
            RibbonGroup group = target as RibbonGroup;
            if (group != null)
            {
                MenuTool groupMenu = new MenuTool { ButtonType = MenuToolButtonType.DropDown };
                RibbonGroup.SetMaximumSize(groupMenu, RibbonToolSizingMode.ImageAndTextNormal);
                groupMenu.SetBinding(ToolProps.Caption, new Binding("Caption") { Source = group });
                Action copyTools = () =>
                {
                    groupMenu.Items.Clear();
                    foreach (object item in Tools(group.Items))
                    {
                        UIElement copy = Of(item);
                        if (copy != null)
                            groupMenu.Items.Add(copy);
                    }
                };
                copyTools();
                // The copies are made again each time the menu opens, so they follow the group's tools.
                groupMenu.Opening += (s, e) => copyTools();
                return groupMenu;
            }
            return null;
        }

        /// <summary>The tools of a group, with those of its layout panels.</summary>
        static ArrayList Tools(IEnumerable items)
        {
            ArrayList tools = new ArrayList();
            foreach (object item in items)
            {
                Panel panel = item as Panel;
                if (panel != null)
                    tools.AddRange(Tools(panel.Children));
                else
                    tools.Add(item);
            }
            return tools;
        }

        protected override void OnToggle()
        {
            // The checked state is the tool's.
        }

        protected override void OnClick()
        {
            _click(this);
            if (_raisesClick)
                base.OnClick();
        }
    }
}
