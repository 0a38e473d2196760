using System;

namespace Syrevex.Utilities
{
    /// <summary>
    /// Delegate to handle when a value within the store has been updated or changed.
    /// </summary>
    /// <param name="Sender">The object that invoked the value load or change event.</param>
    /// <param name="Args">An ObjectStoreItemChangedEventArgs object containing information about the value that was updated or changed.</param>
    public delegate void ObjectStoreItemChangedEventHandler(Object Sender, ObjectStoreItemChangedEventArgs Args);
}
