/*
 * Combines the delete and remove commands found in the command dictionary into one command. It is
 * enabled when any of them can execute, it runs each one that can, and it relays their
 * CanExecuteChanged events with itself as the sender.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class RoutedDeleteCmd : ICommand
    {
        List<ICommand> DeleteCmds = new List<ICommand>();
        public RoutedDeleteCmd()
        {
            String[] deleteCmds = { "Delete Points", "Delete Quads", "Delete Polygons Poly", "Delete Faces CAD", 
                                    "Delete NURBS Patches", "Delete Patches", "Delete Curves","Remove Selected Primary Surfaces",
                                    "Remove Selected Connection Surfaces"};
            ICommandDictionary cmdDict = Syrevex.Shared.Core.ComponentServices.Svc<ICommandDictionary>.Value;

            // Names missing from the dictionary are skipped, so the set depends on which commands
            // are registered when this is constructed.
            foreach(string item in deleteCmds)
            {
                if(cmdDict.ContainsKey(item))
                {
                    ICommand cmd = cmdDict[item];
                    DeleteCmds.Add(cmd);
                    cmd.CanExecuteChanged += this.OnDeleteCmdCanExecuteChanged;
                }
            }
        }

        // Pass changes of the underlying commands on to our listeners
        private void OnDeleteCmdCanExecuteChanged(object sender, EventArgs e)
        {
            System.EventHandler handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            // With no commands collected, this returns false.
            bool canExec = false;
            foreach (ICommand c in DeleteCmds)
            {
                if (c.CanExecute(null))
                {
                    canExec = true;
                    break;
                }
            }

            return canExec;
        }

        public event System.EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // Commands run in the order of the name array, and each is checked again just before
            // it runs, so one that an earlier delete has disabled is skipped.
            foreach (ICommand c in DeleteCmds)
            {
                if (c.CanExecute(null))
                {
                    c.Execute(null);
                }
            }
        }

        #endregion
    }
}
