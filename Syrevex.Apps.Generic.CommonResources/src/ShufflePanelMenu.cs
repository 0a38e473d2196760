/*
 * Context menu that loads its own content through InitializeComponent, then adds a separator and
 * appends the standard canvas menu's items after it.
 */
using System.Windows.Controls;
using Syrevex.Apps.Generic.CommonResources;

namespace Syrevex.Apps.Generic.CommonResources
{
    public partial class ShufflePanelMenu : ContextMenu
    {
        private StandardCanvasMenu _standardMenu;

        public ShufflePanelMenu()
        {
            InitializeComponent();

            Items.Add( new Separator() );

            _standardMenu = new StandardCanvasMenu();
            _standardMenu.AppendToMenu( this );
        }
    }
}
