/*
 * Context menu that, each time it opens, rebuilds its views submenu from the current list of
 * user-defined views. Each view gets an entry that applies it, plus an entry in the remove submenu
 * that deletes it. Both entries work by running an ADPCommand with a parameter taken from the
 * clicked menu item. Rebuilding on every opening keeps the menu in step with the current view
 * list.
 */
using System.Windows;
using System.Windows.Controls;

using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.Wpf;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// Interaction logic for HoleFillerMenu.xaml
    /// </summary>
    public partial class HoleFillerMenu : ContextMenu
    {
        public HoleFillerMenu()
        {
            InitializeComponent();
            this.Opened += new RoutedEventHandler(CanvasMenu_Opened);
        }

        ~HoleFillerMenu()
        {
            this.Opened -= new RoutedEventHandler(CanvasMenu_Opened);
        }

        private void CanvasMenu_Opened(object sender, RoutedEventArgs e)
        {
            var List = WpfUserDefinedViews.Views;

            MenuItem Menu = this.FindName("CanvasModelsViewsMenu") as MenuItem;

            if (Menu != null)
            {
                // We don't want to touch the items after the separator
                int count = Menu.Items.Count;
                // Removes items from the front until four remain, the fixed items at the bottom of
                // the submenu. For example, three views plus a separator plus four fixed items
                // give a count of 8, so four removals happen. With four or fewer items, nothing is
                // removed.
                for (int i = 0; i < count - 4; ++i)
                    Menu.Items.RemoveAt(0);

                // If there are any user views insert a separator right above them
                if (List.Count > 0)
                    Menu.Items.Insert(0, new Separator());

                // Add the user views above the separator
                for (int i = 0; i < List.Count; ++i)
                {
                    // Inserting at index i puts the views in list order, ahead of the separator.
                    CustomMenuItem TmpMenuItem = new CustomMenuItem(List[i].Parameter, SetView);
                    TmpMenuItem.Header = List[i].Name;
                    Menu.Items.Insert(i, TmpMenuItem);
                }

                // Insert remove view buttons in the right child
                var RemoveViewMenu = Menu.FindName("RemoveViewMenu") as MenuItem;

                if (RemoveViewMenu != null)
                {
                    RemoveViewMenu.Items.Clear();

                    // The remove submenu is re-enabled here and then disabled again when there are
                    // no views to remove.
                    RemoveViewMenu.IsEnabled = true;

                    if (List.Count == 0)
                        RemoveViewMenu.IsEnabled = false;

                    for (int i = 0; i < List.Count; ++i)
                    {
                        // Remove entries carry a 1-based position, while the set entries carry the
                        // view's own parameter.
                        CustomMenuItem TmpMenuItem = new CustomMenuItem(i + 1, RemoveView);
                        TmpMenuItem.Header = List[i].Name;
                        RemoveViewMenu.Items.Insert(i, TmpMenuItem);
                    }
                }
            }
        }

        private void SetView(object sender, RoutedEventArgs e)
        {
            CustomMenuItem Sender = sender as CustomMenuItem;

            ADPCommand Cmd = new ADPCommand();

            // Applies the view by running the "UserDefinedViews" reference with the clicked item's
            // parameter.
            Cmd.RefName = "UserDefinedViews";
            Cmd.Parameter = Sender.Parameter;

            Cmd.Execute(null);

        }

        private void RemoveView(object sender, RoutedEventArgs e)
        {
            CustomMenuItem Sender = sender as CustomMenuItem;

            ADPCommand Cmd = new ADPCommand();

            // Removes the view by its position, without showing a dialog.
            Cmd.RefName = "RemoveViewNoDialog";
            Cmd.Parameter = Sender.Parameter;

            Cmd.Execute(null);

        }

    }
}
