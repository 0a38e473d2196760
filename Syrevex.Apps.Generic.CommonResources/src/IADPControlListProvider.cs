/*
 * Lets an implementer expose its command controls as an observable collection of WPF controls.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Syrevex.Apps.Generic.CommonResources
{
    public interface IADPControlListProvider
    {
        #region Properties
        ObservableCollection<Control> Commands { get; }
        #endregion
    }
}
