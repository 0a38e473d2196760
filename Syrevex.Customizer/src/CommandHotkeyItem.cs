/*
 * Builds one horizontal row for a hotkey list out of a 16×16 icon taken from the node, a
 * fixed-width label, a 1-unit spacer and the hotkey text. It keeps the source XML node so callers
 * can read it or copy it. Setting Hotkey later rewrites the fourth child in place.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Windows.Media;

namespace Syrevex.Customizer
{
	class CommandHotkeyItem : StackPanel
	{
		private XmlNode _node;
		private ImageSource _imageSource;
		private Image _image;
		private bool _indent;
        private string _hotkey;

		/// <summary>
		/// The child order is always image, label, spacer, hotkey, and the Hotkey setter relies on
		/// the hotkey text sitting at index 3.
		/// </summary>
		public CommandHotkeyItem(XmlNode node, bool indent, string hotkey)
		{
			string s = GAMLUtilities.GetText(node, false, true);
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
			// The fixed 185-unit label width places the hotkey text at the same offset on every
			// row, whatever the label length.
			text.Width = 185.0;
			text.Margin = new Thickness(2.0);
			text.Text = s;
			this.Children.Add(text);    // Add label

			Border spacer = new Border();
			spacer.Width = 1.0;
			this.Children.Add(spacer);
            
            text = new TextBlock();
			text.Margin = new Thickness(2.0);
            text.Text = hotkey;
            _hotkey = hotkey;
			this.Children.Add(text);  // Add hotkey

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
		/// Calling XmlDocument.ImportNode on the node's own document yields a deep copy owned by
		/// that document but not attached to any parent.
		/// </summary>
		public XmlNode ImportNode()
		{
			XmlDocument doc = _node.OwnerDocument;
			return doc.ImportNode(_node, true);
		}

        public string Hotkey
        {
            get { return _hotkey; }
            set 
            {
                // If child 3 is not a TextBlock, the new value is dropped and the stored hotkey
                // stays unchanged.
                TextBlock hotkeyBlock = this.Children[3] as TextBlock;
                if ( hotkeyBlock != null )
                {
                    _hotkey = value;
                    hotkeyBlock.Text = _hotkey;
                }
            }
        }
	};
}
