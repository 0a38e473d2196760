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
}

namespace Infragistics.Windows.Controls
{
    /// <summary>A tab control that can show content after its tab headers.</summary>
    public class XamTabControl : System.Windows.Controls.TabControl
    {
        public object PostTabItemContent { get; set; }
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
