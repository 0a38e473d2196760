/*
 * Checks the GAML rules behind the customizer. It verifies that the stock Syrevex.gaml wires the
 * Customize button and the voice commands toggle to their data sources. It also checks how
 * GAMLUtilities picks display text, converts key gestures, derives phase visibility and checks
 * licences from GAML nodes and the DataSource elements they refer to.
 */
using System;
using System.IO;
using System.Xml;
using Syrevex.Customizer;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.VoiceCommands;
using Xunit;
using Phase = Syrevex.Customizer.PhaseVisibility.Phase;

namespace Syrevex.Tests
{
    // The customizer pages are WPF (Windows only): these cover the GAML rules they rest on.
    public class CustomizerTests
    {
        /// <summary>
        /// Wraps tab markup in GAML and Tabs elements, so DataSource and Tab elements sit side by
        /// side as in the stock GAML.
        /// </summary>
        static XmlDocument Gaml(string tabs)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<GAML><Tabs>" + tabs + "</Tabs></GAML>");
            return doc;
        }

        // The ribbon's Tabs reader creates each DataSource by its Type (or fetches its Service); the Customize
        // button finds the command under the ref name the created command enters in the command dictionary.
        [Fact]
        public void StockGamlPutsCustomizeAndVoiceCommandsOnTheRibbon()
        {
            XmlDocument gaml = new XmlDocument();
            // The stock GAML is read from the test output folder.
            gaml.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Syrevex.gaml"));
            // CustomizeCmd enters itself under "Customize" (creating it needs WPF, which Mono lacks).
            Assert.Equal(typeof(CustomizeCmd), Type.GetType(gaml.SelectSingleNode("/GAML/Tabs/DataSource[@Key='CustomizeCmd']/@Type").Value, true));
            Assert.Equal("Customize", gaml.SelectSingleNode("/GAML/Tabs/Tab/Group/Button/@Ref").Value);

            ServicesRegistry registry = ComponentManager.GetInstance().ServicesRegistry;
            // Registering the VoiceCommands assembly gives the registry a factory for the service
            // type the GAML names.
            registry.RegisterComponent(typeof(IVoiceCommandsService).Assembly);
            Type service = Type.GetType(gaml.SelectSingleNode("/GAML/Tabs/DataSource[@Key='VoiceCommands']/@Service").Value, true);
            IServiceFactory factory = registry.GetServiceFactoryFor(service);
            // The factory's ServiceClassType is read by reflection, so the test relies only on the
            // property name.
            Assert.Equal(typeof(VoiceCommandsService), factory.GetType().GetProperty("ServiceClassType").GetValue(factory, null));
            // The toggle's Checked state binds the Value of that data source through the @Key.Prop
            // form.
            Assert.Equal("@VoiceCommands.Value", gaml.SelectSingleNode("/GAML/Tabs/Tab/Group/Toggle/@Checked").Value);
        }

        [Fact]
        public void TextFollowsThePreferenceOrder()
        {
            XmlNode node = Gaml("<Tab Name='n' Ref='r' Text='t' i18n_Text='i' CustomizerName='c'/>").SelectSingleNode("//Tab");
            // With the third argument true, CustomizerName wins; with the second true as well,
            // i18n_Text goes ahead of it.
            Assert.Equal("c", GAMLUtilities.GetText(node, false, true));
            Assert.Equal("i", GAMLUtilities.GetText(node, true, true));
            node.Attributes.RemoveNamedItem("CustomizerName");
            node.Attributes.RemoveNamedItem("i18n_Text");
            // Without those two, Text is used and then Ref; Name is still present when Ref is
            // chosen, so Ref comes ahead of it.
            Assert.Equal("t", GAMLUtilities.GetText(node, false, false));
            node.Attributes.RemoveNamedItem("Text");
            Assert.Equal("r", GAMLUtilities.GetText(node, false, false));
            node.Attributes.RemoveAll();
            // With no attributes left, the text is the literal "<Unknown>".
            Assert.Equal("<Unknown>", GAMLUtilities.GetText(node, false, false));
        }

        [Fact]
        public void GesturesConvertBetweenGamlAndReadableKeys()
        {
            // Reading turns OEM key names into their printed form, "OemComma" into "," and
            // "Oemplus" into "Plus"; writing turns "Plus" back into "Oemplus", and keys such as
            // PageDown and F5 pass through unchanged.
            Assert.Equal("Ctrl+Shift+,", GAMLUtilities.ReadGesture("Ctrl+Shift+OemComma"));
            Assert.Equal("Ctrl+Plus", GAMLUtilities.ReadGesture("Ctrl+Oemplus"));
            Assert.Equal("Alt+Oemplus", GAMLUtilities.WriteGesture("Alt+Plus"));
            Assert.Equal("Ctrl+PageDown", GAMLUtilities.WriteGesture(GAMLUtilities.ReadGesture("Ctrl+PageDown")));
            Assert.Equal("F5", GAMLUtilities.ReadGesture("F5"));
        }

        [Fact]
        public void PhaseVisibilityFromListsAndDataSources()
        {
            PhaseVisibility scanCurve = new PhaseVisibility("Scan,Curve");
            // A comma list maps to Phase flags, and PhaseList writes them back in the same comma
            // form.
            Assert.Equal(Phase.Scan | Phase.Curve, scanCurve.Phases);
            Assert.Equal("Scan,Curve", scanCurve.PhaseList);
            // Toggle flips one flag: Scan was set, so it is cleared.
            scanCurve.Toggle(Phase.Scan);
            Assert.Equal("Curve", scanCurve.PhaseList);
            // All twelve names together give exactly Phase.All.
            Assert.Equal(Phase.All, new PhaseVisibility("Point,Scan,Polygon,Wrap,Curve,Result,Shape,Fashion,CAD,Blade,Plug-In,Hard Probe Plug-In").Phases);

            XmlDocument doc = Gaml("<DataSource Key='ScanTab' Type='x' PhaseNames='Scan,Wrap' LicenseNames='Blade'/>" +
                "<Tab Visibility='@ScanTab.Value'/><Tab Visibility='False'/><Tab Visibility='@Missing.Value'/><Tab/>");
            XmlNodeList tabs = doc.SelectNodes("//Tab");
            // A Visibility bound to a DataSource takes that source's PhaseNames and LicenseNames
            // together, here Scan, Wrap and Blade.
            Assert.Equal(Phase.Scan | Phase.Wrap | Phase.Blade, GAMLUtilities.GetPhaseVisibility(tabs[0]).Phases);
            // A literal False hides the tab in every phase, while an unknown key or no Visibility
            // at all leaves it visible in all of them.
            Assert.Equal(Phase.None, GAMLUtilities.GetPhaseVisibility(tabs[1]).Phases);
            Assert.Equal(Phase.All, GAMLUtilities.GetPhaseVisibility(tabs[2]).Phases);
            Assert.Equal(Phase.All, GAMLUtilities.GetPhaseVisibility(tabs[3]).Phases);
        }

        [Fact]
        public void LicensedTabsNeedALicenceTheStandInRefuses()
        {
            XmlDocument doc = Gaml(
                "<DataSource Key='BladeTab' Type='Syrevex.Apps.Generic.ADPUtils.PhaseAndLicenseChecker' LicenseNames='Blade'/>" +
                "<DataSource Key='PhaseTab' Type='Syrevex.Apps.Generic.ADPUtils.MultiPhaseChecker' LicenseNames='Blade'/>" +
                "<Tab Visibility='@BladeTab.Value'/><Tab Visibility='@PhaseTab.Value'/><Tab Visibility='@Unknown.Value'/><Tab Visibility='True'/>");
            XmlNodeList tabs = doc.SelectNodes("//Tab");
            // The licence counts for the PhaseAndLicenseChecker source, whose Blade licence is
            // refused; the same LicenseNames on a MultiPhaseChecker, an unknown key and a literal
            // True all report the licence available.
            Assert.False(GAMLUtilities.LicenseAvailable(tabs[0]));
            Assert.True(GAMLUtilities.LicenseAvailable(tabs[1]));
            Assert.True(GAMLUtilities.LicenseAvailable(tabs[2]));
            Assert.True(GAMLUtilities.LicenseAvailable(tabs[3]));
        }
    }
}
