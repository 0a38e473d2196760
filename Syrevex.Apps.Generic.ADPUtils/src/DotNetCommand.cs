using System;
using System.Windows.Input;
using System.Windows.Media;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// Base of the commands written in .NET (About, Reset Panels, Customize): a subclass sets
    /// RefName and CommandName and overrides CanExecute and Execute. Setting RefName enters the
    /// command in the command dictionary under that name, where GAML references find it.
    /// </summary>
    public abstract class DotNetCommand : IGeoCommand
    {
        string _refName;

        public string RefName
        {
            get { return _refName; }
            set
            {
                _refName = value;
                ICommandDictionary commands = Syrevex.Shared.Core.ComponentServices.Svc<ICommandDictionary>.Value;
                if (commands != null && !string.IsNullOrEmpty(value))
                    commands[value] = this;
            }
        }

        public string CommandName { get; set; }
        public string Text { get { return CommandName; } set { CommandName = value; } }
        public string SensName { get; set; }
        public ImageSource ImageSource { get; set; }
        public ImageSource Image { get { return ImageSource; } set { ImageSource = value; } }
        public int? Parameter { get; set; }
        public string ExtraString { get; set; }

        public virtual bool CanExecute(object parameter)
        {
            return true;
        }

        public abstract void Execute(object parameter);

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
    }
}
