/*
 * Checks ObjectStore, whose named items each hold a default value, a base value and an override,
 * along with the XmlSerialize and BinarySerializer helpers. One test moves a value through those
 * layers and back, and checks that ItemChanged names the touched item. Another checks the errors
 * the store raises. A store built by NewStore, holding one non-persistent item, goes through both
 * serializers to show that only persistent items come back and that events still fire on the
 * loaded copy. The rest covers string and byte round trips, the serializer's static Binder and the
 * exception types for bad input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Syrevex.Utilities;
using Xunit;

namespace Syrevex.Tests
{
    public class ObjectStoreTests
    {
        [Fact]
        public void SetGetOverrideAndRestoreRaiseItemChanged()
        {
            ObjectStore store = new ObjectStore();
            store.Add("Speed", 5);
            List<string> changed = new List<string>();
            store.ItemChanged += (sender, args) => changed.Add(args.Name);

            // Trace: Add made 5 the default, SetValue makes 7 the base, and SetOverride puts 9
            // above it. GetValue therefore reads 9 while the item's Base still holds 7.
            store.SetValue("Speed", 7);
            store.SetOverride("Speed", 9);
            Assert.Equal(9, store.GetValue<int>("Speed"));
            Assert.Equal(7, store["Speed"].Base);
            // RestoreBase drops the override, leaving 7. RestoreDefault then goes back to the
            // value given to Add, which is 5.
            store.RestoreBase();
            Assert.Equal(7, store.GetValue<int>("Speed"));
            store.RestoreDefault();
            Assert.Equal(5, store.GetValue<int>("Speed"));
            Assert.NotEmpty(changed);
            // Every event must name Speed, the only item touched.
            Assert.All(changed, name => Assert.Equal("Speed", name));
        }

        [Fact]
        public void StoreErrors()
        {
            ObjectStore store = new ObjectStore();
            store.Add("Speed", 5);
            // A duplicate name is refused with ArgumentException. An empty name gives
            // ArgumentNullException, an unknown name gives KeyNotFoundException, and reading an
            // int item as a string gives InvalidCastException.
            Assert.Throws<ArgumentException>(() => store.Add("Speed", 6));
            Assert.Throws<ArgumentNullException>(() => store.Add("", 6));
            Assert.Throws<KeyNotFoundException>(() => store.GetValue<int>("Missing"));
            Assert.Throws<InvalidCastException>(() => store.GetValue<string>("Speed"));
        }

        // A loaded store holds only the persistent items and raises ItemChanged for them.
        private static void AssertLoaded(ObjectStore loaded)
        {
            // Names keeps the order in which items were added and leaves out Session.
            Assert.Equal(new[] { "Speed", "Name" }, loaded.Names);
            Assert.Equal("fast", loaded.GetValue<string>("Name"));
            string changed = null;
            // Subscribing on the loaded copy shows that ItemChanged works on a deserialized store.
            loaded.ItemChanged += (sender, args) => changed = args.Name;
            loaded.SetValue("Speed", 8);
            Assert.Equal("Speed", changed);
        }

        private static ObjectStore NewStore()
        {
            ObjectStore store = new ObjectStore();
            store.Add("Speed", 5);
            store.Add("Session", 42);
            // Session is the only item marked non-persistent, so it is the one that a save drops.
            store.SetPersistent("Session", false);
            store.Add("Name", "fast");
            return store;
        }

        [Fact]
        public void SavesAndLoadsAsXml()
        {
            // GetTempFileName creates an empty file, which the save then overwrites.
            string file = Path.GetTempFileName();
            XmlSerialize.ToFile(NewStore(), file);
            AssertLoaded(XmlSerialize.FromFile<ObjectStore>(file));
            File.Delete(file);
        }

        [Fact]
        public void SavesAndLoadsAsBinary()
        {
            string file = Path.GetTempFileName();
            BinarySerializer.ToFile(NewStore(), file);
            AssertLoaded(BinarySerializer.FromFile<ObjectStore>(file));
            File.Delete(file);
        }

        public class Sample
        {
            public string Text { get; set; }
            public int[] Numbers { get; set; }
        }

        [Fact]
        public void XmlStringRoundTrip()
        {
            // Text holds <, & and quotes, so the round trip has to escape and unescape them.
            Sample sample = new Sample { Text = "a<b & \"c\"", Numbers = new[] { 1, 2 } };
            Sample back = XmlSerialize.FromString<Sample>(XmlSerialize.ToString(sample));
            Assert.Equal(sample.Text, back.Text);
            Assert.Equal(sample.Numbers, back.Numbers);
        }

        [Fact]
        public void BinaryBytesRoundTripThroughBinder()
        {
            byte[] bytes = BinarySerializer.ToBytes(new List<string> { "x", "y" });
            Assert.Equal(new List<string> { "x", "y" }, BinarySerializer.FromBytes<List<string>>(bytes));

            // Binder is static and shared by every later call, so the finally resets it even if
            // the assert fails. The refusing binder turns any type lookup into a
            // SerializationException.
            BinarySerializer.Binder = new RefusingBinder();
            try
            {
                Assert.Throws<SerializationException>(() => BinarySerializer.FromBytes<List<string>>(bytes));
            }
            finally
            {
                BinarySerializer.Binder = null;
            }
        }

        private class RefusingBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                throw new SerializationException(typeName);
            }
        }

        [Fact]
        public void SerializerErrors()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // XmlSerialize wraps a missing file in InvalidOperationException with
            // FileNotFoundException inside, while BinarySerializer lets FileNotFoundException
            // through directly.
            Exception xmlError = Assert.Throws<InvalidOperationException>(() => XmlSerialize.FromFile<Sample>(missing));
            Assert.IsType<FileNotFoundException>(xmlError.InnerException);
            Assert.Throws<FileNotFoundException>(() => BinarySerializer.FromFile<Sample>(missing));
            // Truncated XML ends in InvalidOperationException, and three arbitrary bytes end in
            // SerializationException.
            Assert.Throws<InvalidOperationException>(() => XmlSerialize.FromString<Sample>("<Sample><Text>"));
            Assert.Throws<SerializationException>(() => BinarySerializer.FromBytes<Sample>(new byte[] { 1, 2, 3 }));
        }
    }
}
