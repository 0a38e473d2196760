/*
 * Creates dock areas, panels and tiles by name, then attaches them as a chain in which each tile
 * belongs to a panel and each panel to an area. It also looks tiles up by reference name and saves
 * or loads state at a file path.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Syrevex.Shared.UI.WPF.Framework 
{
    public interface IDockManager 
    {
        /// <summary>
        /// Tiles are created and found by the same reference-name string.
        /// </summary>
        IDockedTile NewTile(string refname);
        IDockedPanel NewPanel(string name);
        IDockArea NewArea(string name);
        IDockedTile FindTile(string refname);

        void AttachDockArea(IDockArea a);
        void AttachDockedPanel(IDockedPanel p, IDockArea a);
        void AttachTile(IDockedTile t, IDockedPanel p, IDockArea a);
        IDockedTile GetCurrentTile(string refname);
        void AddDynamicCheckBoxControls(string path);
        void SaveState(string path);
        void LoadState(string path);
    }
}
