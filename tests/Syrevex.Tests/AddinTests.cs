/*
 * Exercises .geopx add-in definitions from parse to connect. A definition file becomes an Addin
 * with a type, a folder and, when it has a Tab attribute or a Ribbon element, a ribbon of tabs,
 * groups and buttons. Assembly add-ins create the named type, call its Connect and Disconnect,
 * take their ribbon from it and resolve commands by name; parse and connect failures go into
 * ErrorMessage. A last test covers FileSystem.IsSubFolder. Each test runs in a fresh instance, so
 * the constructor gives it an empty temporary folder and Dispose deletes it.
 */
using System;
using System.IO;
using System.Linq;
using Syrevex.Api.V3.Extensibility;
using Syrevex.Shared.UI.WPF.Addins;
using Syrevex.Utilities;
using Xunit;

namespace Syrevex.Tests
{
    /// <summary>An assembly add-in that the .geopx definitions below name.</summary>
    public class TestAddin : IExtensible, IExtensibleUI
    {
        /// <summary>
        /// A static count, because the add-in creates its own instance of this type; Connect adds
        /// one and Disconnect takes one away, so the test can see both calls.
        /// </summary>
        public static int Connected;
        public bool Connect() { Connected++; return true; }
        public void Disconnect() { Connected--; }
        /// <summary>
        /// Once connected, this ribbon replaces the definition's Tab attribute, which is why the
        /// tab is "Own" in the assembly test and not "Ignored".
        /// </summary>
        public string CustomUI { get { return "<Ribbon><Tab Name=\"Own\"><Group Name=\"G\"><Button Name=\"B\" Command=\"Hello\" /></Group></Tab></Ribbon>"; } }
    }

    /// <summary>
    /// The assembly test expects GetCommand("Hello") to return an instance of this type, matched by
    /// its Name, which the button above also names as its Command.
    /// </summary>
    public class HelloCommand : IExtensibleCommand
    {
        public string Name { get { return "Hello"; } }
        public string Text { get { return "Say hello"; } }
        public System.Drawing.Image Image { get { return null; } }
        public void Execute() { }
    }

    public class AddinTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder under the temp path, so every test instance writes its definitions
        /// apart from every other instance.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "addins-" + Guid.NewGuid().ToString("N"));

        public AddinTests() { Directory.CreateDirectory(_dir); }
        public void Dispose() { Directory.Delete(_dir, true); }

        /// <summary>
        /// Returns the full path, whose folder the parsed add-in reports as FolderPath.
        /// </summary>
        string Write(string name, string xml)
        {
            string path = Path.Combine(_dir, name);
            File.WriteAllText(path, xml);
            return path;
        }

        [Fact]
        public void ScriptAddinWithATabGetsADefaultRibbonAndConnects()
        {
            // With a Tab attribute the attributes are folded into one tab, group and button: Tab
            // names the tab, Group gives the group text, and Name, Text, Script, Image,
            // MinPyVersion and Size fill the button.
            string path = Write("hello.geopx", "<Addin Name=\"Hello\" Text=\"Hello world\" Tab=\"Tools\" Group=\"Scripts\" Script=\"hello.py\" Image=\"hello.png\" Size=\"Small\" MinPyVersion=\"3.6\" />");
            Addin addin;
            Assert.True(Addin.TryParse(path, out addin));
            Assert.Equal("Hello", addin.Name);
            Assert.Equal(AddinTypes.Scripting, addin.Type);
            Assert.Equal(_dir, addin.FolderPath);
            GEOPXTab tab = addin.CustomUI.Tabs.Single();
            Assert.Equal("Tools", tab.Name);
            GEOPXGroup group = (GEOPXGroup)tab.Items.Single();
            Assert.Equal("Scripts", group.Text);
            GEOPXButton button = (GEOPXButton)group.Items.Single();
            Assert.Equal(new[] { "Hello", "Hello world", "hello.py", "hello.png", "3.6" },
                new[] { button.Name, button.Text, button.Script, button.Image, button.MinPyVersion });
            Assert.Equal(GEOPXSize.Small, button.Size);
            // A script add-in connects and then reports itself loaded.
            Assert.True(addin.Connect());
            Assert.True(addin.IsLoaded);
        }

        [Fact]
        public void DefinitionRibbonIsKeptAndWithoutTabThereIsNoCustomUI()
        {
            // A Ribbon element in the definition is kept as written, with its buttons in document
            // order A, B.
            Addin withRibbon = Addin.Parse(Write("r.geopx",
                "<Addin Name=\"R\"><Ribbon><Tab Name=\"T\"><Group Name=\"G\"><Button Name=\"A\" /><Button Name=\"B\" /></Group></Tab></Ribbon></Addin>"));
            Assert.Equal(new[] { "A", "B" }, withRibbon.CustomUI.Tabs[0].Items.Cast<GEOPXGroup>().Single().Items.Cast<GEOPXControl>().Select(b => b.Name));
            // Without Tab or Ribbon there is no custom UI, and that is not an error: ErrorMessage
            // stays null.
            Addin plain = Addin.Parse(Write("p.geopx", "<Addin Name=\"P\" Script=\"p.py\" />"));
            Assert.False(plain.HasCustomUI);
            Assert.Null(plain.ErrorMessage);
        }

        [Fact]
        public void AssemblyAddinConnectsItsTypeTakesItsRibbonAndFindsCommands()
        {
            // The test assembly itself serves as the add-in assembly, so TypeName can name
            // TestAddin.
            string dll = typeof(TestAddin).Assembly.Location;
            Addin addin = Addin.Parse(Write("a.geopx", "<Addin Name=\"A\" Tab=\"Ignored\" Assembly=\"" + dll + "\" TypeName=\"" + typeof(TestAddin).FullName + "\" />"));
            Assert.Equal(AddinTypes.Assembly, addin.Type);
            // The count is read first because it is static and other tests also connect TestAddin.
            int before = TestAddin.Connected;
            Assert.True(addin.Connect());
            Assert.Equal(before + 1, TestAddin.Connected);
            Assert.Equal("Own", addin.CustomUI.Tabs.Single().Name);
            Assert.IsType<HelloCommand>(addin.GetCommand("Hello"));
            IExtensibleCommand none;
            Assert.False(addin.TryGetCommand("Nope", out none));
            addin.Disconnect();
            Assert.Equal(before, TestAddin.Connected);
            // Disconnect reaches the instance's own Disconnect, which restores the count, and it
            // clears IsLoaded.
            Assert.False(addin.IsLoaded);
            // A second connect finds the commands again rather than reporting them as duplicates.
            Assert.True(addin.Connect(), addin.ErrorMessage);
            addin.Disconnect();
        }

        [Fact]
        public void BadDefinitionsAndAssembliesReportErrors()
        {
            Addin missing;
            // A missing file still yields an Addin, named after the file without its extension,
            // whose error starts with "File not found".
            Assert.False(Addin.TryParse(Path.Combine(_dir, "none.geopx"), out missing));
            Assert.StartsWith("File not found", missing.ErrorMessage);
            Assert.Equal("none", missing.Name);

            Addin broken;
            // Malformed XML, a Tab element outside a Ribbon and two Ribbon elements all make
            // TryParse return false.
            Assert.False(Addin.TryParse(Write("broken.geopx", "<Addin Name=\"X\""), out broken));
            Assert.StartsWith("Could not load", broken.ErrorMessage);
            Assert.False(Addin.TryParse(Write("noribbon.geopx", "<Addin Name=\"N\"><Tab Name=\"T\" /></Addin>"), out broken));
            Assert.StartsWith("Could not load", broken.ErrorMessage);
            Assert.False(Addin.TryParse(Write("tworibbons.geopx", "<Addin Name=\"W\"><Ribbon /><Ribbon /></Addin>"), out broken));

            // A missing TypeName is not caught at parse time, only when Connect is called.
            Addin noType = Addin.Parse(Write("t.geopx", "<Addin Name=\"T\" Assembly=\"" + typeof(TestAddin).Assembly.Location + "\" />"));
            Assert.False(noType.Connect());
            Assert.Equal("Must specify a typename.", noType.ErrorMessage);

            Addin noDll = Addin.Parse(Write("d.geopx", "<Addin Name=\"D\" Assembly=\"missing.dll\" TypeName=\"X\" />"));
            Assert.False(noDll.Connect());
            // A relative Assembly path is resolved against the definition's folder, as the message
            // shows.
            Assert.Equal("File not found: " + Path.Combine(_dir, "missing.dll"), noDll.ErrorMessage);
        }

        [Fact]
        public void SubFolderRuleTakesFolderPathsAndHonoursRootAndDepth()
        {
            // Every path is passed through FormatFolderPath before it is compared.
            string root = FileSystem.FormatFolderPath(_dir);
            string child = FileSystem.FormatFolderPath(Directory.CreateDirectory(Path.Combine(_dir, "a")).FullName);
            string grandChild = FileSystem.FormatFolderPath(Directory.CreateDirectory(Path.Combine(_dir, "a", "b")).FullName);
            string sibling = FileSystem.FormatFolderPath(Directory.CreateDirectory(Path.Combine(_dir, "c")).FullName);
            // By default any depth counts, siblings do not, and a folder is not its own subfolder
            // unless the third argument is true.
            Assert.True(FileSystem.IsSubFolder(root, grandChild));
            Assert.False(FileSystem.IsSubFolder(child, sibling));
            Assert.False(FileSystem.IsSubFolder(root, root));
            Assert.True(FileSystem.IsSubFolder(root, root, true));
            // The grandchild lies two levels below root: a depth argument of 0 rejects it and 1
            // accepts it.
            Assert.False(FileSystem.IsSubFolder(root, grandChild, false, 0));
            Assert.True(FileSystem.IsSubFolder(root, grandChild, false, 1));
            // A parent folder that does not exist throws DirectoryNotFoundException; the call does
            // not return false.
            Assert.Throws<DirectoryNotFoundException>(() => FileSystem.IsSubFolder(Path.Combine(_dir, "zz"), child));
        }
    }
}
