using System;
using System.Collections.Generic;
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using System.ComponentModel;
using System.Reflection;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.Interop.Services.Wpf;


namespace Syrevex.Apps.Generic.ADPUtils
{
    //  A helper for control that we want enabled only during certain steps in the workflow.
    //  For example, the Recon Tab should only be enabled during P5, so it'd be bound to an instance of
    //  this class that has PhaseName = P5.
    //  The Optional Subphase value allows for control of finer grained steps. For example, the Import Triangle File
    //  step is a subphase of P2.
    //
    public class ModelPhaseChecker : INotifyPropertyChanged
    {
        //  name of the subphase that will enable this control
        private string _subPhaseName = "None";
        //  name of the phase that will enable this control
        private string _phaseName = "None";
        private Syrevex.Shared.Interop.Services.Wpf.PluginService _ps;

        //  listen for phase changes
        private StringItem _phaseNameItem = new StringItem("GUI/Model Phase");

        //  listen for subphase changes
        private StringItem _subPhaseNameItem = new StringItem("GUI/Model SubPhase");
        private string _tabName;

        private bool _value = false;

        /// <summary>
        /// Only phase changes trigger a recompute here. The subphase item is read at test time, so
        /// a subphase change alone leaves Value unchanged until the next phase change or property
        /// set.
        /// </summary>
        public ModelPhaseChecker()
        {
            _phaseNameItem.OnValueChanged += new StringDelegate(_phaseNameItem_OnValueChanged);
        }

        /// <summary>
        /// The tab is opened only on a false-to-true change caused by a phase change. Setting
        /// PhaseName or SubPhaseName never selects a tab.
        /// </summary>
        private void _phaseNameItem_OnValueChanged(string @ref, string s)
        {
            // Save last state
            bool old = Value;
            
            // Update enabled state
            Value = TestPhase();            
            
            // Special cases to make this work better in CP
            if (_tabName != null && Value == true && old == false)
            {
                // Special case for CP - if you enable a tab, make sure that gets opened
                IGuiRibbon ribbon = Syrevex.Shared.Core.ComponentServices.Svc<IGuiRibbon>.Value;
                // An unknown tab name yields null and is skipped. The tab is made visible before
                // it is selected.
                IGuiTab tab = ribbon.Tab(_tabName);
                if (tab!=null)
                {
                    tab.IsVisible = true;
                    ribbon.SelectedTab = tab;
                }
            }
        }

        public string PhaseName
        {
            get
            {
                return _phaseName;
            }
            set
            {
                _phaseName = value;
                // Recomputed at once so a PhaseName set from markup takes effect without waiting
                // for the next phase change.
                Value = TestPhase();
            }
        }

        public string SubPhaseName
        {
            get
            {
                return _subPhaseName;
            }
            set
            {
                _subPhaseName = value;
                Value = TestPhase();
            }
        }

        public string TabName
        {
            get
            {
                return _tabName;
            }
            set
            {
                _tabName = value;
            }
        }
        
        public bool Value
        {
            get
            {
                return _value;
            }
            set
            {
                // only fire an event if the value was changed
                if (value != _value)
                {
                    _value = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    }
                }
            }
        }

        //  Determines whether the current phase allows this control to be enabled
        //
        private bool TestPhase()
        {
            bool result = false;

            // Special cases for PluginService
            if (_phaseName == "Plug-In")
            {
                if (_ps==null)
                    _ps = new Syrevex.Shared.Interop.Services.Wpf.PluginService();

                // The plug-in service's answer depends on HardProbe, so it is set before every
                // read.
                _ps.HardProbe = false;
                return _ps.Value;
            }
            else if (_phaseName == "Hard Probe Plug-In")
            {
                if (_ps == null)
                    _ps = new Syrevex.Shared.Interop.Services.Wpf.PluginService();

                _ps.HardProbe = true;
                return _ps.Value;
            }

            // Normal cases
            result = _phaseNameItem.Value == _phaseName;
            //  if no subphase specified, then the result is fine as is
            if (_subPhaseName != "None")
            {
                // if result is true from the above test, then what the subphase is also needs
                // to be checked.
                result = result && (_subPhaseNameItem.Value == _subPhaseName);
            }
            return result;
        }

        public event PropertyChangedEventHandler PropertyChanged;
   }

    //  a helper for enabling controls based on multiple phases
    //
    public class MultiPhaseChecker : INotifyPropertyChanged
    {
        private bool _value = false;

        //  list of phases for which this control is enabled
        //  comma separated values
        protected List<string> _phaseNames;
        //  listen for phase changes
        private StringItem _phaseNameItem = new StringItem("GUI/Model Phase");
        protected Syrevex.Shared.Interop.Services.Wpf.PluginService _ps;
        // sometimes we need to consider licenses
        protected List<String> _licenseNames;
        
        /// <summary>
        /// A new checker starts false. Setting PhaseNames or LicenseNames does not recompute, so
        /// Value changes only when the model phase next changes.
        /// </summary>
        public MultiPhaseChecker()
        {
            _phaseNames = new List<string>();
            _licenseNames = new List<string>();
            _phaseNameItem.OnValueChanged += new StringDelegate(OnValueChanged);
            _ps = new Syrevex.Shared.Interop.Services.Wpf.PluginService();
        }

        private void OnValueChanged(string @ref, string s)
        {
            Value = Update();
        }

        /// <summary>
        /// Each set appends to the existing list rather than replacing it. Entries are not trimmed,
        /// so "P2, P5" stores " P5". Splitting stops at a comma that begins the remaining text, so
        /// "P2,,P5" yields "P2" and ",P5".
        /// </summary>
        public string PhaseNames
        {
            set
            {
                string txt = value;
                string sub = "";
                //  get all but the last phase name
                int index = 999;
                while (index > 0)
                {
                    index = txt.IndexOf(",");
                    if (index > 0)
                    {
                        sub = txt.Substring(0, index);
                        _phaseNames.Add(sub);
                        txt = txt.Substring(index + 1);
                    }
                }
                //  then the last
                _phaseNames.Add(txt);
            }
        }

        /// <summary>
        /// Same splitting rules as PhaseNames, and each entry gets the "License/" prefix; for
        /// example "A,B" gives "License/A" and "License/B".
        /// </summary>
        public string LicenseNames
        {
            set
            {
                string txt = value;
                string sub = "";
                //  get all but the last license name
                int index = 999;
                while (index > 0)
                {
                    index = txt.IndexOf(",");
                    if (index > 0)
                    {
                        sub = txt.Substring(0, index);
                        _licenseNames.Add("License/"+sub);
                        txt = txt.Substring(index + 1);
                    }
                }
                //  then the last
                _licenseNames.Add("License/" + txt);
            }
        }

        /// <summary>
        /// True if any one listed licence is valid, false when the list is empty.
        /// </summary>
        public bool HaveLicense
        {
            get
            {
                bool ret = false;
                foreach (string license in _licenseNames)
                {
                    if (Syrevex.Shared.Interop.Services.LicenseManager.isValidLicense( license ) )
                    {
                        ret = true;
                        break;
                    }
                }

                return ret;
            }
        }
        

        public bool Value
        {
            get
            {
                return _value;
            }
            set
            {
                //  only fire an event if the value was changed
                if (value != _value)
                {
                    _value = value;
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    }
                }
            }
        }

        //  update the check when the model phase changes
        //
        //  the _value field is set indirectly
        protected virtual bool Update()
        {
            // With no licenses, any matching phase enables. With licenses only, the licence check
            // alone decides. With both, a valid licence and a matching phase are needed. With
            // neither, the loop is empty and the result is false.
            bool result = true;   // already true, since we only need a license or a phase name but not both
            if( _licenseNames.Count > 0 )
            {
                result = HaveLicense;
                if( _phaseNames.Count == 0 )
                {
                    return result;
                }
            }
            foreach (string phaseName in _phaseNames)
            {
                if (phaseName == "Plug-In")
                {
                    // This entry matches on the plug-in service alone, whatever the current model
                    // phase is.
                    if (_ps != null)
                        _ps.HardProbe = false;
                    if (_ps != null && _ps.Value)
                    {
                        return result;
                    }
                }
                else if (phaseName == "Hard Probe Plug-In")
                {
                    // This entry sets HardProbe on the plug-in service before reading its Value.
                    if (_ps != null)
                        _ps.HardProbe = true;
                    if (_ps != null && _ps.Value)
                    {
                        return result;
                    }
                }
                else if (phaseName == _phaseNameItem.Value)
                {
                    return result;
                }                                
                
            }
            //  falls thru here if none of the phase names matches
            return false;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    class PanelsDataSource : INotifyPropertyChanged
    {
        /// <summary>
        /// Cached after the first successful lookup. While FindTile returns null, the lookup is
        /// repeated on every access.
        /// </summary>
        private IDockedTile tile;
        private string refName_;

        public PanelsDataSource()
        {
        }

        public string Ref
        {
            set { refName_ = value; }
            get { return refName_; }
        }

        public bool Value
        {
            get 
            {
                if (tile == null)
                {
                    IDockManager dm = Syrevex.Shared.Core.ComponentServices.Svc<IDockManager>.Value;
                    tile = dm.FindTile(refName_);                
                }
                if (null == tile)
                    return false;

                return tile.Visible;
            }
            set
            {
                if (null == tile)
                {
                    IDockManager dm = Syrevex.Shared.Core.ComponentServices.Svc<IDockManager>.Value;
                    tile = dm.FindTile(refName_);
                }
                // With no tile found, the set is ignored and no change is raised.
                if (null != tile)
                {
                    tile.Visible = value;
                    if ((tile != null) && (PropertyChanged != null))
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

    public class StringDsItem : INotifyPropertyChanged
    {
        StringItem _item;

        public event PropertyChangedEventHandler PropertyChanged;

        public StringDsItem() { }

        public string Ref
        {
            get
            {
                return _item != null ? _item.RefName : null;
            }
            set
            {
                // An invalid name leaves any previous item in place, so Ref still returns the old
                // name.
                if (DataStoreItem.valid(value))
                {
                    _item = new StringItem(value);
                    _item.OnValueChanged += new StringDelegate(_item_OnValueChanged);
                }
            }
        }

        public string Value
        {
            get { return _item != null ? _item.Value : null; }
            set
            {
                if (_item != null)
                {
                    _item.Value = value;
                    // Raises PropertyChanged directly after the write.
                    _item_OnValueChanged(Ref, _item.Value);
                }
                else
                {
                    throw new System.Exception("Attempt to set an IntDsItem with a null or invalid reference name");
                }
            }
        }

        void _item_OnValueChanged(string @ref, string val)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs("Value"));
            }
        }
    }

    public class StringIsNullOrEmptyDataSource : INotifyPropertyChanged, IBindable
    {
        #region IBindable Members
        private INotifyPropertyChanged _obj;
        private string _path;
        private bool _value;

        public bool Item
        {
            get { return _value; }
            // Setting Item directly overrides the computed result until the source next raises a
            // change.
            set { _value = value; notify(); }
        }

        public bool Value
        {
            get { return _value; }
        }
        public bool NotValue
        {
            get { return !_value; }
        }

        /// <summary>
        /// Only "Item" may be bound, and any other name throws. Value is computed at once from the
        /// source's current value.
        /// </summary>
        public void SetBinding(string property, INotifyPropertyChanged sourceObj, string sourcePath)
        {
            if (property != "Item")
            {
                throw new Exception(String.Format("Invalid property name: {0}", property));
            }
            _obj = sourceObj;
            _path = sourcePath;
            _obj.PropertyChanged += new PropertyChangedEventHandler(sourceObj_PropertyChanged);
            //Update _value with current path value.
            updateValue();
        }

        void sourceObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name is not checked, so any change on the source re-reads the bound
            // path.
            if (sender == _obj)
            {
                updateValue();
            }
        }

        void updateValue()
        {
            Type t = _obj.GetType();
            PropertyInfo pInfo = t.GetProperty(_path);
            // The source property must be a string. A null string counts as empty, so Value is
            // true.
            string val = (string)pInfo.GetValue(_obj, null);
			_value = string.IsNullOrEmpty(val);
            notify();
        }

        void notify()
        {
            if (PropertyChanged != null)
            {
				// Both are raised together because NotValue is the inverse of the same field.
				PropertyChanged(this, new PropertyChangedEventArgs("Value"));
				PropertyChanged(this, new PropertyChangedEventArgs("NotValue"));
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

    }
    //
    //  Some commands should set a flag when they are activated.  A ToggleButton (for example) will lower 
    //  the flag whenever it is currently in a state where it itself would be ready to deactivate.
    //  (Ie:, if the button is active but the command isn't, then the flag will be lowered.)
    //
    //  UseCase:  The tether checker may or may not be active at the point when a dialog from the tether checker
    //  is closing.  So a command that is in flight (the closing of the dialog) should turn off the checker temporarily.
    //
    public class ToggleCommandCloser : INotifyPropertyChanged
    {
        /// <summary>
        /// Compared with the names carried by the Closing and Command Activated Reference items.
        /// </summary>
        private string _ref;

        //  Some commands can be suspended using a void data store item, for instance the dialog closer.
        private VoidItem _dialogClosing = new VoidItem("Command/DialogClosing");

        //  Some commands suspend themselves when a string item changes, for instance when the command activated ref changes
        private StringItem _cmdToggleOn = new StringItem("Command/Command Activated Reference");
        private StringItem _closing = new StringItem("Command/Closing");

        private bool _cmdActivated = false;
        private bool _value;

        public ToggleCommandCloser()
        {
            _closing.OnValueChanged += OnClosingValueChanged;
            _cmdToggleOn.OnValueChanged += OnCommandActivated;
        }

        public string Ref
        {
            get { return _ref; }
            set { _ref = value; }
        }

        /// <summary>
        /// Raises PropertyChanged and posts only while the command is marked activated. Setting
        /// false posts DialogClosing once and clears the mark, so a second close for the same Ref
        /// does nothing until the command is activated again.
        /// </summary>
        public bool Value
        {
            set
            {
                _value = value;
                if (_cmdActivated)
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                    }
                    if (!value)
                    {
                        _dialogClosing.Post();
                        _cmdActivated = false;
                    }
                }
            }
            get { return _value; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnClosingValueChanged(string @ref, string refName)
        {
            //  if the changing ref name is the one we are watching, turn the checker off
            if (refName == _ref)
            {
                // A close with no prior activation only stores false; nothing is raised or posted.
                Value = false;
            }
        }

        void OnCommandActivated(string @ref, string refName)
        {
            if (refName == _ref)
            {
                _cmdActivated = true;
                // Because the mark is set first, this raises PropertyChanged even when Value is
                // already true, so the bound control refreshes.
                Value = true;     // force the binding to update in the user interface
            }
        }
    }

    public abstract class UnaryDataSource
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool _item1;
        private string _item1Path;
        private INotifyPropertyChanged _item1Obj;

        public bool Item1
        {
            get { return _item1; }
            set
            {
                // Raises "Value" rather than "Item1" because subclasses derive Value from Item1.
                _item1 = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }

        public abstract bool Value { get; set; }

        /// <summary>
        /// Other property names are ignored. Item1 is not read here; it changes only when the
        /// source next raises a change for the bound path.
        /// </summary>
        public void SetBinding(string property, INotifyPropertyChanged sourceObj, string sourcePath)
        {
            if (property == "Item1")
            {
                _item1Path = sourcePath;
                _item1Obj = sourceObj;
                sourceObj.PropertyChanged += new PropertyChangedEventHandler(sourceObj_PropertyChanged);
            }
        }

        void sourceObj_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == _item1Path)
            {
                Type t = _item1Obj.GetType();
                PropertyInfo pInfo = t.GetProperty(_item1Path);
                // The source property must be a bool, or the cast throws. It is read from the
                // sender of the event.
                Item1 = (bool)pInfo.GetValue(sender, null);
            }
        }
    }
}
