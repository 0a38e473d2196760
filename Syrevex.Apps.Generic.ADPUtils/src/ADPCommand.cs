using System;
using System.Windows.Input;
using System.Windows.Media;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// WPF command that runs the native command named by RefName through the interop command layer.
    /// It can execute while the integer data store item named by SensName is not 0, or always when
    /// there is no SensName.
    /// </summary>
    public class ADPCommand : IGeoCommand
    {
        private string _sensName;
        private IntItem _sensItem;

        public string RefName { get; set; }
        public string Text { get; set; }
        public ImageSource Image { get; set; }
        public ImageSource ImageSource { get { return Image; } set { Image = value; } }
        public int? Parameter { get; set; }
        public string ExtraString { get; set; }

        /// <summary>
        /// The Text when it is set, else the translated RefName.
        /// </summary>
        public string CommandName
        {
            get { return !string.IsNullOrEmpty(Text) ? Text : I18n.Value(RefName); }
        }

        public string SensName
        {
            get { return _sensName; }
            set
            {
                _sensName = value;
                _sensItem = string.IsNullOrEmpty(value) ? null : new IntItem(value, OnSensChanged);
                OnSensChanged(value, 0);
            }
        }

        public event System.EventHandler CanExecuteChanged;

        public virtual bool CanExecute(object parameter)
        {
            return _sensItem == null || _sensItem.Value != 0;
        }

        /// <summary>
        /// Runs the command with its Parameter when one is set, else with its ExtraString.
        /// </summary>
        public virtual void Execute(object parameter)
        {
            bool succ = false;
            var cmd = new Syrevex.Shared.Interop.Services.ADPCommand(RefName);
            if (Parameter.HasValue)
            {
                cmd.Execute(ref succ, Parameter.Value);
            }
            else if (ExtraString != null)
            {
                cmd.Execute(ref succ, ExtraString);
            }
            else
            {
                cmd.Execute(ref succ);
            }
        }

        private void OnSensChanged(string @ref, int val)
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
}
