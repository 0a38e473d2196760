/*
 * A WPF menu item that owns its own ADPCommand and feeds three string dependency properties into
 * it. RefName, Sensitive and Image each have a change callback that reads the item's Command as an
 * ADPCommand and copies the new value across, so these callbacks rely on Command still being that
 * ADPCommand. RefName also fills a missing header from the command's CommandName. Image resolves a
 * named image through IGAMLUtils, falls back to a random-colored 16x16 bitmap, and then sets the
 * result as the icon.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.UIElements;
using Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Specialization of Menu Item using ADPCommand
    /// </summary>
    public class ADPMenuItem : MenuItem
    {
        private static DependencyProperty RefNameProperty;
        private static DependencyProperty SensitiveProperty;
        private static DependencyProperty ImageProperty;

        /// <summary>
        /// Registers the three properties with their change callbacks. Overriding DefaultStyleKey
        /// makes WPF look up a style keyed by ADPMenuItem instead of reusing the MenuItem style.
        /// </summary>
        static ADPMenuItem()
        {
            RefNameProperty = DependencyProperty.Register("RefName", typeof(string), typeof(ADPMenuItem),
                                new PropertyMetadata(OnRefAdded));
            SensitiveProperty = DependencyProperty.Register("Sensitive", typeof(string), typeof(ADPMenuItem),
                                new PropertyMetadata(OnSensAdded));
            ImageProperty = DependencyProperty.Register("Image", typeof(string), typeof(ADPMenuItem),
                                new PropertyMetadata(OnImageAdded));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ADPMenuItem), new FrameworkPropertyMetadata(typeof(ADPMenuItem)));
        }

        /// <summary>
        /// Type of command to open a generic ADP panel.
        /// </summary>
        public ADPMenuItem()
        {
            // Each item gets a separate command instance. Passing the item itself as
            // CommandParameter hands the invoking menu item to that command.
            Command = new ADPCommand();
            CommandParameter = this;
        }

        /// <summary>
        /// This is overidden to set the size of the actual icon
        /// </summary>
        public override void OnApplyTemplate()
        {
            // get the icon
            var icon = this.Template.FindName("GlyphPanel", this) as Border;
            if (icon != null)
            {
                // Sizes the template's GlyphPanel to two units less than the item height, so an
                // item with Height 24 gets a 22 by 22 icon area.
                icon.Width = this.Height - 2;
                icon.Height = this.Height - 2;
            }
            base.OnApplyTemplate();
        }

        public static string GetRefName(DependencyObject sender)
        {
            return ((string)sender.GetValue(RefNameProperty));
        }

        public static void SetRefName(DependencyObject sender, string Value)
        {
            sender.SetValue(RefNameProperty, Value);
        }

        public static string GetSensitive(DependencyObject sender)
        {
            return ((string)sender.GetValue(SensitiveProperty));
        }

        public static void SetSensitive(DependencyObject sender, string Value)
        {
            sender.SetValue(SensitiveProperty, Value);
        }

        public static string GetImage(DependencyObject sender)
        {
            return ((string)sender.GetValue(ImageProperty));
        }

        public static void SetImage(DependencyObject sender, string Value)
        {
            sender.SetValue(ImageProperty, Value);
        }

        /// <summary>
        /// Passes through to the command's ExtraString. It returns null and ignores assignments
        /// when Command is not an ADPCommand.
        /// </summary>
        public string ExtraCmdString
        {
            get
            {
                ADPCommand command = Command as ADPCommand;
                return (command != null) ? command.ExtraString : null;
            }

            set
            {
                ADPCommand command = Command as ADPCommand;
                if (command != null)
                    command.ExtraString = value;
            }
        }

        private static void OnRefAdded(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ADPMenuItem menuItem = sender as ADPMenuItem;
            string refName = e.NewValue as string;
            ADPCommand command = menuItem.Command as ADPCommand;

            command.RefName = refName;

            // if there is no name, make the command's name for it.
            if (menuItem.Header == null)
            {
                // This only runs while Header is null, so an explicit header wins, and a header
                // filled here is not updated when RefName changes later.
                menuItem.Header = command.CommandName;
                // A null or empty CommandName leaves no usable text, so a fixed placeholder header
                // is used instead.
                if (string.IsNullOrEmpty(menuItem.Header as string))
                {
                    menuItem.Header = "FIXME";
                }
            }
        }

        private static void OnSensAdded(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ADPMenuItem menuItem = sender as ADPMenuItem;
            string sensName = e.NewValue as string;
            ADPCommand command = menuItem.Command as ADPCommand;

            command.SensName = sensName;
        }

        private static void OnImageAdded(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ADPMenuItem menuItem = sender as ADPMenuItem;
            string imageName = e.NewValue as string;
            ADPCommand command = menuItem.Command as ADPCommand;

            int width = 16, height = 16;
            IGAMLUtils utils = Svc<IGAMLUtils>.Value;

            // first try to get the exact named image

            try
            {
                // Treating a null name as a failure routes it into the same fallback as a failed
                // lookup.
                if (imageName == null)
                {
                    throw new NullReferenceException();
                }
                command.ImageSource = utils.GetImage(imageName, null);
            }
            catch
            {
                PixelFormat pf = PixelFormats.Bgr32;
                // Stride is whole bytes per row: (16 * 32 + 7) / 8 = 64 for Bgr32, so the buffer
                // holds 64 * 16 = 1024 bytes.
                int stride = (width * pf.BitsPerPixel + 7) / 8;
                byte[] pixels = new byte[stride * height];

                // Try to create a random color pixel array image.
                Random random = new Random();
                // Fills every pixel with random bytes, so each fallback icon looks different.
                random.NextBytes(pixels);

                // Create a dummy image.
                BitmapSource image = BitmapSource.Create(
                        width,
                        height,
                        96,
                        96,
                        pf,
                        null,
                        pixels,
                        stride);

                command.ImageSource = image;
            }

            // we need this image to set the initial size
            Image img = new Image();
            // Only the width is fixed at 16; the height is left for the Image to work out from its
            // source.
            img.Width = width;
            img.Source = command.ImageSource;

            menuItem.Icon = img;
        }
    }
}
