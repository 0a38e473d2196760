/*
 * Holds named settings in a dictionary of items, where each item keeps a base value, an optional
 * override that takes precedence when read, a default, and some range metadata. The store hooks
 * every item it holds, so any property change on an item is raised again as the store's
 * ItemChanged. Only items flagged persistent are saved: XML serialization goes through the Items
 * property, while binary serialization copies Items into a plain array before writing and rebuilds
 * the dictionary from it afterwards. Overrides are never serialized, so a reloaded item reads its
 * base value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Syrevex.Utilities
{
    /// <summary>
    /// A shared instance is reachable through Instance, but any number of separate stores can also
    /// be created and merged.
    /// </summary>
    [Serializable]
    public class ObjectStore
    {
        /// <summary>
        /// The dictionary is excluded from binary serialization; the persistent items travel in
        /// _SavedItems instead.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, ObjectStoreItem> _InternalDictionary = new Dictionary<string, ObjectStoreItem>();
        private ObjectStoreItem[] _SavedItems;

        /// <summary>
        /// Runs before binary serialization writes the fields, so the array holds only the items
        /// that are persistent at that moment.
        /// </summary>
        [OnSerializing]
        private void OnSerializing(StreamingContext Context)
        {
            _SavedItems = Items;
        }

        /// <summary>
        /// Field initializers do not run on binary deserialization, so the dictionary is recreated
        /// here before the Items setter refills it and hooks each item again.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext Context)
        {
            _InternalDictionary = new Dictionary<string, ObjectStoreItem>();
            Items = _SavedItems;
            _SavedItems = null;
        }

        /// <summary>
        /// Event storage is non-serialized, so subscribers are not written with the store; the
        /// synchronized accessors lock on this instance.
        /// </summary>
        [NonSerialized]
        protected ObjectStoreItemChangedEventHandler _ItemChanged;
        public event ObjectStoreItemChangedEventHandler ItemChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _ItemChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _ItemChanged -= value;
            }
        }
        protected void NotifyItemChanged(ObjectStoreItem Item)
        {
            if (_ItemChanged != null)
            {
                ObjectStoreItemChangedEventArgs EventArgs = new ObjectStoreItemChangedEventArgs(Item);
                _ItemChanged(this, EventArgs);
            }
        }

        private static ObjectStore _Inst;
        /// <summary>
        /// Creates the shared store on first use and returns that same store afterward.
        /// </summary>
        public static ObjectStore GetInstance()
        {
            if (_Inst == null)
            {
                _Inst = new ObjectStore();
            }
            return _Inst;
        }
        public static ObjectStore Instance
        {
            get
            {
                return GetInstance();
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException for an unknown name; unlike GetItem, it does not reject
        /// empty names first.
        /// </summary>
        [XmlIgnore]
        public ObjectStoreItem this[string Name]
        {
            get
            {
                return _InternalDictionary[Name];
            }
        }

        [XmlIgnore]
        public string[] Names
        {
            get
            {
                return _InternalDictionary.Keys.ToArray();
            }
        }

        [XmlIgnore]
        public ObjectStoreItem[] Values
        {
            get
            {
                return _InternalDictionary.Values.ToArray();
            }
        }

        /// <summary>
        /// Reading returns only persistent items; writing replaces the whole contents, throws
        /// ArgumentException on a duplicate name, and treats null as empty.
        /// </summary>
        [XmlArray("Items")]
        [XmlArrayItem("Item", typeof(ObjectStoreItem))]
        public ObjectStoreItem[] Items
        {
            get
            {
                return _InternalDictionary.Values.Where(item => item.IsPersistent).ToArray();
            }
            set
            {
                if (value == null)
                {
                    _InternalDictionary.Clear();
                }
                else
                {
                    _InternalDictionary.Clear();
                    foreach (ObjectStoreItem item in value)
                    {
                        _InternalDictionary.Add(item.Name, item);
                        AddItemHandlers(item);
                    }
                }
            }
        }

        /// <summary>
        /// The new item starts with its base value and its default both set to Value.
        /// </summary>
        public void Add(string Name, object Value)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            ObjectStoreItem NewItem = new ObjectStoreItem(Name, Value);

            Add(NewItem);
        }

        public void Add(ObjectStoreItem Item)
        {
            if (Item == null)
            {
                throw new ArgumentNullException("Item");
            }
            string Name = Item.Name;
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentException("Item name cannot be null.");
            }
            // Duplicate names are rejected here; Merge is the path that replaces existing items.
            if (Contains(Name))
            {
                throw new ArgumentException("Item with the name " + Name + " already exists.");
            }
            _InternalDictionary.Add(Name, Item);

            AddItemHandlers(Item);
        }

        /// <summary>
        /// Hooking turns item property changes into ItemChanged; Add, the Items setter and Merge
        /// each call this for every item they insert.
        /// </summary>
        private void AddItemHandlers(ObjectStoreItem Item)
        {
            if (Item != null)
            {
                Item.PropertyChanged += OnItemPropertyChanged;
            }
        }

        private void RemoveItemHandlers(ObjectStoreItem Item)
        {
            if (Item != null)
            {
                Item.PropertyChanged -= OnItemPropertyChanged;
            }
        }

        /// <summary>
        /// One item change can raise several PropertyChanged events (setting Override raises
        /// three), so ItemChanged fires once for each.
        /// </summary>
        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ObjectStoreItem Item = sender as ObjectStoreItem;
            NotifyItemChanged(Item);
        }

        public bool Contains(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            return _InternalDictionary.ContainsKey(Name);
        }

        public ObjectStoreItem GetItem(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            return _InternalDictionary[Name];
        }

        /// <summary>
        /// The casts in these getters throw InvalidCastException when the stored object is not a T.
        /// </summary>
        public T GetOverride<T>(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            return (T)_InternalDictionary[Name].Override;
        }

        public T GetValue<T>(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            // Value returns the override when one is set, and otherwise the base value.
            return (T)_InternalDictionary[Name].Value;
        }

        public bool HasOverride(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            return _InternalDictionary[Name].HasOverride;
        }

        public bool IsPersistent(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            return _InternalDictionary[Name].IsPersistent;
        }

        /// <summary>
        /// The handler attaches to the item object itself, so it stays with that object if Merge
        /// later replaces the item under this name.
        /// </summary>
        public void ListenForChange(string Name, PropertyChangedEventHandler Handler)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            if (Handler == null)
            {
                throw new ArgumentNullException("Handler");
            }
            _InternalDictionary[Name].PropertyChanged += Handler;
        }

        /// <summary>
        /// Items are taken by reference, so after merging both stores hold and listen to the same
        /// item objects; same-named items here are unhooked and replaced, and the merge itself
        /// raises no ItemChanged.
        /// </summary>
        public void Merge(ObjectStore Other)
        {
            if (Other == null)
            {
                throw new ArgumentNullException("Other");
            }
            string[] OtherNames = Other.Names;
            foreach (string OtherName in OtherNames)
            {
                ObjectStoreItem OtherItem = Other[OtherName];
                if (_InternalDictionary.ContainsKey(OtherName))
                {
                    ObjectStoreItem ThisExistingItem = _InternalDictionary[OtherName];
                    RemoveItemHandlers(ThisExistingItem);
                    _InternalDictionary[OtherName] = OtherItem;
                }
                else
                {
                    _InternalDictionary.Add(OtherName, OtherItem);
                }
                AddItemHandlers(OtherItem);
            }
        }

        public void Remove(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            // An unknown name throws KeyNotFoundException from the lookup before anything is
            // unhooked.
            ObjectStoreItem Item = _InternalDictionary[Name];
            RemoveItemHandlers(Item);
            _InternalDictionary.Remove(Name);
        }

        public void RemoveListener(string Name, PropertyChangedEventHandler Handler)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            if (Handler == null)
            {
                throw new ArgumentNullException("Handler");
            }
            _InternalDictionary[Name].PropertyChanged -= Handler;
        }

        /// <summary>
        /// Clears every item's override, which leaves the base values in effect.
        /// </summary>
        public void RestoreBase()
        {
            foreach (ObjectStoreItem item in Values.ToList())
            {
                item.RestoreBase();
            }
        }

        /// <summary>
        /// Copies each item's default into its base value; overrides are untouched, so an item with
        /// an override still reads the override.
        /// </summary>
        public void RestoreDefault()
        {
            foreach (ObjectStoreItem item in Values.ToList())
            {
                item.RestoreDefault();
            }
        }

        public void SetCurrentValueAsDefault(string Name)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            _InternalDictionary[Name].SetCurrentValueAsDefault();
        }

        /// <summary>
        /// Setting null clears the override, since HasOverride treats null as no override.
        /// </summary>
        public void SetOverride<T>(string Name, T Override)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            _InternalDictionary[Name].Override = Override;
        }

        public void SetPersistent(string Name, bool Persistent)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            _InternalDictionary[Name].IsPersistent = Persistent;
        }

        /// <summary>
        /// Writes the base value; while an override is set, GetValue keeps returning the override.
        /// </summary>
        public void SetValue<T>(string Name, T Value)
        {
            if (string.IsNullOrEmpty(Name))
            {
                throw new ArgumentNullException("Name");
            }
            _InternalDictionary[Name].Value = Value;
        }
    }

    /// <summary>
    /// Each setter raises PropertyChanged for every derived property it affects, so listeners on
    /// Value also hear about override changes.
    /// </summary>
    [Serializable]
    public class ObjectStoreItem : INotifyPropertyChanged
    {
        private string _Name;
        /// <summary>
        /// Renaming does not rekey the store, which still finds the item under the name it had when
        /// added.
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
                NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Non-serialized and XML-ignored, so overrides exist only in memory.
        /// </summary>
        [NonSerialized]
        private object _Override;
        [XmlIgnore]
        public object Override
        {
            get { return _Override; }
            set
            {
                _Override = value;
                NotifyPropertyChanged("Override");
                NotifyPropertyChanged("HasOverride");
                NotifyPropertyChanged("Value");
            }
        }
        public bool HasOverride { get { return !(Override == null); } }

        private object _Value;
        /// <summary>
        /// Example: base 5 with override 7 reads 7; setting Value to 9 still reads 7 and Base
        /// becomes 9; clearing the override then reads 9.
        /// </summary>
        public object Value
        {
            get { return HasOverride ? Override : _Value; }
            set
            {
                _Value = value;
                NotifyPropertyChanged("Value");
                NotifyPropertyChanged("Base");
            }
        }
        public object Base { get { return _Value; } }

        private object _Default;
        public object Default
        {
            get { return _Default; }
            set
            {
                _Default = value;
                NotifyPropertyChanged("Default");
            }
        }

        private object _Minimum;
        public object Minimum
        {
            get { return _Minimum; }
            set
            {
                _Minimum = value;
                NotifyPropertyChanged("Minimum");
            }
        }

        private object _Maximum;
        public object Maximum
        {
            get { return _Maximum; }
            set
            {
                _Maximum = value;
                NotifyPropertyChanged("Maximum");
            }
        }

        private object _Step;
        public object Step
        {
            get { return _Step; }
            set
            {
                _Step = value;
                NotifyPropertyChanged("Step");
            }
        }

        /// <summary>
        /// True by default, so new items appear in Items and are saved unless this is turned off.
        /// </summary>
        private bool _IsPersistent = true;
        public bool IsPersistent
        {
            get { return _IsPersistent; }
            set
            {
                _IsPersistent = value;
                NotifyPropertyChanged("IsPersistent");
            }
        }

        /// <summary>
        /// XML serialization needs this parameterless constructor and then sets the properties one
        /// by one.
        /// </summary>
        public ObjectStoreItem()
        {
        }

        public ObjectStoreItem(string Name, object Value)
        {
            this.Name = Name;
            // Assigns Value first, then copies the read-back Value into Default; no override
            // exists yet, so both receive the given object.
            this.Default = this.Value = Value;
        }

        public void ClearOverride()
        {
            Override = null;
        }

        public void RestoreDefault()
        {
            Value = Default;
        }

        public void RestoreBase()
        {
            ClearOverride();
        }

        /// <summary>
        /// Reads Value, so an active override, not the base, becomes the default.
        /// </summary>
        public void SetCurrentValueAsDefault()
        {
            Default = Value;
        }

        [NonSerialized]
        protected PropertyChangedEventHandler _PropertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _PropertyChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _PropertyChanged -= value;
            }
        }
        protected void NotifyPropertyChanged(string PropertyName)
        {
            if (_PropertyChanged != null)
            {
                _PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
            }
        }
    }

    /// <summary>
    /// Name is copied when the args are built, so it keeps the name from the time of the change
    /// even if the item is renamed later.
    /// </summary>
    public class ObjectStoreItemChangedEventArgs : EventArgs
    {
        public string Name
        {
            get;
            set;
        }

        public ObjectStoreItem Item
        {
            get;
            set;
        }

        public ObjectStoreItemChangedEventArgs()
        {
        }

        public ObjectStoreItemChangedEventArgs(ObjectStoreItem Item)
        {
            this.Name = Item.Name;
            this.Item = Item;
        }
    }
}
