/*
 * Helpers handed to element readers: make a command from a reference name, read an XML attribute,
 * map an id via i18n, fetch an image.
 */
using System;
using System.Xml;
using System.Windows.Media;
using System.Reflection;

namespace Syrevex.Shared.UI.WPF.GAMLInterfaces
{
    public interface IGAMLUtils
    {
        IGuiCommand newCmd(String refName);
        String GetAttribute(XmlNode element, String key, bool required = true);
        String i18n(String id);
        ImageSource GetImage(String refName, Assembly assy = null);
    }
}
