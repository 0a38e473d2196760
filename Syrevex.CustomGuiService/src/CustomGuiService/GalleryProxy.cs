using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.Core;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// Wraps a Gallery built from layout XML, shown as a single GalleryTool inside the parent's
    /// MenuTool.
    /// </summary>
    public class GalleryProxy: TipableControlProxy, IGuiGallery, IGAMLElementReader, IParentable
    {
        public GalleryProxy()
        { }

        private IGuiControl _parent;
        public IGuiControl Parent
        {
            get
            {
                return _parent;
            }
            set
            {
                _parent = value;
                // Parent may be set before or after ReadElement, and either way the menu gets the
                // gallery's preview flag. Only a MenuTool parent is taken up, and a null value
                // throws here.
                if ( value.Control is MenuTool )
                {
                    _gallery.menuTool_ = (MenuTool)value.Control;
                    _gallery.menuTool_.ShouldDisplayGalleryPreview = _gallery.ShouldDisplayGalleryPreview;
                }
            }
        }
        /// <summary>
        /// Replaced by ReadElement, so anything set on the proxy before reading is dropped.
        /// </summary>
        private Gallery _gallery = new Gallery();

        /// <summary>
        /// Forwards to the current gallery. The list is reordered as items are clicked, so it holds
        /// the last click order.
        /// </summary>
        public List< int > Order
        {
            get { return _gallery.Order; }
            set { _gallery.Order = value; }
        }

        public string GalleryHandler
        {
            get { return _gallery.GalleryHandler; }
            set { _gallery.GalleryHandler = value; }
        }


        /// <summary>
        /// Forwards to the current gallery, so handlers added before ReadElement stay on the
        /// replaced gallery and never fire.
        /// </summary>
        public event GalleryToolClicked OnGalleryToolClicked
        {
            add { _gallery.OnGalleryToolClicked += value; }
            remove { _gallery.OnGalleryToolClicked -= value; }
        }

        public void ReadElement( XmlNode element, IGAMLUtils utils, Assembly assy )
        {
            // A fresh gallery on each read, so reading twice does not append groups or items to
            // the old tool.
            _gallery = new Gallery();

            // Unknown attributes are ignored. Number and flag attributes use int.Parse and
            // bool.Parse, which throw FormatException on text they cannot parse.
            foreach ( XmlAttribute attribute in element.Attributes )
            {
                switch ( attribute.Name )
                {
                    
                    case "i18n_Text":
                        _gallery.i18n_Text = attribute.Value;
                        break;
                    
                    case "GalleryHandler":
                        _gallery.GalleryHandler = attribute.Value;
                        break;

                    case "Ref":
                        _gallery.Ref = attribute.Value;
                        break;

                    case "Name":
                        _gallery.Name = attribute.Value;
                        break;

                    case "Image":
                        _gallery.Image = attribute.Value;
                        break;

                    case "MaxDropDownColumns":
                        _gallery.MaxDropDownColumns = int.Parse(attribute.Value);
                        break;

                    case "MaxPreviewColumns":
                        _gallery.MaxPreviewColumns = int.Parse(attribute.Value);
                        break;

                    case "MinDropDownColumns":
                        _gallery.MinDropDownColumns = int.Parse(attribute.Value);
                        break;

                    case "MinPreviewColumns":
                        _gallery.MinPreviewColumns = int.Parse(attribute.Value);
                        break;

                    case "PreferredDropDownColumns":
                        _gallery.PreferredDropDownColumns = int.Parse(attribute.Value);
                        break;

                    case "ShouldDisplayGalleryPreview":
                        _gallery.ShouldDisplayGalleryPreview = bool.Parse(attribute.Value);
                        break;

                }
            }

            //read in nested elements of galleries
            foreach ( XmlNode element1 in element ) 
            {
                // Direct children are groups and their children are items. XML comments are
                // skipped at both levels.
                if ( element1 is XmlComment ) continue;

                GalleryGroup galleryGroup = new GalleryGroup();
                string i18nText = utils.GetAttribute(element1, "i18n_Text", true);
                galleryGroup.i18n_Text = i18nText;
                _gallery.groups.Add(galleryGroup);

                foreach ( XmlNode element2 in element1)
                {
                    if ( element2 is XmlComment ) continue;

                    GalleryItem galleryItem = new GalleryItem();
                    string i18nText2 = utils.GetAttribute(element2, "i18n_Text", true);
                    galleryItem.i18n_Text = i18nText2;

                    string image = utils.GetAttribute(element2, "Image", true);
                    galleryItem.Image = image;

                    string extraCmdString = utils.GetAttribute(element2, "ExtraCmdString", true);
                    galleryItem.ExtraCmdString = extraCmdString;

                    
                    galleryGroup.GalleryItem.Add( galleryItem);
                }
            }

            // If the parent came first, its menu is picked up here and gets the flag just read,
            // since the fresh gallery had neither.
            if ( _parent != null)
            {
                _gallery.menuTool_ = _parent.Control as MenuTool;
                _gallery.menuTool_.ShouldDisplayGalleryPreview = _gallery.ShouldDisplayGalleryPreview;
            }

            // Each group is titled before its items are added. Items go into the tool in XML
            // order, which fixes the indices Order refers to, and each group lists its items by
            // Key.
            foreach ( GalleryGroup group in _gallery.groups)
            {
                
                group.update(utils, assy);

                foreach ( GalleryItem item in group.GalleryItem)
                {
                    _gallery.galleryTool_.Items.Add(item.galleryItem_);
                    group.galleryItemGroup_.ItemKeys.Add(item.Key);
                    // Resolves the image path and the translated text now that both attributes
                    // have been read.
                    item.updateImageSource(utils, assy);
                }

                _gallery.galleryTool_.Groups.Add(group.galleryItemGroup_);
            }
            // A MenuTool parent must be known by this point, since menuTool_ comes only from the
            // parent.
            _gallery.menuTool_.Items.Add(_gallery.galleryTool_);
            // The caption is taken from i18n_Text after all attributes have been read.
            _gallery.update(utils, assy);
        }



        /// <summary>
        /// Does nothing, because all setup happens in ReadElement.
        /// </summary>
        public void PostRead ( IGAMLUtils utils ) { }



        #region IGuiControl members

        public event Clicked OnClicked;

       

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>The command.</value>
        public string Command
        {
            get
            {
                // Null when no command is set or the command is not an IGuiCommand.
                IGuiCommand c = _gallery.Command as Syrevex.Shared.UI.WPF.GAMLInterfaces.IGuiCommand;
                if (c != null)
                    return c.RefName;
                else return null;
            }
            set
            {
                IGuiCommand guiCmd = _gallery.Command as Syrevex.Shared.UI.WPF.GAMLInterfaces.IGuiCommand;

                // a Command may be set before the Command component is fully ramped up,
                // so guiCmd could be null at this point; create it from the RefName
                if (guiCmd == null)
                {
                    guiCmd = Syrevex.Shared.Core.ComponentServices.Svc<IGUICommandFactory>.Value.newCommand(value);
                    _gallery.Command = guiCmd as ICommand;
                }

                // On the given IGuiCommand
                if (guiCmd != null)
                {
                    // set the RefName to the given value
                    guiCmd.RefName = value;

                    // Because of command initialization order, the LargeImage may be null, the Caption may be null, etc.
                    if (_gallery.LargeImage != null)
                    {
                        guiCmd.Image = _gallery.LargeImage;
                    }
                    // in this case, the Command is setup enough to have an image, but the button does not
                    // so in this case because the Image has not been set, default the image to be the same as the command
                    else if (guiCmd.Image != null)
                    {
                        _gallery.LargeImage = guiCmd.Image;
                    }

                    // Ref falls back to the command's text only when none was read from the XML.
                    if (_gallery.Ref == null)
                     {
                         _gallery.Ref = guiCmd.Text;
                     }

                    ToolTipId = value; //this is necessary so that the ToolTip service knows which IGuiCommand to ask for the ToolTip url
                }
            }
        }

        /// <summary>
        /// Binds the command.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="path">The path.</param>
        public void BindCommand(object source, string path)
        {
            this.SetBinding(source,
                            path,
                            typeof(string),
                            Gallery.CommandProperty,
                            "Gallery.BindCommand");
        }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        public System.Windows.Media.ImageSource Image
        {
            get { return _gallery.LargeImage; }
            set
            {
                _gallery.LargeImage = value;
                // if the button has a command, then set the command's image
                IGuiCommand guiCmd = _gallery.Command as IGuiCommand;
                if (guiCmd != null)
                {
                    // Keeps the command's image in step with the gallery's, the same way the
                    // Command setter does.
                    guiCmd.Image = value;
                }
            }
        }

        /// <summary>
        /// Binds the image.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="path">The path.</param>
        public void BindImage(object source, string path)
        {
            this.SetBinding(source,
                            path,
                            typeof(System.Windows.Media.ImageSource),
                            Gallery.CaptionProperty,
                            "Gallery.BindImage");
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get  { return _gallery.Name;  }
            set  { _gallery.Name = value; }
        }


        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get  { return _gallery.i18n_Text;  }
            set  { _gallery.i18n_Text = value; }
        }

        /// <summary>
        /// Binds the text.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="path">The path.</param>
        public void BindText(object source, string path)
        {
            this.SetBinding(source,
                            path,
                            typeof(string),
                            Gallery.CaptionProperty,
                            "Gallery.BindText");
        }
        #endregion IGuiControl members

        #region ICloneable Members
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override IGuiControl Clone()
        {
            // The clone comes from the IGuiGallery service, not from copying this Gallery, so only
            // the values and bindings listed here carry over.
            IGuiGallery clone = Syrevex.Shared.Core.ComponentServices.Svc<IGuiGallery>.Value;
            clone.Name = Name;
            clone.Size = Size;
            clone.GalleryHandler = GalleryHandler;
            clone.Text = Text;
            clone.Image = Image;
            clone.Command = Command;

            // Bindings are looked up on the inner GalleryTool. A bound command is re-bound to the
            // same source and path; otherwise the plain value is copied.
            Binding bind = BindingOperations.GetBinding(_gallery.galleryTool_, Gallery.CommandProperty);
            if ( bind != null ) clone.BindCommand(bind.Source, bind.Path.Path);
            else if ( Command != null ) clone.Command = Command;

            // The enabled state carries over only as a binding.
            bind = BindingOperations.GetBinding(_gallery.galleryTool_, UIElement.IsEnabledProperty);
            if ( bind != null ) clone.BindEnabled(bind.Source, bind.Path.Path);
            return clone;
        }
        #endregion
    }
}
