/*
 * A hyperlink for one recently used file. Clicking it finds the file's position in the shared
 * recent-files list, brings the Graphics window forward, redraws, and runs the RecentFiles command
 * with that position. Its enabled state follows the command's CanExecute, which is checked at
 * construction and again on every CanExecuteChanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.Framework;
using System.Collections.ObjectModel;

namespace Syrevex.Apps.Generic.ADPUtils
{
    public class MRUHyperlink : Hyperlink
    {
        #region Constructors

        public MRUHyperlink()
        {
            // Setup the command
            command = new ADPCommand();
            command.RefName = "RecentFiles";
            command.CanExecuteChanged += new System.EventHandler(OnCanExecuteChanged);
            this.Click += new RoutedEventHandler(HyperlinkClick);
            // This sets the first enabled state, because CanExecuteChanged only reports later
            // changes.
            UpdateSensitivity();
        }

        #endregion

        #region Filename

        /// <summary>
        /// Backed by FilenameProperty so it can be bound; the click handler looks for this exact
        /// string in the recent-files list.
        /// </summary>
        public string Filename
        {
            set
            {
                SetValue(FilenameProperty, value);
            }
            get
            {
                return (string)GetValue(FilenameProperty);
            }
        }

        // See if we should issue the command
        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            UpdateSensitivity();
        }

        private void HyperlinkClick(object sender, RoutedEventArgs args)
        {
            // Convert command from a filename to the index
            IMRUService mru = Syrevex.Shared.Core.ComponentServices.Svc<IMRUService>.Value;
            ObservableCollection<string> list = mru.MRUList;
            int index = list.IndexOf(this.Filename);
            // Positions passed to the command are 1-based, so the third entry (index 2) sends "
            // 3". A filename missing from the list gives -1 + 1 = 0.
            index += 1;

            // Make sure the graphics window is active and showing the latest images

            IDocumentWindows docWins = Syrevex.Shared.Core.ComponentServices.Svc<IDocumentWindows>.Value;
            if (docWins != null)
            {
                docWins.MakeActive("Graphics");
            }

            GfxRenderer.Instance().Redraw(true);

            // Now execute the command

            command.ExtraString = " " + index.ToString();
            command.Execute(null);
        }

        // See if the item should be enabled

        private void UpdateSensitivity()
        {
            this.IsEnabled = command.CanExecute(null);
        }

        // Private members

        static DependencyProperty FilenameProperty = DependencyProperty.Register("Filename", typeof(string), typeof(MRUHyperlink));

        private ADPCommand command;

        #endregion
    }
}
