using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml;
using System.IO;
using System.Windows.Media.Effects;
using System.Windows.Input;
using Microsoft.Win32;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Apps.Generic.ADPUtils;

namespace Syrevex.Customizer
{
    internal class GAMLUtilities
    {
        public static void GetApplicationSpecifics(ref string gamlPath, ref ImageSource defaultIcon)
        {
            IGAMLUtils gAMLUtils = Syrevex.Shared.Core.ComponentServices.Svc<IGAMLUtils>.Value;
            DirectoryInfo configDir = Syrevex.Shared.Interop.Services.DirectoryFinder.findDir("config");

            IGAMLCustomizationService gamlCustomization = Syrevex.Shared.Core.ComponentServices.Svc<IGAMLCustomizationService>.Value;

            System.Reflection.Assembly ass = System.Reflection.Assembly.GetEntryAssembly();
            defaultIcon = gAMLUtils.GetImage( gamlCustomization.ImagePath, ass );
            gamlPath = Path.Combine(gamlCustomization.RootFolderPath, gamlCustomization.MainFileName);
        }

        public static bool FindAttributeValue(XmlNode node, string name, ref string value)
        {
            if ((node == null) || (name == null))
            {
                return false;
            }

            // On a null node or a null name, value is left unchanged. Otherwise it is reset to
            // null before the search, so a miss also clears it.
            value = null;
            foreach (XmlAttribute a in node.Attributes)
            {
                if (a.Name == name)
                {
                    value = a.Value;
                    return true;
                }
            }

            return false;
        }

        public static string GetText(XmlNode node, bool ignoreCustomizerName, bool translate)
        {
            // This is the order of preference: the first attribute present wins. With
            // ignoreCustomizerName set, the first entry is replaced by "i18n_Text", so that name
            // is simply tried twice.
            string[] textNames = { "CustomizerName", "i18n_Text", "Text", "Ref", "Name" };
            if (ignoreCustomizerName)
            {
                textNames[0] = "i18n_Text";
            }

            string text = "";

            foreach (string name in textNames)
            {
                if (FindAttributeValue(node, name, ref text))
                {
                    // Only i18n_Text values are passed through I18n; the other attributes are
                    // returned as written.
                    if (name == "i18n_Text" && translate)
                    {
                        return Syrevex.Shared.Interop.Services.I18n.Value(text);
                    }
                    return text;
                }
            }

            // Returned when the node is null, the name is null, or none of the attributes are
            // present.
            return "<Unknown>";
        }

        public static ImageSource GetImage(XmlNode node)
        {
            string iconName = null;

            if (node != null)
            {
                // Whichever of Image or OriginalImage comes first in document order wins; neither
                // takes priority over the other.
                foreach (XmlAttribute a in node.Attributes)
                {
                    if (a.Name == "Image")
                    {
                        iconName = a.Value;
                        break;
                    }
                    else if (a.Name == "OriginalImage")
                    {
                        iconName = a.Value;
                        break;
                    }
                }
            }

            if (iconName != null)
            {
                return GetImageSource(iconName);
            }

            return null;
        }

        public static string GetImageSourceString(XmlNode node)
        {
            if (node != null)
            {
                foreach (XmlAttribute a in node.Attributes)
                {
                    if (a.Name == "Image")
                    {
                        return a.Value;
                    }
                }
            }

            return null;
        }

        public static CommandTreeViewItem.Size GetIconSize(XmlNode node)
        {
            bool found = false;

            // A node with no usable Size value falls back to Small when it has an Image, and to
            // NameOnly otherwise. An unrecognised Size value is ignored and the loop keeps
            // scanning.
            foreach (XmlAttribute attrib in node.Attributes)
            {
                if (attrib.Name == "Size")
                {
                    if (attrib.Value == "Large")
                    {
                        return CommandTreeViewItem.Size.Large;
                    }
                    else if (attrib.Value == "Small")
                    {
                        return CommandTreeViewItem.Size.Small;
                    }
                    else if (attrib.Value == "ImageOnly")
                    {
                        return CommandTreeViewItem.Size.ImageOnly;
                    }
                }
                else if (attrib.Name == "Image")
                {
                    found = true;
                }
            }

            if (found)
            {
                return CommandTreeViewItem.Size.Small;
            }

            return CommandTreeViewItem.Size.NameOnly;
        }

        public static PhaseVisibility GetPhaseVisibility(XmlNode node)
        {
            if (node == null || node.Attributes == null)
            {
                return new PhaseVisibility("All");
            }

            foreach (XmlAttribute attrib in node.Attributes)
            {
                if (attrib.Name == "Visibility")
                {
                    try
                    {
                        string value = attrib.Value;

                        // These fixed values are matched before the generic "@Source.Member"
                        // parsing, because those two data sources have their own phase names
                        // instead of a DataSource lookup.
                        if (value == "False")
                        {
                            return new PhaseVisibility("");
                        }

                        if (value == "True")
                        {
                            return new PhaseVisibility("All");
                        }

                        if (value == "@SketchProfileTabVisibility.Value")
                        {
                            return new PhaseVisibility("Edit Sketch");
                        }

                        if (value == "@ExitFeaturesToggle.Value")
                        {
                            return new PhaseVisibility("Exit Features Toggle");
                        }

                        // Remove the '@'
                        value = value.Substring(1);

                        // Get the first segment of the expression
                        value = value.Substring(0, value.IndexOf('.'));

                        // Find that data source's phase names
                        XmlDocument doc = node.OwnerDocument;
                        // Only the part of the expression between '@' and the first '.' is kept,
                        // so "@Foo.Value" looks up the DataSource whose Key is "Foo". If no
                        // DataSource has that key, dataSource is null and the catch below turns
                        // that into "All".
                        XmlNode dataSource = doc.SelectSingleNode("/GAML/Tabs/DataSource[@Key='" + value + "']");
                        string phaseAttrib = "";
                        string licenseAttrib = "";

                        foreach (XmlAttribute dataSourceAttrib in dataSource.Attributes)
                        {
                            // Note: there's an old attribute, "PhaseName", from before multiple
                            // phases were allowed - in other words, don't confuse our use of
                            // "PhaseNames" with the singular version.
                            if (dataSourceAttrib.Name == "PhaseNames" || dataSourceAttrib.Name == "PhaseName")
                            {
                                phaseAttrib = dataSourceAttrib.Value;
                            }

                            if (dataSourceAttrib.Name == "LicenseNames" || dataSourceAttrib.Name == "LicenseName")
                            {
                                licenseAttrib = dataSourceAttrib.Value;
                            }
                        }

                        string visib = "";

                        // Phases come first and licences second, joined by a comma, for example
                        // "Scan,Curve" plus "Pro" gives "Scan,Curve,Pro". PhaseVisibility maps
                        // licence names that match no phase to None.
                        if (phaseAttrib.Length > 0)
                        {
                            visib += phaseAttrib;
                        }

                        if (licenseAttrib.Length > 0)
                        {
                            if (visib.Length > 0)
                            {
                                visib += ",";
                            }
                            visib += licenseAttrib;
                        }

                        return new PhaseVisibility(visib);
                    }
                    catch
                    {
                        // If too ugly to parse, use "All"
                        return new PhaseVisibility("All");
                    }
                }
            }

            // Default to "All"
            return new PhaseVisibility("All");
        }

        public static bool LicenseAvailable(XmlNode node)
        {
            string free = "";
            foreach (XmlAttribute a in node.Attributes)
            {
                if (a.Name == "Visibility")
                {
                    free = a.Value;
                }
            }

            if (free == "" || free == "True" || free == "False")
            {
                return true;
            }

            // Remove the '@'
            free = free.Replace("@", "");
            // Only look at the first of two parts
            int endingPoint = free.LastIndexOf('.');
            // LastIndexOf keeps everything before the final '.'. This differs from
            // GetPhaseVisibility, which cuts at the first '.'. A value with no '.' gives -1 here
            // and Substring throws.
            free = free.Substring(0, endingPoint);

            XmlDocument doc = node.OwnerDocument;

            string xPath = "/GAML/Tabs/DataSource[@Key='" + free + "']";
            XmlNodeList dataSources = doc.SelectNodes(xPath);

            // When the key matches no DataSource or more than one, the licence is treated as
            // available. The same applies when there is no Visibility attribute, or when it is a
            // plain True or False.
            if (dataSources.Count == 0 || dataSources.Count > 1)
            {
                return true;
            }

            XmlNode dataSource = dataSources[0];
            string type = "Syrevex.Apps.Generic.ADPUtils.PhaseAndLicenseChecker";
            string licenses = "";

            foreach (XmlAttribute a in dataSource.Attributes)
            {
                // A DataSource of any other Type is not checked for a licence and counts as
                // available. If the attribute order puts Type after LicenseNames, the check still
                // returns true as soon as Type differs.
                if (a.Name == "Type" && a.Value != type)
                {
                    return true;
                }

                if (a.Name == "LicenseNames")
                {
                    licenses = a.Value;
                }
            }

            if (licenses == "")
            {
                return true;
            }

            // Only the plural "LicenseNames" is read here. A DataSource that has only the older
            // "LicenseName" attribute skips the checker and counts as licensed.
            PhaseAndLicenseChecker checker = new PhaseAndLicenseChecker();
            checker.LicenseNames = licenses;
            return checker.HaveLicense;
        }

        public static ImageSource GetImageSource(string reference)
        {
            IGAMLUtils gAMLUtils = Syrevex.Shared.Core.ComponentServices.Svc<IGAMLUtils>.Value;
            try
            {
                // A null reference ends up in the same catch as any failure from GetImage, so the
                // caller always gets null rather than an exception.
                if ( reference == null )
                {
                    throw new NullReferenceException();
                }
                return gAMLUtils.GetImage(reference, null);
            }
            catch
            {
            }

            return null;
        }

        public static string ReadGesture(string gesture)
        {
            // The key is the text after the last '+', so "Ctrl+Oemplus" splits into "Ctrl" and
            // "Oemplus". A gesture with no '+' is returned unchanged, so a bare key like
            // "OemComma" is not translated.
            int keyEnd = gesture.LastIndexOf('+');

            if (keyEnd >= 0)
            {
                string mods = gesture.Substring(0, keyEnd);
                string keyString = gesture.Substring(keyEnd + 1);

                return mods + "+" + GestureKeyStringToReadable(keyString);
            }

            return gesture;
        }

        public static string WriteGesture(string gesture)
        {
            int keyEnd = gesture.LastIndexOf('+');

            if (keyEnd >= 0)
            {
                string mods = gesture.Substring(0, keyEnd);
                string keyString = gesture.Substring(keyEnd + 1);

                return mods + "+" + ReadableToGestureKeyString(keyString);
            }

            return gesture;
        }

        private static string GestureKeyStringToReadable(string gestureKey)
        {
            switch (gestureKey)
            {
                // KeyStroke readings
                case "OemBackslash":
                    return @"\";
                case "OemSemicolon":
                    return ";";
                case "Oemplus":
                    return "Plus";
                case "OemComma":
                    return ",";
                case "Oemminus":
                    return "Minus";
                case "OemPeriod":
                    return ".";
                case "OemQuestion":
                    return "?";
                case "OemTilde":
                    return "~";
                case "OemOpenBrackets":
                    return "[";
                case "OemCloseBrackets":
                    return "]";
                case "OemQuotes":
                    return "\"";

                // Some, but not all, awkward names
                case "PageUp":
                    return "Page Up";
                case "PageDown":
                    return "Page Down";
                case "NumPad0":
                    return "NumPad 0";
                case "NumPad1":
                    return "NumPad 1";
                case "NumPad2":
                    return "NumPad 2";
                case "NumPad3":
                    return "NumPad 3";
                case "NumPad4":
                    return "NumPad 4";
                case "NumPad5":
                    return "NumPad 5";
                case "NumPad6":
                    return "NumPad 6";
                case "NumPad7":
                    return "NumPad 7";
                case "NumPad8":
                    return "NumPad 8";
                case "NumPad9":
                    return "NumPad 9";

                default:
                    return gestureKey;
            }
        }

        private static string ReadableToGestureKeyString(string readable)
        {
            switch (readable)
            {
                case @"\":
                    return "OemBackslash";
                case ";":
                    return "OemSemicolon";
                case ",":
                    return "OemComma";
                case ".":
                    return "OemPeriod";
                case "?":
                    return "OemQuestion";
                case "~":
                    return "OemTilde";
                case "[":
                    return "OemOpenBrackets";
                case "]":
                    return "OemCloseBrackets";
                case "\"":
                    return "OemQuotes";

                // Some, but not all, awkward names
                case "Page Up":
                    return "PageUp";
                case "Page Down":
                    return "PageDown";
                case "Plus":
                    return "Oemplus";
                case "Minus":
                    return "Oemminus";
                // Both "Num Pad 0" and "NumPad 0", the form GestureKeyStringToReadable
                // produces, are accepted here.
                case "Num Pad 0":
                case "NumPad 0":
                    return "NumPad0";
                case "Num Pad 1":
                case "NumPad 1":
                    return "NumPad1";
                case "Num Pad 2":
                case "NumPad 2":
                    return "NumPad2";
                case "Num Pad 3":
                case "NumPad 3":
                    return "NumPad3";
                case "Num Pad 4":
                case "NumPad 4":
                    return "NumPad4";
                case "Num Pad 5":
                case "NumPad 5":
                    return "NumPad5";
                case "Num Pad 6":
                case "NumPad 6":
                    return "NumPad6";
                case "Num Pad 7":
                case "NumPad 7":
                    return "NumPad7";
                case "Num Pad 8":
                case "NumPad 8":
                    return "NumPad8";
                case "Num Pad 9":
                case "NumPad 9":
                    return "NumPad9";

                default:
                    return readable;
            }
        }
    }

    // Built once, as the public converter of CommonResources (006); this copy stays out of the build.
#if CUSTOMIZER_OWN_CONVERTER
    internal class InverseBooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool hasValue = true;

            if (value is bool)
            {
                hasValue = (bool)value;
            }
            else if (value is bool?)
            {
                bool? nullable = (bool?)value;
                // A null bool? counts as true, so the element is collapsed. A value that is not a
                // bool at all also leaves hasValue true, and the element collapses as well.
                hasValue = nullable.HasValue ? nullable.Value : true;
            }

            return hasValue ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
#endif

    public class PhaseVisibility
    {
        /// <summary>
        /// These are bit flags, with each phase on its own bit. All is every bit below the sign
        /// bit, so it also covers any phases added later.
        /// </summary>
        public enum Phase
        {
            None = 0,
            Point = 1,
            Scan = 2,
            Polygon = 4,
            Wrap = 8,
            Curve = 16,
            Result = 32,
            Shape = 64,
            Fashion = 128,
            Cad = 256,
            Blade = 512,
            Plugin = 1024,
            HardProbePlugin = 2048,
            EditSketch = 4096,
            ExitFeaturesToggle = 8192,
            All = 0x7FFFFFFF
        }

        private Phase _phase;

        private Phase StringToPhase(string phase)
        {
            switch (phase)
            {
                case "True":
                    return Phase.All;
                case "False":
                    return Phase.None;
                case "Point":
                    return Phase.Point;
                case "Scan":
                    return Phase.Scan;
                case "Polygon":
                    return Phase.Polygon;
                case "Wrap":
                    return Phase.Wrap;
                case "Curve":
                    return Phase.Curve;
                case "Result":
                    return Phase.Result;
                case "Shape":
                    return Phase.Shape;
                case "Fashion":
                    return Phase.Fashion;
                case "CAD":
                    return Phase.Cad;
                case "Blade":
                    return Phase.Blade;
                case "Plug-In":
                    return Phase.Plugin;
                case "Hard Probe Plug-In":
                    return Phase.HardProbePlugin;
                case "Edit Sketch":
                    return Phase.EditSketch;
                case "Exit Features Toggle":
                    return Phase.ExitFeaturesToggle;
                case "All":
                    return Phase.All;

                default:
                    return Phase.None;
            }
        }


        public PhaseVisibility(string value)
        {
            // The single-name cases are checked first so they set their bit directly, without
            // going through Toggle. An empty value means the command shows in no phase.
            if (value == "")
            {
                _phase = Phase.None;
                return;
            }

            if (value == "All")
            {
                _phase = Phase.All;
                return;
            }
            if ( value == "Edit Sketch" )
            {
                _phase = Phase.EditSketch;
                return;
            }
            if ( value == "Exit Features Toggle")
            {
                _phase = Phase.ExitFeaturesToggle;
                return;
            }

            try
            {
                _phase = Phase.None;

                string workingValue = value;
                string current = "";

                int off = workingValue.IndexOf(",");
                // The condition is off > 0, not >= 0, so a leading comma stops the split and the
                // whole rest of the string goes to StringToPhase as one name, which gives None.
                // For example, "Scan,Curve" toggles Scan (2) and then Curve (16), giving 18.
                while (off > 0)
                {
                    current = workingValue.Substring(0, off);
                    // Names are not trimmed, so "Scan, Curve" passes " Curve" and matches nothing.
                    // A name that appears twice toggles itself back off.
                    Toggle(StringToPhase(current));
                    workingValue = workingValue.Substring(off + 1);
                    off = workingValue.IndexOf(",");
                }
                Toggle(StringToPhase(workingValue));
            }
            catch
            {
                _phase = Phase.None;
            }
        }

        public void Toggle(Phase phase)
        {
            // All and None are ignored, so "True", "False", "All" and unknown names inside a comma
            // list change nothing.
            if (phase == Phase.All || phase == Phase.None)
            {
                return;
            }

            // A bit that is already set gets cleared, not kept, so Toggle is not idempotent. The
            // constructor relies on each name appearing once.
            if ((phase & _phase) == 0)
            {
                _phase |= phase;
                // AllOn checks the twelve phases from Point through HardProbePlugin. EditSketch
                // and ExitFeaturesToggle are not part of it, so setting all twelve collapses the
                // value to All (0x7FFFFFFF) and any other bits are absorbed.
                if (AllOn())
                {
                    _phase = Phase.All;
                }
            }
            else
            {
                _phase = _phase & ~phase;
            }
        }

        public Phase Phases
        {
            get
            {
                return _phase;
            }
        }

        public string PhaseList
        {
            get
            {
                if (_phase == Phase.All)
                {
                    return "All";
                }

                // Only a value that is exactly Blade maps to an empty list. Blade is also left out
                // of allPhases below, so it never shows up in a mixed list.
                if (_phase == Phase.Blade)
                {
                    return "";
                }

                Phase[] allPhases = { Phase.Point, Phase.Scan, Phase.Polygon, Phase.Wrap, Phase.Curve, Phase.Result, Phase.Shape, Phase.Fashion, Phase.Cad, Phase.Plugin, Phase.HardProbePlugin, Phase.EditSketch, Phase.ExitFeaturesToggle };

                string tmp = "";
                for (int i = 0; i < allPhases.Length; i++)
                {
                    Phase x = _phase & allPhases[i];
                    if (x != Phase.None)
                    {
                        tmp = tmp + ShortName(x) + ",";
                    }
                }

                if (tmp.EndsWith(","))
                {
                    tmp = tmp.Substring(0, tmp.Length - 1);
                }

                return tmp;
            }
        }

        public static string ShortName(Phase phase)
        {
            switch (phase)
            {
                case Phase.None:
                    return "";
                case Phase.Point:
                    return "Point";
                case Phase.Scan:
                    return "Scan";
                case Phase.Polygon:
                    return "Polygon";
                case Phase.Wrap:
                    return "Wrap";
                case Phase.Curve:
                    return "Curve";
                case Phase.Result:
                    return "Result";
                case Phase.Shape:
                    return "Shape";
                case Phase.Fashion:
                    return "Fashion";
                case Phase.Cad:
                    return "CAD";
                case Phase.Blade:
                    return "Blade";
                case Phase.Plugin:
                    return "Plug-In";
                case Phase.HardProbePlugin:
                    return "Hard Probe Plug-In";
                case Phase.EditSketch:
                    return "Edit Sketch";
                case Phase.ExitFeaturesToggle:
                    return "Exit Features Toggle";
                case Phase.All:
                    return "All";
                default:
                    return "";
            }
        }

        private bool AllOn()
        {
            bool result = true;

            result &= (_phase & Phase.Point) != 0;
            result &= (_phase & Phase.Scan) != 0;
            result &= (_phase & Phase.Polygon) != 0;
            result &= (_phase & Phase.Wrap) != 0;
            result &= (_phase & Phase.Curve) != 0;
            result &= (_phase & Phase.Result) != 0;
            result &= (_phase & Phase.Shape) != 0;
            result &= (_phase & Phase.Fashion) != 0;
            result &= (_phase & Phase.Cad) != 0;
            result &= (_phase & Phase.Blade) != 0;
            result &= (_phase & Phase.Plugin) != 0;
            result &= (_phase & Phase.HardProbePlugin) != 0;

            return result;

        }
    }
}
