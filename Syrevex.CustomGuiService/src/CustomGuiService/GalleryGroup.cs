/*
 * Describes one titled group of a gallery: it holds the localization key and the items read from
 * XML, and wraps a ribbon GalleryItemGroup whose title update sets from the localized text.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using System.Xml.Serialization;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.CustomGuiService
{
    public class GalleryGroup
    {
        [XmlAttribute]
        public string i18n_Text { get; set; }

        public void update(IGAMLUtils utils, Assembly assy)
        {
            galleryItemGroup_.Title = utils.i18n(i18n_Text);
        }

        [XmlIgnore]
        internal GalleryItemGroup galleryItemGroup_ = new GalleryItemGroup();

        [XmlElement("GalleryItem")]
        public ObservableCollection<GalleryItem> GalleryItem = new ObservableCollection<GalleryItem>();
    }
}
