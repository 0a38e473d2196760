/*
 * Observable collection of navigation items that can search its whole item tree for an item by
 * tag.
 */
using System.Collections.ObjectModel;
using System.Windows; 

namespace Syrevex.Shared.UI.WPF.Framework
{
    public class NavItems: ObservableCollection<NavItem>
    {
        /// <summary>
        /// Depth-first search that compares tags by reference and tests each item before its
        /// children. parentCollection is the collection that holds the match; for a child B of root
        /// item A it is A.Items. With no match, both results are null.
        /// </summary>
        public NavItem Find(object itemTag, out NavItems parentCollection)
        {
            foreach (NavItem ni in this)
            {
                if (itemTag == ni.Tag)
                {
                    parentCollection = this;
                    return ni;
                }

                NavItem current = ni.Items.Find(itemTag, out parentCollection);
                if (current != null)
                    return current;
            }

            parentCollection = null;
            return null;
        }
    }
}
