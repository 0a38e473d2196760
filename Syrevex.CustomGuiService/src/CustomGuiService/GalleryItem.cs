/*
 * Wraps a ribbon GalleryItem, exposing its key, tag and extra command string as XML-serializable
 * properties, while the image name and localization key stay here until updateImageSource resolves
 * them into the wrapped item.
 */
using System.Reflection;
using System.Xml.Serialization;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;

namespace Syrevex.CustomGuiService
{
    public class GalleryItem
    {
        /// <summary>
        /// Shared counter giving each new item a distinct default key, e.g. GalleryItem2012 first,
        /// then GalleryItem2013.
        /// </summary>
        private static int keyId_ = 2012;

        public GalleryItem()
        {
            Key = "GalleryItem" + keyId_.ToString();
            keyId_++;

        }

        [XmlIgnore]
        private string _image;

        /// <summary>
        /// Stored as an attached property on the wrapped ribbon item, so a click handler can read
        /// it from that item alone.
        /// </summary>
        [XmlAttribute]
        public string ExtraCmdString
        {
            get { return GalleryItemExtraCmdString.GetExtraCmdString(galleryItem_); }
            set { GalleryItemExtraCmdString.SetExtraCmdString(galleryItem_, value); }
        }

        [XmlAttribute]
        public string Key
        {
            get { return galleryItem_.Key; }
            set { galleryItem_.Key = value; }
        }

        [XmlAttribute]
        public string i18n_Text { get; set; }

        [XmlIgnore]
        internal Infragistics.Windows.Ribbon.GalleryItem galleryItem_ = new Infragistics.Windows.Ribbon.GalleryItem();

        /// <summary>
        /// Sets both the image and the localized text; until this runs the wrapped item has
        /// neither.
        /// </summary>
        public void updateImageSource(IGAMLUtils utils, Assembly assy)
        {
            galleryItem_.Image = utils.GetImage(_image, assy);
            galleryItem_.Text = utils.i18n(i18n_Text);
        }

        [XmlAttribute("Image")]
        public string Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

        /// In theory we could read in anything as a tag including an ImageSource, etc. but it really only makes sense with Key right now
        /// so that each tag matches with a key.
        [XmlAnyElement]
        public object Tag
        {
            get { return galleryItem_.Tag; }
            set { galleryItem_.Tag = value; }
        }
    }
}
