/*
 * Parses toolbar markup into plain data objects describing flyouts, buttons, sliders, toggles and
 * sticky stacks, then hands them on for display. ReadElement walks the child nodes of a toolbar
 * element and dispatches each one by name to a private reader. That reader builds a ToolbarControl
 * subclass, applies the shared Placement attribute through ReadCommonAttributes, and fills its own
 * fields from attributes via IGAMLUtils. Results accumulate in a static list shared by every
 * instance. PostRead, called after reading, finds the CustomToolbar through the well-known-object
 * service and gives it that list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.Wpf;
using System.Reflection;
using System.Xml;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Collects every toolbar element read across all calls into one static list and hands it to
    /// the CustomToolbar in PostRead.
    /// </summary>
    public class GAMLToolbarReader : IGAMLElementReader
    {
        /// <summary>
        /// Base type of every entry in the shared list; the concrete subclass is the only record of
        /// which element produced the entry.
        /// </summary>
        public class ToolbarControl
        {
            /// <summary>
            /// Starting value every reader inherits before ReadCommonAttributes runs.
            /// </summary>
            public string placement = "Top";
        }

        /// <summary>
        /// One image button, used as a child entry of flyouts and sticky stacks and wrapped by
        /// ToolButtonInfo and ToggleButtonInfo.
        /// </summary>
        public class FlyoutButtonInfo
        {
            /// <summary>
            /// Resolved by utils.GetImage from imageName, so it is always assigned after imageName
            /// is read.
            /// </summary>
            public ImageSource imageSource;
            /// <summary>
            /// Empty-string defaults mean a field a reader never sets, such as cmdName on a plain
            /// Button, reads as "" rather than null.
            /// </summary>
            public string refName = "";
            public string cmdName = "";
            public string imageName = "";
        }

        public class FlyoutInfo : ToolbarControl
        {
            /// <summary>
            /// Null until ReadFlyout assigns a new list; a flyout with no Button children ends up
            /// with an empty list, not null.
            /// </summary>
            public List<FlyoutButtonInfo> buttonList;
        }

        public class StickyStackInfo : ToolbarControl
        {
            public List<FlyoutButtonInfo> buttonList;
        }

        public class ToolButtonInfo : ToolbarControl
        {
            public FlyoutButtonInfo button;

            /// <summary>
            /// Creates the inner button up front so ReadToolButton can assign its fields directly.
            /// </summary>
            public ToolButtonInfo()
            {
                button = new FlyoutButtonInfo();
            }
        }

        public class SliderInfo : ToolbarControl
        {
            public double min;
            public double max;
            public double increment;
            public double size;
            public string refName = "";
            public string sensitiveDSName = "";
        }

        public class ToggleButtonInfo : ToolbarControl
        {
            public FlyoutButtonInfo button;
            /// <summary>
            /// These defaults survive when the optional PreventToggleOff and SelfToggle attributes
            /// are absent.
            /// </summary>
            public bool preventToggleOff = false;
            public bool selfToggle = true;

            public ToggleButtonInfo()
            {
                button = new FlyoutButtonInfo();
            }
        }

        /// <summary>
        /// Static and never cleared here, so reading the markup twice adds duplicate controls.
        /// </summary>
        public static List<ToolbarControl> toolBarControls = new List<ToolbarControl>();

        //---------------------------------------------Gaml Tag Readers---------------------------------
        public virtual void ReadElement(XmlNode element, IGAMLUtils utils, Assembly assy)
        {
            // For each element in the toolbar
            foreach (XmlNode node in element)
            {
                // Element names are matched case-sensitively; unknown names are skipped without
                // error.
                if (node.Name == "Flyout")
                {
                    // Controls are appended in document order, after any left by earlier calls.
                    toolBarControls.Add(ReadFlyout(node, utils));
                }
                else if (node.Name == "Button")
                {
                    toolBarControls.Add(ReadToolButton(node, utils));
                }
                else if (node.Name == "Slider")
                {
                    toolBarControls.Add(ReadToolSlider(node, utils));
                }
                else if (node.Name == "Toggle")
                {
                    toolBarControls.Add(ReadToolToggle(node, utils));
                }
                else if (node.Name == "StickyStack")
                {
                    toolBarControls.Add(ReadStickyStack(node, utils));
                }
            }
        }

        /// <summary>
        /// Must run after the ReadElement calls it should cover; if it runs first, it hands over an
        /// empty list or only the results of earlier reads.
        /// </summary>
        public virtual void PostRead( IGAMLUtils utils )
        {
            // Get the wellknown-object service
            IWellKnownObjectService wkos = Svc<Shared.Core.ComponentServices.IWellKnownObjectService>.Value;

            // Get a reference to the singleton CustomToolbar using the wellknown-object service
            CustomToolbar toolbar = wkos.GetObject("CustomToolbar") as CustomToolbar;

            if (toolbar != null)
            {
                // Without a registered CustomToolbar the collected controls are silently dropped.
                toolbar.AddControls(toolBarControls);
            }
        }

        private FlyoutInfo ReadFlyout(XmlNode element, IGAMLUtils utils)
        {
            FlyoutInfo flyout = new FlyoutInfo();
            flyout.buttonList = new List<FlyoutButtonInfo>();
            ReadCommonAttributes(flyout, element, utils);

            foreach (XmlNode node in element)
            {
                // Only Button children are read; other child elements and text nodes are ignored.
                if (node.Name == "Button")
                {
                    FlyoutButtonInfo button = new FlyoutButtonInfo();
                    button.refName = utils.GetAttribute(node, "Ref");
                    // Passed false, so Toggle is optional on flyout buttons, unlike on Toggle
                    // elements.
                    button.cmdName = utils.GetAttribute(node, "Toggle", false);
                    button.imageName = utils.GetAttribute(node, "Image");
                    // Looks up the image from the name read on the previous line, so the two
                    // assignments must stay in this order.
                    button.imageSource = utils.GetImage(button.imageName);
                    flyout.buttonList.Add(button);
                }
            }

            return flyout;
        }

        private ToolButtonInfo ReadToolButton(XmlNode element, IGAMLUtils utils)
        {
            ToolButtonInfo button = new ToolButtonInfo();

            ReadCommonAttributes(button, element, utils);

            // Unlike toggles and flyout buttons, no Toggle attribute is read here, so cmdName
            // keeps its "" default.
            button.button.refName = utils.GetAttribute(element, "Ref");
            button.button.imageName = utils.GetAttribute(element, "Image");
            button.button.imageSource = utils.GetImage(button.button.imageName);

            return button;
        }

        /// <summary>
        /// Reads the raw attribute and parses it. For example, "1,000.5" gives 1000.5 because
        /// AllowThousands accepts the comma as a group separator, and "2.5e1" gives 25 through the
        /// exponent allowed by NumberStyles.Float. Any text that does not parse throws with the
        /// key, element name and value.
        /// </summary>
        private Double GetDoubleAttribute(IGAMLUtils utils, XmlNode element, string key, bool required)
        {
            string value = utils.GetAttribute(element, key, required);
            Double doubleValue = 0.0;
            // TryParse uses the invariant culture, so markup values read the same on every machine.
            if (!Double.TryParse(value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out doubleValue))
            {
                throw new Exception(String.Format("Attribute \"{0}\" of element \"{1}\" is not a correctly formatted double. Value=\"{2}\"", key, element.Name, value));
            }

            return doubleValue;
        }

        private SliderInfo ReadToolSlider(XmlNode element, IGAMLUtils utils)
        {
            SliderInfo slider = new SliderInfo();
            ReadCommonAttributes(slider, element, utils);

            slider.refName = utils.GetAttribute(element, "Ref");
            // All four numbers are passed true. A bad value in any of them throws out of
            // ReadElement, so sibling controls after this slider are not added, while those before
            // it stay in the list.
            slider.min = GetDoubleAttribute(utils, element, "Min", true);
            slider.max = GetDoubleAttribute(utils, element, "Max", true);
            slider.increment = GetDoubleAttribute(utils, element, "Increment", true);
            slider.size = GetDoubleAttribute(utils, element, "Size", true);
            // IsEnabled is read into sensitiveDSName, the name of the item the slider's enabled
            // state follows.
            slider.sensitiveDSName = utils.GetAttribute(element, "IsEnabled");

            return slider;
        }

        private ToggleButtonInfo ReadToolToggle(XmlNode element, IGAMLUtils utils)
        {
            ToggleButtonInfo button = new ToggleButtonInfo();

            ReadCommonAttributes(button, element, utils);

            button.button.refName = utils.GetAttribute(element, "Ref");
            button.button.cmdName = utils.GetAttribute(element, "Toggle");
            button.button.imageName = utils.GetAttribute(element, "Image");
            button.button.imageSource = utils.GetImage(button.button.imageName);
            string preventToggleOff = utils.GetAttribute(element, "PreventToggleOff", false);
            // Only a non-null string is parsed; Boolean.TryParse ignores letter case, so "True"
            // sets the field to true.
            if (null != preventToggleOff)
            {
                // A value that does not parse leaves the field false, not its default, because
                // TryParse writes false on failure.
                Boolean.TryParse(preventToggleOff, out button.preventToggleOff);
            }
            string selfToggle = utils.GetAttribute(element, "SelfToggle", false);
            if (null != selfToggle)
            {
                // Same for SelfToggle: an unparseable value turns it from true to false.
                Boolean.TryParse(selfToggle, out button.selfToggle);
            }

            return button;
        }

        /// <summary>
        /// Parses its children the same way as ReadFlyout but returns a StickyStackInfo, so the two
        /// differ only in the type handed to the toolbar.
        /// </summary>
        private StickyStackInfo ReadStickyStack(XmlNode element, IGAMLUtils utils)
        {
            StickyStackInfo stickyStack = new StickyStackInfo();
            stickyStack.buttonList = new List<FlyoutButtonInfo>();
            ReadCommonAttributes(stickyStack, element, utils);

            foreach (XmlNode node in element)
            {
                if (node.Name == "Button")
                {
                    FlyoutButtonInfo button = new FlyoutButtonInfo();
                    button.refName = utils.GetAttribute(node, "Ref");
                    // Passed false, as on flyout buttons, so a sticky-stack button may omit
                    // Toggle.
                    button.cmdName = utils.GetAttribute(node, "Toggle", false);
                    button.imageName = utils.GetAttribute(node, "Image");
                    button.imageSource = utils.GetImage(button.imageName);
                    stickyStack.buttonList.Add(button);
                }
            }

            return stickyStack;
        }
        /// <summary>
        /// Placement stays "Top" when the attribute is missing or empty.
        /// </summary>
        private void ReadCommonAttributes(ToolbarControl control, XmlNode element, IGAMLUtils utils)
        {
            // Passed false so that Placement is optional on every control kind.
            string value = utils.GetAttribute(element, "Placement", false);
            if (!string.IsNullOrEmpty(value))
            {
                // The string is stored as given, with no check against a set of known placements.
                control.placement = value;
            }
        }
    } //class GAMLToolbarReader
}
