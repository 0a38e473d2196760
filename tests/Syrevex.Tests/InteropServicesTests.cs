using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Xunit;

namespace Syrevex.Tests
{
    public class InteropServicesTests
    {
        // Loads the interop assembly as the launcher does when the geoapp lists it.
        static ComponentManager Build()
        {
            ComponentManager cm = ComponentManager.GetInstance();
            cm.BuildApplication(new AppDescription(XmlReader.Create(new StringReader(
                "<application><components><assembly name='Syrevex.Shared.Interop.Services'/></components></application>"))));
            return cm;
        }

        [Fact]
        public void DataStoreItemsReadWriteAndNotifyByPath()
        {
            string dir = "Test" + Guid.NewGuid().ToString("N");
            var seen = new List<string>();
            IntItem.CreateItem(dir + "/Count", 5, 0, 10, DataFlag.DF_PERSIST | DataFlag.DF_ALLREFS);
            IntItem count = new IntItem(dir + "/Count", (r, v) => seen.Add(r + "=" + v));
            IntItem other = new IntItem(dir + "/Count");
            Assert.Equal(5, other.Value);

            other.Value = 42;
            Assert.Equal(10, count.Value);
            other.Value = 10;
            DataStore store = new DataStore();
            store.Forced = true;
            other.Value = 10;
            store.Forced = false;
            Assert.Equal(new[] { dir + "/Count=10", dir + "/Count=10" }, seen);

            var names = new List<string>();
            CStringItem name = new CStringItem(dir + "/Name", (r, s) => names.Add(s));
            new StringItem(dir + "/Name").Value = "Zoë";
            Assert.Equal("Zoë", name.Value);
            Assert.Equal(new[] { "Zoë" }, names);

            bool posted = false;
            VoidItem go = new VoidItem(dir + "/Go", r => posted = r == dir + "/Go");
            Assert.False(go.Valid);
            go.Post();
            Assert.True(posted);

            count.Dispose();
            other.Value = 3;
            Assert.Equal(2, seen.Count);
        }

        [Fact]
        public void MRUListFollowsRecentFilesAndMaxItems()
        {
            Build();
            IntItem.CreateItem("General/Recent Files/NumItems", 3, 0, 16, DataFlag.NoFlags);
            new StringItem("General/Recent Files/1").Value = "a.stl";
            new StringItem("General/Recent Files/2").Value = "";
            new StringItem("General/Recent Files/3").Value = "c.stl";
            IMRUService mru = Svc<IMRUService>.Value;
            Assert.Same(mru, Svc<IMRUService>.Value);
            Assert.Equal(new[] { "a.stl", "c.stl" }, mru.MRUList);

            var changed = new List<string>();
            ((INotifyPropertyChanged)mru).PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            new StringItem("General/Recent Files/2").Value = "b.stl";
            new VoidItem("General/Recent Files/Updated").Post();
            Assert.Equal(new[] { "a.stl", "b.stl", "c.stl" }, mru.MRUList);
            Assert.Equal(new[] { "MRUList" }, changed);

            mru.MaxItems = 2;
            Assert.Equal(new[] { "a.stl", "b.stl" }, mru.MRUList);
            mru.Clear();
            Assert.Empty(mru.MRUList);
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
    }
}
