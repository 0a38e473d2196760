using Syrevex.Shared.Core;
using System.Collections.ObjectModel;

namespace Syrevex.Shared.Interop.Services
{
    /// <summary>
    /// This wrapper class forwards calls to the MRU service.
    /// </summary>
    public class MRUServiceWrapper : IMRUService
    {
        /// <summary>
        /// This field is never assigned here, so every member forwards to null and throws until
        /// service_ is set.
        /// </summary>
        IMRUService service_;

        #region IMRUService Members

        /// <summary>
        /// Gets the list of Most Recently Used files
        /// </summary>
        public virtual ObservableCollection<string> MRUList
        {
            get { return service_.MRUList; }
        }

        /// <summary>
        /// Gets or sets the maximum number of items in the MRU.
        /// </summary>
        public virtual int MaxItems
        {
            get
            {
                return service_.MaxItems;
            }
            set
            {
                service_.MaxItems = value;
            }
        }

        public virtual void Clear() 
        {
            service_.Clear();
        }
        #endregion
    }
}
