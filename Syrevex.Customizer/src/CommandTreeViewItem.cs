/*
 * Tree item that holds a ribbon XML node and keeps its Size and Image attributes in step with the
 * chosen icon size. Setting Node caches those attributes and restores any stashed OriginalImage.
 * Reading Node writes the current size back. NodeForSave strips Size and stashes Image as
 * OriginalImage when the item is name-only, so a save and reload brings the image back.
 */
using System.Windows.Controls;
using System.Xml;

namespace Syrevex.Customizer
{
	class CommandTreeViewItem : TreeViewItem
	{
		public enum Size { Large, Small, NameOnly, ImageOnly };

		private Size _size = Size.NameOnly;
		public Size IconSize
		{
			get { return _size; }
			set { _size = value; }
		}

		/// <summary>
		/// Gives the value written to the Size attribute; NameOnly maps to null, which means no
		/// Size is written.
		/// </summary>
		public string IconSizeString
		{
			get
			{
				switch (IconSize)
				{
					case Size.Large:
						return "Large";
					case Size.Small:
						return "Small";
					case Size.NameOnly:
						return null;
					case Size.ImageOnly:
						return "ImageOnly";
				}
				return null;
			}
		}

		private XmlNode _node;
		private XmlAttribute _imageAttribute;
		private XmlAttribute _sizeAttribute;

		public XmlNode Node
		{
			// Reading this has a side effect, because Update may add or change the node's Size
			// attribute.
			get { this.Update();  return _node; }
			set { _node = value; FindAttributes(); }
		}

		// This is used when a children-derived item is restored to NameOnly
		public XmlNode NodeForSave
		{
			get
			{
				if (this.IconSize == Size.NameOnly)
				{
					if (_sizeAttribute != null)
					{
						_node.Attributes.Remove(_sizeAttribute);
					}
					if (_imageAttribute != null)
					{
						XmlDocument doc = _node.OwnerDocument;
						XmlAttribute attr = doc.CreateAttribute("OriginalImage");
						attr.Value = _imageAttribute.Value;
						_node.Attributes.Remove(_imageAttribute);
						_node.Attributes.Append(attr);
					}
				}
				return _node;
			}
		}

		/// <summary>
		/// Requires _node to be set first. Example: a node saved with OriginalImage="a.png" gets
		/// Image="a.png" back. Because XmlAttributeCollection.Append replaces a same-named
		/// attribute, this also replaces any existing Image.
		/// </summary>
		private void FindAttributes()
		{
			_sizeAttribute = null;
			_imageAttribute = null;
			XmlAttribute origImageAttribute = null;
			foreach (XmlAttribute attr in _node.Attributes)
			{
				if (attr.Name == "Size")
				{
					_sizeAttribute = attr;
				}
				if (attr.Name == "Image")
				{
					_imageAttribute = attr;
				}
				if (attr.Name == "OriginalImage")
				{
					origImageAttribute = attr;
				}
			}
			if (origImageAttribute != null)
			{
				XmlDocument doc = _node.OwnerDocument;
				_imageAttribute = doc.CreateAttribute("Image");
				_imageAttribute.Value = origImageAttribute.Value;
				_node.Attributes.Remove(origImageAttribute);
				_node.Attributes.Append(_imageAttribute);
			}
		}

		private void Update()
		{
			if (_node == null)
				return;

			// NameOnly writes no Size; when the node had no Size, a new Size attribute is appended
			// holding IconSizeString.
			if (IconSizeString == null)
				return;
			// Example: IconSize Small on a node with no Size appends Size="Small" and caches it,
			// so later calls edit that same attribute.
			if (_sizeAttribute != null)
			{
				_sizeAttribute.Value = IconSizeString;
			}
			else
			{
				XmlDocument doc = _node.OwnerDocument;
				XmlAttribute attr = doc.CreateAttribute("Size");
				attr.Value = IconSizeString;
				_node.Attributes.Append(attr);
				_sizeAttribute = attr;
			}
		}
	};
}
