/*
 * Wraps a ribbon GalleryTool placed inside a MenuTool, with XML serialization attributes for its
 * settings. The column properties forward straight to the wrapped GalleryTool, while the caption
 * and the large image are resolved later by update and updateImageSource. Order keeps a
 * permutation of the item indexes: setting it rearranges the items, and clicking an item raises
 * OnGalleryToolClicked and then moves that item and its index to the front. menuTool_ must be
 * assigned before update or the Name getter is used.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using System.Reflection;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// A compound object composed of a menu containing a single gallery tool
    /// This way we can the galleryTool more flexible
    /// </summary>
    [XmlType("Gallery")]
    public class Gallery
    {
        [XmlIgnore]
        public ICommand Command;

        [XmlIgnore]
        public ImageSource LargeImage;

        #region DependencyProperties

        [XmlIgnore]
        public static readonly DependencyProperty CommandProperty;

        [XmlIgnore]
        public static readonly DependencyProperty CaptionProperty;

        #endregion


        [XmlAttribute]
        public string i18n_Text { get; set; }

        [XmlIgnore]
        internal MenuTool menuTool_;

        private string _galleyHandlerName;

        /// <summary>
        /// Needs menuTool_ already set; the caption is the localized form of i18n_Text.
        /// </summary>
        public void update(IGAMLUtils utils, Assembly assy)
        {
            menuTool_.Caption = utils.i18n(i18n_Text);
        }

        [XmlIgnore]
        private string _largeImage;

        /// <summary>
        /// Resolves the stored image name from the LargeImage attribute within the given assembly;
        /// the public LargeImage field is not consulted.
        /// </summary>
        public void updateImageSource(IGAMLUtils utils, Assembly assy)
        {
            galleryTool_.LargeImage = utils.GetImage(_largeImage, assy);
        }

        [XmlAttribute]
        public string GalleryHandler
        {
            get { return _galleyHandlerName; }
            set { _galleyHandlerName = value; }
        }
        

        [XmlAttribute]
        public string Ref { get; set; }

        /// <summary>
        /// Reads through menuTool_, so it fails if no menu has been assigned.
        /// </summary>
        [XmlAttribute]
        public string Name 
        {
            get { return menuTool_.Name; }
            set { }
        }
        
        [XmlAttribute("LargeImage")]
        public string Image
        {
            get
            {
                return _largeImage;
            }
            set
            {
                _largeImage = value;
            }
        }

        /// <summary>
        /// Column limits live on the wrapped GalleryTool, so setting them takes effect at once and
        /// no copy is kept here.
        /// </summary>
        [XmlAttribute]
        public int MaxDropDownColumns
        {
            get { return galleryTool_.MaxDropDownColumns; }
            set { galleryTool_.MaxDropDownColumns = value; }
        }

        [XmlAttribute]
        public int MaxPreviewColumns
        {
            get { return galleryTool_.MaxPreviewColumns; }
            set { galleryTool_.MaxPreviewColumns = value; }
        }

        [XmlAttribute]
        public int MinDropDownColumns
        {
            get { return galleryTool_.MinDropDownColumns; }
            set { galleryTool_.MinDropDownColumns = value; }
        }

        [XmlAttribute]
        public int MinPreviewColumns
        {
            get { return galleryTool_.MinPreviewColumns; }
            set { galleryTool_.MinPreviewColumns = value; }
        }

        [XmlAttribute]
        public int PreferredDropDownColumns
        {
            get { return galleryTool_.PreferredDropDownColumns; }
            set { galleryTool_.PreferredDropDownColumns = value; }
        }

        [XmlAttribute]
        public bool ShouldDisplayGalleryPreview { get; set; }

        [XmlIgnore]
        internal List< int > _order = new List< int >();

        [XmlIgnore]
        internal GalleryTool galleryTool_ = new GalleryTool();

        [XmlElement]
        public List<GalleryGroup> groups = new List<GalleryGroup>();

        /// <summary>
        /// Clicks are hooked before any items exist; gallery preview defaults to true until an
        /// attribute overrides it.
        /// </summary>
        public Gallery()
        {
            galleryTool_.ItemClicked += OnItemClicked;
            ShouldDisplayGalleryPreview = true;
        }

        public event GalleryToolClicked OnGalleryToolClicked;

        /// <summary>
        /// Order[i] is the original index of the item now shown at position i.
        /// </summary>
        public List< int > Order
        {
            get
            {
                // An empty list is filled with the identity order from the current item count,
                // e.g. 3 items give [0,1,2].
                if ( _order.Count == 0 )
                {
                    for ( int i = 0; i < galleryTool_.Items.Count; ++i )
                        _order.Add( i );
                }

                return _order;
            }

            set
            {
                _order = value;

                // Items are copied to a temporary collection, the live collection is cleared, and
                // position i is refilled with temp[order[i]]; e.g. items A,B,C with order [2,0,1]
                // become C,A,B. The list needs at least one valid index per item.
                GalleryItemCollection oldOrder = galleryTool_.Items;

                GalleryItemCollection temp = new GalleryItemCollection();
                int nItems = oldOrder.Count;

                for ( int i = 0; i < nItems; ++i )
                    temp.Add( oldOrder[ i ] );

                oldOrder.Clear();

                for ( int i = 0; i < nItems; ++i )
                {
                    int order = _order[ i ];
                    oldOrder.Insert( i, temp[ order ] );
                }
            }
        }

        private void OnItemClicked( object sender, Infragistics.Windows.Ribbon.Events.GalleryItemEventArgs e )
        {
            // Without a handler nothing happens, including the reordering below.
            if ( OnGalleryToolClicked != null )
            {
                string extraCmdString = GalleryItemExtraCmdString.GetExtraCmdString(e.Item);
                OnGalleryToolClicked( this, new GalleryToolClickedEventArgs( e.Item.Key, e.Item.Tag, extraCmdString ) );

                // Move image to the top.
                int newIndex = galleryTool_.Items.IndexOf( e.Item);
                // The item and its original index move to the front together; e.g. Order [0,1,2]
                // with a click at position 2 becomes [2,0,1]. Reading Order rather than _order
                // fills in the identity order if it is still empty.
                galleryTool_.Items.Move( newIndex, 0 );
                int value = Order[ newIndex ];
                _order.RemoveAt( newIndex );
                _order.Insert( 0, value );
                // Redraws so the new order shows.
                galleryTool_.InvalidateVisual();
            }
        }
    }
}
