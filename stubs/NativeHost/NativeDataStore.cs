// Stand-in for the native core's data store: typed values by path ("General/Recent Files/1"),
// held in memory, with change notification to the receivers subscribed to a path. Nothing is
// persisted, so item flags are not kept. From its start it holds the items that the core owns and
// the program reads (title, theme, language, settings, ...), with the values of a new install.
// Not the core itself: see README "Stand-ins".
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Syrevex.NativeHost
{
    public static class NativeDataStore
    {
        class Item
        {
            public object Value;
            public double Min = double.MinValue, Max = double.MaxValue;
        }

        class Receiver
        {
            public string Path;
            public WeakReference Owner;
            public Action<object, string> Deliver;
        }

        static readonly object lock_ = new object();
        static readonly Dictionary<string, Item> items_ = new Dictionary<string, Item>();
        static readonly HashSet<string> dirs_ = new HashSet<string>();
        static readonly List<Receiver> receivers_ = new List<Receiver>();

        /// <summary>
        /// The core's own items, which exist before the program starts: path, then value (int, double
        /// or string, as the program reads it).
        /// </summary>
        static NativeDataStore()
        {
            object[] defaults =
            {
                "GUI/Main Window Title", "Syrevex", "GUI/Main Window Visible", 0, "GUI/Context Menu Shown", 0,
                "GUI/Hardware Rendering", 1, "GUI/Model Phase", "None", "GUI/Model SubPhase", "None",
                "General/GAML Override", "", "General/GAML Name", "", "General/RibbonMode", "Unknown",
                "General/Save Dock State", 1, "General/ShowGettingStartedTab", 0, "General/ShowToolTips", 1,
                "General/Use Cursor Bitmap", 1, "General/DebugGAML", 0, "General/Recent Files/NumItems", 0,
                "Themes/GuiTheme", "OfficeBlue", "Fonts and Languages/Language", "en-US",
                "Cursors/Busy State", 1, "Cursors/Current Custom Path", "", "Cursors/Current Custom Id", 0,
                "Sensitive/UserDefinedViews", 1, "Sensitive/Remove View", 1, "View/Current ViewPos", 1,
                "Command/In a Command", 0, "Command/Command Activated Reference", "", "Command/Closing", "",
                "Document/InCommand", 0, "Document/MacroRecording", 0, "Licensing/License Path", "",
                "Scripting/ShowScriptingConsole", 0, "Navigation/Mode", 0, "Graphics/Texture Maps/Texture Scale", 1.0,
                "Hardware/Controllers/Spaceball/Enable", 0, "Hardware/Controllers/Spaceball/ZoomDirection", 0,
                "Hardware/Controllers/Spaceball/Translation Sensitivity", 1.0, "Hardware/Controllers/Spaceball/Reverse Translation", 0,
                "Hardware/Controllers/Spaceball/Rotation Sensitivity", 1.0, "Hardware/Controllers/Spaceball/Reverse Rotation", 0,
                "Hardware/Controllers/Spaceball/Zoom Sensitivity", 1.0, "Hardware/Controllers/Spaceball/Reverse Zoom", 0,
                "Hardware/Controllers/Spaceball/Dead Zone", 0.0,
            };
            for (int i = 0; i < defaults.Length; i += 2)
                items_[(string)defaults[i]] = new Item { Value = defaults[i + 1] };
        }

        /// <summary>While set, a write that leaves the value unchanged still notifies.</summary>
        public static bool Forced { get; set; }

        /// <summary>True for an item or a directory.</summary>
        public static bool Exists(string path)
        {
            lock (lock_) return items_.ContainsKey(path) || dirs_.Contains(path);
        }

        public static void CreateDir(string path)
        {
            lock (lock_) dirs_.Add(path.TrimEnd('/'));
        }

        /// <summary>Creates (or redefines) an item with its bounds, then sets its value.</summary>
        public static void Create(string path, object value, double min, double max)
        {
            lock (lock_)
            {
                Item item;
                if (!items_.TryGetValue(path, out item))
                    items_[path] = item = new Item();
                item.Min = min;
                item.Max = max;
            }
            Set(path, value);
        }

        public static double Min(string path) { return Find(path) == null ? double.MinValue : Find(path).Min; }
        public static double Max(string path) { return Find(path) == null ? double.MaxValue : Find(path).Max; }

        public static int GetInt(string path) { return (int)Math.Round(GetFloat(path)); }

        public static double GetFloat(string path)
        {
            double d;
            object v = Get(path);
            if (v is string)
                return double.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0.0;
            return v == null ? 0.0 : Convert.ToDouble(v, CultureInfo.InvariantCulture);
        }

        public static string GetString(string path)
        {
            object v = Get(path);
            return v == null ? null : Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes a value (a missing item is created), clamped to the item's bounds when numeric,
        /// and notifies the path's receivers when it changed or the store is forced.
        /// </summary>
        public static void Set(string path, object value)
        {
            bool changed;
            lock (lock_)
            {
                Item item;
                if (!items_.TryGetValue(path, out item))
                    items_[path] = item = new Item();
                if (value is int)
                    value = (int)Math.Max(item.Min, Math.Min(item.Max, (int)value));
                else if (value is double || value is float)
                    value = Math.Max(item.Min, Math.Min(item.Max, Convert.ToDouble(value)));
                changed = !Equals(item.Value, value);
                item.Value = value;
            }
            if (changed || Forced)
                Notify(path);
        }

        /// <summary>Notifies the receivers of a value-less item.</summary>
        public static void Post(string path)
        {
            Notify(path);
        }

        /// <summary>Notifies the receivers of every item in a directory and below.</summary>
        public static void Visit(string dir)
        {
            string prefix = dir.TrimEnd('/') + "/";
            List<string> paths;
            lock (lock_) paths = new List<string>(items_.Keys);
            foreach (string path in paths)
                if (path.StartsWith(prefix, StringComparison.Ordinal))
                    Notify(path);
        }

        /// <summary>
        /// Subscribes owner, held weakly, to a path; deliver gets the owner and the path on each
        /// change.
        /// </summary>
        public static void Subscribe(string path, object owner, Action<object, string> deliver)
        {
            lock (lock_) receivers_.Add(new Receiver { Path = path, Owner = new WeakReference(owner), Deliver = deliver });
        }

        public static void Unsubscribe(object owner)
        {
            lock (lock_) receivers_.RemoveAll(r => !r.Owner.IsAlive || r.Owner.Target == owner);
        }

        static object Get(string path)
        {
            Item item = Find(path);
            return item == null ? null : item.Value;
        }

        static Item Find(string path)
        {
            Item item;
            lock (lock_) return items_.TryGetValue(path, out item) ? item : null;
        }

        static void Notify(string path)
        {
            var calls = new List<KeyValuePair<object, Action<object, string>>>();
            lock (lock_)
            {
                receivers_.RemoveAll(r => !r.Owner.IsAlive);
                foreach (Receiver r in receivers_)
                {
                    object owner = r.Owner.Target;
                    if (r.Path == path && owner != null)
                        calls.Add(new KeyValuePair<object, Action<object, string>>(owner, r.Deliver));
                }
            }
            foreach (var call in calls)
                call.Value(call.Key, path);
        }
    }
}
