/*
 * A data store item known only by its reference name, with no value accessors.
 */
namespace Syrevex.Shared.Interop.Services.DataStore
{
    public class BlobItem : DataStoreItem
    {
        public BlobItem(string refName)
			 : base(refName)
		{
		}
    }
}
