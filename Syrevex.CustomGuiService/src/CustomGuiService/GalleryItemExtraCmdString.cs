/*
 * Defines an attached string property that lets any ribbon GalleryItem carry an extra command
 * string, read back when the item is clicked; an item never given one returns null.
 */
using System.Windows;
using Infragistics.Windows.Ribbon;

namespace Syrevex.CustomGuiService
{
    public class GalleryItemExtraCmdString
    {
        public static readonly DependencyProperty ExtraCmdStringProperty
            = DependencyProperty.RegisterAttached("ExtraCmdString", typeof(string), typeof(Infragistics.Windows.Ribbon.GalleryItem));

        public static void SetExtraCmdString(Infragistics.Windows.Ribbon.GalleryItem item, string s)
        {
            item.SetValue(ExtraCmdStringProperty, s);
        }
        public static string GetExtraCmdString(Infragistics.Windows.Ribbon.GalleryItem item)
        {
            return (string)item.GetValue(ExtraCmdStringProperty);
        }
    }
}
