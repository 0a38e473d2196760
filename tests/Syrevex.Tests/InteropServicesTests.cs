/*
 * Exercises the interop services layer. Several tests first call Build, which loads two interop
 * assemblies into the process-wide ComponentManager, then reach services through Svc<T>.Value.
 * Data store tests create items by path and observe their change callbacks. Other tests cover the
 * MRU list read from Recent Files items, app settings copied into the store, graphics layouts, the
 * throttled event pump, focus and input mode, command stopping, GeoApp startup with registry
 * values, and I18n placeholders. The manager and store are shared, so paths are either unique per
 * run or fixed names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Xml;
using Syrevex.NativeHost;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Embedded;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Xunit;

namespace Syrevex.Tests
{
    public class InteropServicesTests
    {
        // Loads the interop assemblies as the launcher does from the geoapp (the shell before them
        // needs WPF, which Mono lacks).
        static ComponentManager Build()
        {
            // GetInstance hands back the shared manager. BuildApplication reads an in-memory
            // description listing the two assemblies in that order.
            ComponentManager cm = ComponentManager.GetInstance();
            cm.BuildApplication(new AppDescription(XmlReader.Create(new StringReader("<application><components>" +
                "<assembly name='Syrevex.Shared.Interop.Services'/><assembly name='GeoServiceInteropWpf'/></components></application>"))));
            return cm;
        }

        [Fact]
        public void GeoappListsTheInteropLayerAfterTheShell()
        {
            AppDescription desc = new AppDescription();
            // Reads the geoapp file copied beside the test binaries and collects its assembly
            // names in order.
            using (XmlReader reader = XmlReader.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Syrevex.Shared.Core.ApplicationNet.geoapp")))
                desc.LoadXml(reader);
            List<string> names = new List<string>(Array.ConvertAll(desc.ComponentDescriptions, c => c.AssyName));
            Assert.True(names.IndexOf("GeoTheme") >= 0 && names.IndexOf("GeoTheme") < names.IndexOf("Syrevex.Shared.Interop.Services"));
            // GeoServiceInteropWpf must come directly after the interop services assembly.
            Assert.Equal(names.IndexOf("Syrevex.Shared.Interop.Services") + 1, names.IndexOf("GeoServiceInteropWpf"));
        }

        [Fact]
        public void DataStoreItemsReadWriteAndNotifyByPath()
        {
            // A fresh path prefix keeps these items apart from any others in the shared store.
            string dir = "Test" + Guid.NewGuid().ToString("N");
            var seen = new List<string>();
            // Creates the item with value 5 and range 0 to 10.
            IntItem.CreateItem(dir + "/Count", 5, 0, 10, DataFlag.DF_PERSIST | DataFlag.DF_ALLREFS);
            // count gets a callback with the path and new value; other has none but shares the
            // same path.
            IntItem count = new IntItem(dir + "/Count", (r, v) => seen.Add(r + "=" + v));
            IntItem other = new IntItem(dir + "/Count");
            Assert.Equal(5, other.Value);

            other.Value = 42;
            // 42 is clamped to the maximum of 10, which count sees and reports as "=10".
            Assert.Equal(10, count.Value);
            other.Value = 10;
            DataStore store = new DataStore();
            store.Forced = true;
            // Writing the unchanged 10 earlier notified nothing, but with Forced set the same
            // write notifies again. That gives two entries, so Forced acts store-wide even when
            // set on a new DataStore.
            other.Value = 10;
            // Reset so later writes in this and other tests notify only on change.
            store.Forced = false;
            Assert.Equal(new[] { dir + "/Count=10", dir + "/Count=10" }, seen);

            var names = new List<string>();
            CStringItem name = new CStringItem(dir + "/Name", (r, s) => names.Add(s));
            // A StringItem write at the same path is visible through CStringItem, and its callback
            // receives the new string.
            new StringItem(dir + "/Name").Value = "Zoë";
            Assert.Equal("Zoë", name.Value);
            Assert.Equal(new[] { "Zoë" }, names);

            bool posted = false;
            VoidItem go = new VoidItem(dir + "/Go", r => posted = r == dir + "/Go");
            // A void item holds no value and is not valid before it has been posted.
            Assert.False(go.Valid);
            go.Post();
            Assert.True(posted);

            count.Dispose();
            other.Value = 3;
            // After Dispose, count's callback no longer fires, so seen stays at two.
            Assert.Equal(2, seen.Count);
        }

        [Fact]
        public void MRUListFollowsRecentFilesAndMaxItems()
        {
            Build();
            // Three slots with slot 2 empty yield a list that skips the empty one.
            IntItem.CreateItem("General/Recent Files/NumItems", 3, 0, 16, DataFlag.NoFlags);
            new StringItem("General/Recent Files/1").Value = "a.stl";
            new StringItem("General/Recent Files/2").Value = "";
            new StringItem("General/Recent Files/3").Value = "c.stl";
            IMRUService mru = Svc<IMRUService>.Value;
            // Svc<T>.Value returns the same instance on each access.
            Assert.Same(mru, Svc<IMRUService>.Value);
            Assert.Equal(new[] { "a.stl", "c.stl" }, mru.MRUList);

            var changed = new List<string>();
            ((INotifyPropertyChanged)mru).PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            new StringItem("General/Recent Files/2").Value = "b.stl";
            // Posting Updated after the slot change yields the full list and a single MRUList
            // change notification.
            new VoidItem("General/Recent Files/Updated").Post();
            Assert.Equal(new[] { "a.stl", "b.stl", "c.stl" }, mru.MRUList);
            Assert.Equal(new[] { "MRUList" }, changed);

            // Lowering MaxItems trims the list to the first two entries.
            mru.MaxItems = 2;
            Assert.Equal(new[] { "a.stl", "b.stl" }, mru.MRUList);
            mru.Clear();
            Assert.Empty(mru.MRUList);
            // Clear empties the list but leaves slot 3's stored value as it was.
            Assert.Equal("c.stl", new StringItem("General/Recent Files/3").Value);
        }

        [Fact]
        public void ConfigToDataStoreCopiesAppSettings()
        {
            ComponentManager cm = Build();
            ((IStartupService)cm.ServicesRegistry.GetServiceFor(typeof(IStartupService))).Execute();

            Assert.True(DataStoreItem.valid("ConfigFile"));
            Assert.Equal("from app.config", new CStringItem("ConfigFile/InteropTestSetting").Value);
        }

        [Fact]
        public void GfxLayoutServiceBuildsEachLayout()
        {
            Build();
            DefaultGfxLayoutService layout = (DefaultGfxLayoutService)Svc<IGfxLayoutService>.Value;
            layout.Width = 800;
            layout.Height = 600;
            var gfx = new List<Control>();
            var positions = new List<int>();
            // Expected position codes for each layout type, in the order the views are returned.
            var expected = new Dictionary<LayoutType, int[]> {
                { LayoutType.OneView, new[] { 0 } }, { LayoutType.TwoVertical, new[] { 7, 3 } },
                { LayoutType.TwoHorizontal, new[] { 1, 5 } }, { LayoutType.ThreeTop, new[] { 1, 6, 4 } },
                { LayoutType.ThreeBottom, new[] { 8, 5, 2 } }, { LayoutType.ThreeLeft, new[] { 7, 2, 4 } },
                { LayoutType.ThreeRight, new[] { 8, 3, 6 } }, { LayoutType.FourView, new[] { 4, 6, 2, 8 } } };
            foreach (var layoutCase in expected)
            {
                layout.getControls(layoutCase.Key, gfx, positions);
                // Exact equality shows getControls clears both lists on each call; the layout
                // keeps a single top-level control.
                Assert.Equal(layoutCase.Value, positions);
                Assert.Equal(positions.Count, gfx.Count);
                Assert.All(gfx, c => Assert.IsType<MainGfx>(c));
                Assert.Single(layout.Controls);
            }
            layout.getControls(LayoutType.TwoVertical, gfx, positions);
            // Half of the 800 width.
            Assert.Equal(400, ((SplitContainer)layout.Controls[0]).SplitterDistance);

            MainGfx view = (MainGfx)gfx[0];
            // Reading Handle creates the window so Invalidated can fire; posting the redraw item
            // then invalidates the view exactly once.
            IntPtr handle = view.Handle;
            int invalidated = 0;
            view.Invalidated += (s, e) => invalidated++;
            view.startUpdates();
            new VoidItem("Graphics/post redraw").Post();
            Assert.Equal(1, invalidated);
        }

        [Fact]
        public void EventPumpRunsAtMostEvery50Milliseconds()
        {
            Build();
            Assert.NotNull(Svc<IEventProcessingService>.Value);
            int ran = 0;
            // The sleep makes the pump due, so the queued action runs on the first ProcessEvents.
            Thread.Sleep(60);
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => ran++));
            NativeEventService.ProcessEvents();
            Assert.Equal(1, ran);
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => ran++));
            // Called again at once, within 50 ms, the pump skips, so ran stays 1 until after the
            // next sleep.
            NativeEventService.ProcessEvents();
            Assert.Equal(1, ran);
            Thread.Sleep(60);
            NativeEventService.ProcessEvents();
            Assert.Equal(2, ran);
        }

        [Fact]
        public void FocusAndInputModeServicesKeepState()
        {
            Build();
            // The focus identifier is indexed by name; unset names read false.
            Svc<IGfxFocusIdentifier>.Value["Graphics"] = true;
            Assert.True(Svc<IGfxFocusIdentifier>.Value["Graphics"]);
            Assert.False(Svc<IGfxFocusIdentifier>.Value["Tree"]);
            Svc<IGfxInputModeService>.Value.SpecialInputMode = SpecialInputModes.LButtonPan;
            Assert.Equal(SpecialInputModes.LButtonPan, Svc<IGfxInputModeService>.Value.SpecialInputMode);
        }

        [Fact]
        public void ADPCommandStopsTheActiveCommandBeforeItRuns()
        {
            var stopped = new List<string>();
            CmdStop onStop = r => stopped.Add(r);
            // OnCmdStop is static, so the handler is removed in finally.
            ADPCommand.OnCmdStop += onStop;
            try
            {
                // Clears any command left active by earlier code before recording stops.
                ADPCommand.StopCmd();
                Assert.NotNull(ADPCommand.RunCommand("Measure"));
                bool succ = false;
                // Starting Align stops the active Measure first; only a later StopCmd stops Align.
                ADPCommand.RunCommand("Align", ref succ, 1.5);
                Assert.True(succ);
                Assert.Equal(new[] { "Measure" }, stopped);
                ADPCommand.StopCmd();
                Assert.Equal(new[] { "Measure", "Align" }, stopped);
                // An empty command name returns null.
                Assert.Null(ADPCommand.RunCommand(""));
            }
            finally { ADPCommand.OnCmdStop -= onStop; }
        }

        [Fact]
        public void GeoAppStartsTheHostWithItsRegistryValues()
        {
            Build();
            using (GeoApp app = new GeoApp())
            {
                // Values are set before init; GAML/Sub/2 sits one level deeper than the others.
                app.SetRegValues(new Dictionary<string, string> { { "GAML/1", "a.gaml" }, { "GAML/Sub/2", "b.gaml" } });
                app.init(new byte[0], "");
                IAppRegistry registry = Svc<IAppRegistry>.Value;
                registry.Add("GAML/3", "c.gaml");
                Assert.Equal("a.gaml", registry.find("GAML/1"));
                // Enumerating GAML at level 0 yields direct children only, including the
                // runtime-added GAML/3 but not GAML/Sub/2.
                IRegistryEnumerator entries = registry.getEnumerator("GAML", 0);
                var found = new List<string>();
                entries.Reset();
                while (entries.MoveNext())
                    found.Add(entries.CurrentEntry.Key + "=" + entries.CurrentEntry.Value);
                Assert.Equal(new[] { "GAML/1=a.gaml", "GAML/3=c.gaml" }, found);
                registry.remove("GAML/3");
                Assert.Null(registry.find("GAML/3"));
                Assert.True(NativeHostApp.Running);
            }
            // Disposing GeoApp stops the native host.
            Assert.False(NativeHostApp.Running);
        }

        [Fact]
        public void I18nPutsArgumentsInPlaceOfNumberedPlaceholders()
        {
            // %n takes the nth argument.
            Assert.Equal("Error launching \"x.py\":\n\nno file", I18n.Value("Error launching \"%1\":\n\n%2", "x.py", "no file"));
            // %3 has no argument and stays; %12 is not read as %1 followed by 2.
            Assert.Equal("b a %3 %12", I18n.Value("%2 %1 %3 %12", "a", "b"));
            Assert.Equal("100%", I18n.Value("100%"));
        }
    }
}
