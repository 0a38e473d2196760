// Stand-in for the Infragistics shared helpers (collections, resource strings, tree search) used by 009.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Collections
{
    /// <summary>An observable collection whose updates can be bracketed.</summary>
    public class ObservableCollectionExtended<T> : ObservableCollection<T>
    {
        int _updates;

        public void BeginUpdate() { _updates++; }

        public void EndUpdate() { if (_updates > 0) _updates--; }
    }
}

namespace Infragistics.Shared
{
    /// <summary>Holds the replacement texts set for the controls' own strings.</summary>
    public class ResourceCustomizer
    {
        readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        public void SetCustomizedString(string key, string value) { _strings[key] = value; }
    }
}

namespace Infragistics.Windows
{
    public static class Utilities
    {
        /// <summary>First descendant in the visual tree (depth first) of the given type.</summary>
        public static DependencyObject GetDescendantFromType(DependencyObject root, Type type, bool allowSubclasses)
        {
            if (root == null)
                return null;
            int n = (root is Visual || root is System.Windows.Media.Media3D.Visual3D) ? VisualTreeHelper.GetChildrenCount(root) : 0;
            for (int i = 0; i < n; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(root, i);
                Type t = child.GetType();
                if (t == type || (allowSubclasses && type.IsAssignableFrom(t)))
                    return child;
                DependencyObject found = GetDescendantFromType(child, type, allowSubclasses);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    /// <summary>Walks up from an element: its logical parent, else its visual parent (so a walk leaves a template
    /// or a popup for the control that holds it).</summary>
    internal static class Tree
    {
        internal static DependencyObject Parent(DependencyObject d)
        {
            DependencyObject parent = System.Windows.LogicalTreeHelper.GetParent(d);
            if (parent == null && (d is Visual || d is System.Windows.Media.Media3D.Visual3D))
                parent = VisualTreeHelper.GetParent(d);
            return parent;
        }

        internal static bool IsUnder(DependencyObject d, DependencyObject ancestor)
        {
            for (; d != null; d = Parent(d))
                if (d == ancestor)
                    return true;
            return false;
        }

        internal static T Ancestor<T>(DependencyObject d) where T : DependencyObject
        {
            for (d = d == null ? null : Parent(d); d != null; d = Parent(d))
                if (d is T)
                    return (T)d;
            return null;
        }
    }
}

namespace Infragistics.Windows.Controls
{
    /// <summary>A tab control that shows content after its tab headers (Themes/Generic.xaml).</summary>
    public class XamTabControl : System.Windows.Controls.TabControl
    {
        static readonly DependencyProperty PostTabItemContentProperty =
            DependencyProperty.Register("PostTabItemContent", typeof(object), typeof(XamTabControl));

        static XamTabControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(XamTabControl), new FrameworkPropertyMetadata(typeof(XamTabControl)));
        }

        public object PostTabItemContent
        {
            get { return GetValue(PostTabItemContentProperty); }
            set { SetValue(PostTabItemContentProperty, value); }
        }
    }
}

namespace Infragistics.Windows.Controls.Events
{
    public class ControlEventsPlaceholder { }
}

namespace Infragistics.Windows.DataPresenter
{
    public class DataPresenterPlaceholder { }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class DataPresenterEventsPlaceholder { }
}
