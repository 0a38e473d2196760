/*
 * Keeps two maps keyed by the same document-window name: the content controls shown in each
 * window, and the dock ContentPanes that display them. The document-window reader registers panes
 * through addPane. That must happen before the indexer set for a control to appear, because
 * setting a name with no pane only stores the control. Activation, visibility and background
 * repair all look the pane up by name and do nothing for unknown names.
 */
using System.Collections.Generic;
using Syrevex.Shared.UI.WPF.Framework;
using System.Windows.Controls;
using Infragistics.Windows.DockManager;
namespace Syrevex.Shared.UI.WPF.IFGuiService
{
    public class DocumentWindowsManager : IDocumentWindows
    {
        Dictionary<string, ContentControl> _Controls = new Dictionary<string, ContentControl>();
        Dictionary<string, ContentPane> _ContentPanes = new Dictionary<string, ContentPane>();

        public ContentControl this[string index]
        {
            get
            {
                ContentControl ret = null;
                // A missing name returns null instead of throwing, so callers can test for
                // absence.
                try { ret = _Controls[index]; } catch { ret = null; }
                return ret;
            }
            set
            {
                _Controls[index] = value;
                ContentPane cp;
                if (_ContentPanes.TryGetValue(index, out cp))
                {
                    cp.Content = value;
                }
            }
        }

        internal void addPane(string index, ContentPane cp)
        {
            // WPF rejects element names that contain spaces, so "Main View" becomes "Main_View";
            // the dictionary key keeps the original text.
            cp.Name = index.Replace(' ', '_');
            _ContentPanes[index] = cp;
        }

        /// <summary>
        /// This only records names activated through MakeActive, and it is null before the first
        /// one; activation done in the UI is not tracked here.
        /// </summary>
        private string _activePane;
        public void MakeActive(string index)
        {
            ContentPane cp;
            if (_ContentPanes.TryGetValue(index, out cp))
            {
                cp.ExecuteCommand(ContentPaneCommands.ActivatePane);
                _activePane = index;
            }
        }

        public string GetActive()
        {
            return _activePane;
        }

        public void MakeVisible(string index, System.Windows.Visibility visibility)
        {
            ContentPane cp;
            if (_ContentPanes.TryGetValue(index, out cp))
            {
                cp.Visibility = visibility;
            }
        }

        public System.Windows.Visibility GetVisible(string index)
        {
            ContentPane cp;
            if (_ContentPanes.TryGetValue(index, out cp))
            {
                return cp.Visibility;
            }
            // Unknown names report Collapsed, the same as a hidden pane.
            return System.Windows.Visibility.Collapsed;
        }

        internal void RepairBackgrounds()
        {
            // Reapplies transparency to each pane's current parent group. That group can differ
            // from the one the reader created once panes have been moved.
            foreach (ContentPane cp in _ContentPanes.Values)
            {
                TabGroupPane tgp = cp.Parent as TabGroupPane;
                if (tgp != null)
                {
                    tgp.Background = System.Windows.Media.Brushes.Transparent;
                }
            }
        }
    }
}
