/*
 * Navigation service bound to a TreeView. InitializeService makes the lazily created Root the
 * tree's items source, so items added to Root appear in the tree. It also hooks the click event
 * that bubbles through the tree. One handler then turns each click into a NavButtonClick or
 * NavHyperlinkClick event that carries the clicked element's data context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
    
namespace Syrevex.Shared.UI.WPF.Framework
{
    class NavManagerService : INavManagerService
    {
        private NavItems _root;
        private TreeView _managedTreeView;

        #region INavManagerService Members

        public void InitializeService(UIElement managedElement)
        {
            // Only a TreeView is accepted; any other element throws before any state is changed.
            if (!(managedElement is TreeView))
            {
                throw new ApplicationException("That type of UIElement is not supported by the INavManagerService at this time.");
            }
            _managedTreeView = managedElement as TreeView;

            // Hyperlink's click event is this same routed event, so this one handler also catches
            // hyperlink clicks.
            _managedTreeView.AddHandler(Button.ClickEvent, new RoutedEventHandler(ClickHandler));

            _managedTreeView.ItemsSource = Root;
        }


        public NavItems Root
        {
            get 
            {
                if (_root == null)
                    _root = new NavItems();
                return _root; 
            }
        }

        public event NavEventHandler NavButtonClick;

        public event NavEventHandler NavHyperlinkClick;
        #endregion

        #region Private Utilities
        /// <summary>
        /// The two branches never both run, because a Hyperlink is a content element and not a
        /// FrameworkElement. When the source's data context is not a NavItem, subscribers receive
        /// null.
        /// </summary>
        private void ClickHandler(object sender, RoutedEventArgs e)
        {
            if (e.OriginalSource is FrameworkElement)
            {
                FrameworkElement src = e.OriginalSource as FrameworkElement;
                NavItem businessData = src.DataContext as NavItem;
                // Raised only when a subscriber is attached.
                NavEventHandler handler = NavButtonClick;
                if (handler != null)
                    handler(businessData);
            }
            if (e.OriginalSource is Hyperlink)
            {
                Hyperlink src = e.OriginalSource as Hyperlink;

                NavHyperlink businessData = src.DataContext as NavHyperlink;
                NavEventHandler linkHandler = NavHyperlinkClick;
                if (linkHandler != null)
                    linkHandler(businessData);
            }
        }
       
        #endregion
    }
}
