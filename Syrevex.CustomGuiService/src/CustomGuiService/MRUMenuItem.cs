/*
 * Shows a list of strings as numbered entries in a ribbon application menu's recent-items area,
 * and keeps that area in step with a bound object. SetBinding stores the object and a property
 * name and listens for PropertyChanged. UpdateList then reads that property by reflection,
 * expecting an ObservableCollection<string>. It rebuilds the menu entries from it, giving each
 * entry a command made by the GUI command factory. AppMenu and NumItems must be set before the
 * first UpdateList, because that method reads both.
 */
using System;
using System.Windows.Controls;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using System.ComponentModel;
using System.Reflection;

namespace Syrevex.CustomGuiService
{
    public class MRUMenuItem
    {
        /// <summary>
        /// Target menu whose RecentItems are rebuilt; it must be assigned before SetBinding, which
        /// calls UpdateList at once.
        /// </summary>
        ApplicationMenu _appMenu;
        string _path;
        string _refName;
        /// <summary>
        /// Stays null when SetBinding receives an object without INotifyPropertyChanged, so
        /// UpdateList needs a prior successful binding.
        /// </summary>
        INotifyPropertyChanged _obj;
        int _numItems;

        public void SetBinding(object obj, string path)
        {
            INotifyPropertyChanged pChanged = obj as INotifyPropertyChanged;
            if (pChanged != null)
            {
                // Subscribing comes before the first UpdateList, so later changes to the named
                // property rebuild the list through obj_PropertyChanged.
                pChanged.PropertyChanged += obj_PropertyChanged;
                _path = path;
                _obj = pChanged;
            }
            UpdateList();
        }

        public string RefName
        {
            get { return _refName; }
            set { _refName = value; }
        }

        void obj_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the bound property name triggers a rebuild; changes to other
            // properties are ignored.
            if (e.PropertyName == _path)
            {
                UpdateList();
            }
        }

        public void UpdateList()
        {
            var factory = Syrevex.Shared.Core.ComponentServices.Svc<IGUICommandFactory>.Value;
            var pInfo = _obj.GetType().GetProperty(_path);
            if (pInfo != null)
            {
                var list = pInfo.GetValue(_obj, null) as System.Collections.ObjectModel.ObservableCollection<string>;
                // Old entries have their Command detached before Clear, so the discarded tools no
                // longer reference the commands.
                foreach (var item in _appMenu.RecentItems)
                {
                    (item as MenuToolNonQat).Command = null;
                }
                _appMenu.RecentItems.Clear();

                    int ndx = 1;
                    char[] delimeters = { '/', '\\' };
                    foreach (var item in list)
                    {
                        // The caption keeps only the text after the last slash or backslash. For
                        // example, "C:\docs\a.txt" has its last backslash at index 7, giving
                        // "a.txt"; with no separator the index is -1 and Substring(0) keeps the
                        // whole string.
                        int lastSlash = item.LastIndexOfAny(delimeters);
                        string newCaption = item.Substring(lastSlash + 1);
                        string newString;
                        // The first nine entries get an underscore access key, e.g. "_3  a.txt"
                        // makes 3 the mnemonic; later entries get plain indentation instead.
                        if (ndx < 10)
                            newString = string.Format("_{0}  {1}", ndx, newCaption);
                        else
                            newString = string.Format("    {0}", newCaption);
                        var tool = new MenuToolNonQat();
                        tool.Caption = newString;
                        // The tooltip shows the full path, since the caption was cut down to the
                        // file name.
                        tool.ToolTip = item;

                        IGuiCommand command = factory.newCommand(_refName);
                        command.RefName = _refName;
                        // Each command carries its one-based position as "&n", so the command can
                        // tell which recent entry was chosen.
                        command.ExtraString = string.Format("&{0}", ndx);
                        tool.Command = command as System.Windows.Input.ICommand;

                        _appMenu.RecentItems.Add(tool);
                        ndx++;
                        // The limit is checked after adding. With NumItems 5, entries 1 to 5
                        // appear; with NumItems 0, a non-empty list still yields one entry.
                        if (ndx > _numItems)
                            break;
                    }
            }
        }

        public ApplicationMenu AppMenu
        {
            get { return _appMenu; }
            set { _appMenu = value; }
        }

        public int NumItems
        {
            get { return _numItems; }
            set { _numItems = value; }
        }


        /// <summary>
        /// Menu tool used for the recent entries; its proxy replaces the default so these tools
        /// cannot be placed on the Quick Access Toolbar.
        /// </summary>
        protected class MenuToolNonQat : MenuTool, IRibbonTool
        {
            #region IRibbonTool Members

            public Infragistics.Windows.Ribbon.Internal.RibbonToolProxy ToolProxy
            {
                // A new proxy instance is returned on each read.
                get { return new MenuToolProxyNonQat(); }
            }

            protected class MenuToolProxyNonQat : MenuTool.MenuToolProxy
            {
                public override bool CanAddToQat
                {
                    get
                    {
                        // Always want this to be false so the use won't add it to the QAT
                        return false;
                    }
                }    
            }

            #endregion
        }
    }
}
