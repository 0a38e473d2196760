/*
 * Implements the helper services that GAML element readers use while reading: attribute lookup,
 * localized text, image loading and command creation. GetImage picks its source by the prefix of
 * the image string, and the other helpers forward to services found through the component
 * registry.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using System.Xml;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class GAMLUtils : Syrevex.Shared.UI.WPF.GAMLInterfaces.IGAMLUtils
    {
        /// <summary>
        /// Compares names exactly and returns the first match's text; a missing attribute yields
        /// null unless required, in which case the exception includes the parent's inner text to
        /// help locate the element.
        /// </summary>
        public string GetAttribute(XmlNode element, string key, Boolean required)
        {
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (attribute.Name == key)
                {
                    return attribute.InnerText;
                }
            }
            if (required)
            {
                throw new Exception(string.Format("Element {0} is missing the required attribute {1}. Parent inner text is: {2}", element.Name, key, element.ParentNode.InnerText));
            }
            else
            {
                return null;
            }
        }
        public string i18n(string id)
        {
            return Syrevex.Shared.Interop.Services.I18n.Value(id);
        }
        public System.Windows.Media.ImageSource GetImage(string img, Assembly assy)
        {
            ImageSource src;
            // Prefix lengths drive the Substring calls: "localresource:" is 14 characters,
            // "resource:" 9, "file:" 5 and "adpresource:" 12.
            if (img.StartsWith("localresource:"))
            {
                if (assy == null)
                {
                    throw new Exception(string.Format("Attempting to use an image resource from null assembly at \"{0}\"", img));
                }
                String localresource = img.Substring(14);
                string path = "pack://application:,,,/" + assy.GetName().Name + ";component/" + localresource;
                Uri uri = new Uri(path);
                src = new System.Windows.Media.Imaging.BitmapImage(uri);
            }
            else if (img.StartsWith("resource:"))
            {
                //resources are referenced by resource keys, so:

                try
                {
                    String gridname = img.Substring(9);
                    // The remainder is an application resource key; a missing key falls back to
                    // the question-mark image from this library instead of failing.
                    src = Application.Current.FindResource(gridname) as ImageSource;
                }
                catch (System.Windows.ResourceReferenceKeyNotFoundException)
                {
                    string path = "pack://application:,,,/ADPUtils;component/images/questionmark.png";
                    Uri uri = new Uri(path);
                    src = new System.Windows.Media.Imaging.BitmapImage(uri);
                }
            }
            else if (img.StartsWith("file:"))
            {
                String imgPath = img.Substring(5);
                // The remainder must be an absolute URI or path, since the Uri is built without a
                // base.
                Uri uri = new Uri(imgPath);
                src = new System.Windows.Media.Imaging.BitmapImage(uri);
            }
            else
            {
                // Any other string, with an optional adpresource: prefix stripped, is resolved
                // through ImageStoreConverter.
                string fixedResource = img;
                //Sometimes gamls ext files prefix the resource with a keyword --
                if (img.StartsWith("adpresource:"))
                {
                    fixedResource = img.Substring(12);
                }
                var converter = new Syrevex.Shared.Interop.Services.Wpf.ImageStoreConverter();
                src = converter.Convert(fixedResource, null, null, null) as ImageSource;
            }
            return src;
        }

        public Syrevex.Shared.UI.WPF.GAMLInterfaces.IGuiCommand newCmd(string refName)
        {
            // Resolves the command factory service on each call and delegates creation by
            // reference name.
            var cmdF = Syrevex.Shared.Core.ComponentServices.Svc<Syrevex.Shared.UI.WPF.GAMLInterfaces.IGUICommandFactory>.Value;
            return cmdF.newCommand(refName);
        }
    }
}
