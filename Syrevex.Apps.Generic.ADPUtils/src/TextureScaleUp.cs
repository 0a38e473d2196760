/*
 * Raises the texture scale item by 0.01 on each execution, but only if the result stays at or
 * below the item's maximum. Otherwise nothing changes, so with a maximum of 2 a value of 1.995
 * stays where it is.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class TextureScaleUp : ICommand
    {
        private FloatItem val_ = new FloatItem("Graphics/Texture Maps/Texture Scale");

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event System.EventHandler CanExecuteChanged = delegate { };

        public void Execute(object parameter)
        {
            double val = val_.Value;
            val += 0.01;
            if (val <= val_.Max)
            {
                val_.Value = val;
            }
        }

        #endregion
    }
}
