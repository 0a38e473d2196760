/*
 * Builds one horizontal list row for a ribbon command node, made of a 16×16 icon from the node
 * plus its display text. The row is indented 20 units when nested under a menu. It keeps the node
 * so callers can read it or get a detached deep copy.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Windows.Media;

namespace Syrevex.Customizer
{
	class CustomCommandItem : StackPanel
	{
		private XmlNode _node;
		private ImageSource _imageSource;
		private Image _image;
		private bool _indent;

		public CustomCommandItem(XmlNode node, bool indent)
		{
			string s = "";
			// Menu nodes without an i18n_Text attribute take their text from their first child
			// instead; such a menu with no children keeps an empty label.
			if (node.Name == "Menu")
			{
				if (!GAMLUtilities.FindAttributeValue(node, "i18n_Text", ref s))
				{
					if (node.ChildNodes.Count > 0)
					{ // for some reason Menu is custom...
                        s = GAMLUtilities.GetText(node.ChildNodes[0], true, true);
					}
				}
				else
				{
                    s = GAMLUtilities.GetText(node, false, true);
				}
			}
			else
			{
                s = GAMLUtilities.GetText(node, false, true);
			}
			_imageSource = GAMLUtilities.GetImage(node);
			_node = node;
			this.Orientation = Orientation.Horizontal;
			_image = new Image();
			_image.Width = 16.0;
			_image.Height = 16.0;
			_image.Source = _imageSource;
			this.Children.Add(_image);
			if (indent)
			{
				this.Margin = new Thickness(20.0, 2.0, 0.0, 0.0);
			}
			else
			{
				this.Margin = new Thickness(0.0, 2.0, 0.0, 0.0);
			}
			_indent = indent;
			TextBlock text = new TextBlock();
			text.Margin = new Thickness(2.0);
			text.Text = s;
			this.Children.Add(text);
		}

		public ImageSource Image
		{
			get { return _imageSource; }
			set { _imageSource = value; _image.Source = _imageSource; }
		}

		public XmlNode Node
		{
			get { return _node; }
		}

		/// <summary>
		/// ImportNode on the owning document returns a deep copy that is not attached to any
		/// parent.
		/// </summary>
		public XmlNode ImportNode()
		{
			XmlDocument doc = _node.OwnerDocument;
			return doc.ImportNode(_node, true);
		}
	}
}
