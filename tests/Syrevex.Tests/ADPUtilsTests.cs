/*
 * Drives the ADPUtils data sources through data store items addressed by path: each test writes
 * items with IntItem, StringItem or BoolDsItem, then reads the checker, binary source, converter
 * or translator Value to see that it followed. Store items live under global paths that all tests
 * share, so tests that create flags put them in a folder named from a fresh GUID. The last test
 * runs GAMLReader in its own order: nodes not available in the ribbon mode are removed from the
 * XmlDocument, then the tag readers found through assembly attributes, such as the Debug reader
 * declared above, read what is left.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Interop.Services.DataStore;
using Xunit;

[assembly: GAMLElementReader(typeof(GAMLDebugTagReader), "Debug")]

namespace Syrevex.Tests
{
    // ADPUtils (004) data sources over the stand-in data store; the WPF parts are only compiled.
    public class ADPUtilsTests
    {
        /// <summary>
        /// Creates an integer item bounded by 0 and 1, holding 1 for true and 0 for false, and
        /// returns a BoolDsItem on the same path so the test can flip the flag through the bool
        /// view.
        /// </summary>
        static BoolDsItem Flag(string path, bool value)
        {
            IntItem.CreateItem(path, value ? 1 : 0, 0, 1, DataFlag.DF_ALLREFS);
            return new BoolDsItem { Ref = path };
        }

        [Fact]
        public void PhaseCheckersFollowTheModelPhaseBehindTheLicenceGate()
        {
            // P1 is in none of the checkers' lists, so the first change the multi-phase checker
            // reports is the switch to P5.
            var phase = new StringItem("GUI/Model Phase");
            phase.Value = "P1";
            // MultiPhaseChecker takes a comma-separated list and follows whether the model phase
            // equals any entry: P5 makes it true, P3 makes it false again.
            var multi = new MultiPhaseChecker { PhaseNames = "P2,P5" };
            var licensed = new PhaseAndLicenseChecker { PhaseNames = "P5", LicenseNames = "Scan,Probe" };
            var single = new ModelPhaseChecker { PhaseName = "P5", SubPhaseName = "Import" };
            var changes = new List<string>();
            multi.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            phase.Value = "P5";
            Assert.True(multi.Value);
            // Switching to P5 raised exactly one PropertyChanged, for Value.
            Assert.Equal(new[] { "Value" }, changes);
            // The stand-in licence manager refuses every licence, so the gate keeps it off.
            Assert.False(licensed.Value);
            // ModelPhaseChecker also needs the subphase: the phase is P5 but the subphase is not
            // yet Import, so it stays false.
            Assert.False(single.Value);
            new StringItem("GUI/Model SubPhase").Value = "Import";
            // The subphase is written to the store and PhaseName assigned again before the read;
            // with P5 and Import both in place, Value turns true.
            single.PhaseName = "P5";
            Assert.True(single.Value);

            // P3 is in neither list, so both turn false even though the subphase still reads
            // Import.
            phase.Value = "P3";
            Assert.False(multi.Value);
            Assert.False(single.Value);
        }

        [Fact]
        public void TheStartFindsTheCoresItemsBeforeTheHostStarts()
        {
            // Without them the window title, the theme, the tooltips' language and the "visible" flag
            // of the main window task would read null or throw.
            var visible = new BoolDsItem { Ref = "GUI/Main Window Visible" };
            Assert.False(visible.Value);
            visible.Value = true;
            Assert.True(new BoolDsItem { Ref = "General/Save Dock State" }.Value);
            Assert.Equal("Syrevex", new StringItem("GUI/Main Window Title").Value);
            Assert.Equal("OfficeBlue", new StringItem("Themes/GuiTheme").Value);
            Assert.Equal("en-US", new CStringItem("Fonts and Languages/Language").Value);
        }

        [Fact]
        public void BinaryDataSourcesCombineTheirBoundItems()
        {
            // A fresh GUID folder keeps these flags apart from the items other tests create in the
            // same store.
            string dir = "Test" + Guid.NewGuid().ToString("N");
            BoolDsItem a = Flag(dir + "/A", false), b = Flag(dir + "/B", false);
            var and = new AndDataSource();
            // GAML creates data sources by type name; OrDataSource is internal to ADPUtils.
            Type orType = typeof(AndDataSource).Assembly.GetType("Syrevex.Apps.Generic.ADPUtils.OrDataSource");
            // The true argument lets Activator use a non-public constructor.
            var or = (BinaryDataSource)Activator.CreateInstance(orType, true);
            // DeclaredOnly limits the lookup to a Value property declared on OrDataSource itself.
            Func<bool> orValue = () => (bool)orType.GetProperty("Value", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).GetValue(or, null);
            var not = new NotDataSource();
            and.SetBinding("Item1", a, "Value");
            // Item2 is bound to b's NotValue, so once its sources change, the and source reads a
            // AND NOT b.
            and.SetBinding("Item2", b, "NotValue");
            or.SetBinding("Item1", a, "Value");
            or.SetBinding("Item2", b, "Value");
            not.SetBinding("Item1", a, "Value");
            // Items start where initItem puts them, until their source changes.
            Assert.True(and.Value);
            Assert.False(orValue());
            Assert.False(not.Value);

            // a=true: and = true AND NOT false = true, or = true OR false = true, not = NOT true =
            // false.
            a.Value = true;
            Assert.True(and.Value);
            Assert.True(orValue());
            Assert.False(not.Value);
            // b=true: and = true AND NOT true = false.
            b.Value = true;
            Assert.False(and.Value);
            // a=false: or still reads true through b, and not = NOT false = true.
            a.Value = false;
            Assert.True(orValue());
            Assert.True(not.Value);
            // Binding the output property Value is refused; Assert.Throws matches the exact type,
            // so the exception is the base Exception.
            Assert.Throws<Exception>(() => and.SetBinding("Value", a, "Value"));
        }

        [Fact]
        public void ToggleConverterReportsOnlySettledStates()
        {
            string dir = "Test" + Guid.NewGuid().ToString("N");
            BoolDsItem[] flags = { Flag(dir + "/0", false), Flag(dir + "/1", false), Flag(dir + "/2", false) };
            var toggle = new ToggleToIntegerConverter();
            for (int i = 0; i < flags.Length; i++)
                toggle.SetBinding("Item" + (i + 1), flags[i], "Value");
            var heard = new List<int>();
            // The listener records Value at each notification, so any in-between value would show
            // up in heard.
            toggle.PropertyChanged += (s, e) => heard.Add(toggle.Value);

            Assert.Equal(-1, toggle.Value);
            flags[1].Value = true;
            Assert.Equal(1, toggle.Value);
            int count = heard.Count;
            // While two items are on, listeners hear nothing.
            flags[2].Value = true;
            Assert.Equal(count, heard.Count);
            // Turning flag 1 off leaves only flag 2 on, so the converter settles at 2.
            flags[1].Value = false;
            Assert.Equal(2, toggle.Value);
            // Only the settled values 1 and 2 were ever heard, never a value for the state with
            // two flags on.
            Assert.Equal(new[] { 1, 2 }, heard.Distinct());

            // Value is writable: 0 reads back as 0, while 7, past the three bound items, reads
            // back as -1.
            toggle.Value = 0;
            Assert.Equal(0, toggle.Value);
            toggle.Value = 7;
            Assert.Equal(-1, toggle.Value);
        }

        [Fact]
        public void ViewPositionTranslatorMapsTheStoredViewThroughItsList()
        {
            IntItem.CreateItem("View/Current ViewPos", 1, 0, 100, DataFlag.DF_ALLREFS);
            var view = new IntItem("View/Current ViewPos");
            var translator = new ViewPositionTranslator();
            // Stored 1 reads as 3 and stored 4 as 2, while 9 comes back unchanged as 9.
            Assert.Equal(3, translator.Value);
            view.Value = 4;
            Assert.Equal(2, translator.Value);
            view.Value = 9;
            Assert.Equal(9, translator.Value);
        }
    
        // The program reads its GAML through GAMLReader: readers come from the loaded assemblies'
        // attributes, and with a ribbon mode the nodes not available in it are dropped first.
        [Fact]
        public void GamlReaderFiltersByRibbonModeAndRunsTheTagReaders()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<GAML><Tabs Availability='All'><Tab Name='a' Availability='Pro,Max'/><Tab Name='b' Availability='Lite'/>" +
                "<Tab Name='c'><Group Availability='Lite'/></Tab></Tabs><Menus Availability='Lite'/></GAML>");
            var reader = new GAMLReader();
            // Under Pro, Tab b, Menus and Tab c's Group are removed from the document itself,
            // while nodes without Availability, such as Tab c, stay.
            reader.FilterNodesByMode(doc.DocumentElement, "Pro");
            Assert.Equal(new[] { "GAML", "Tabs", "Tab a", "Tab c" },
                doc.SelectNodes("//*").Cast<XmlNode>().Select(n => (n.Name + " " + n.Attributes.GetNamedItem("Name")?.Value).Trim()));

            // The Debug tag reader writes this item, so it is created first with the value 0.
            IntItem.CreateItem("General/DebugGAML", 0, 0, 1, DataFlag.DF_ALLREFS);
            // ADPUtils' own attributes name WPF's ThemeInfo, which Mono cannot load: this assembly
            // declares the debug tag's reader in the same way.
            reader.LocateReaders(new List<Assembly> { typeof(ADPUtilsTests).Assembly });
            doc.LoadXml("<GAML><Debug Availability='Pro'/></GAML>");
            // Under Lite the Debug node is filtered out before the readers run, so the item stays
            // 0.
            reader.ReadDocument(doc, null, null, "Lite");
            Assert.Equal(0, new IntItem("General/DebugGAML").Value);
            // The document is loaded again because the previous read removed its Debug node.
            doc.LoadXml("<GAML><Debug Availability='Pro'/></GAML>");
            reader.ReadDocument(doc, null, null, "Pro");
            // Under Pro the node survives and its reader sets the item to 1.
            Assert.Equal(1, new IntItem("General/DebugGAML").Value);
        }
    }
}
