/*
 * Ribbon menu tools that remember the last item chosen and show it on the menu button. A click
 * bubbling up from any item, or an assignment to SelectedItem, goes through setSelectedControl.
 * That method copies the item's image, tooltip and, when enabled, caption onto the menu, stores
 * the item's index and raises SelectionChanged. StickyMenu adds a segmented button that also takes
 * over the chosen tool's command.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Infragistics.Windows.Ribbon;

namespace Syrevex.CustomGuiService
{
    internal class StateMenu : MenuTool
    {
        public event EventHandler<SelectedEventArgs> SelectionChanged;

        /// <summary>
        /// Set only through UpadteCaption; when false the menu keeps its own caption and copies
        /// just the image and tooltip.
        /// </summary>
        protected bool _updateCaption;

        private int _selected;
        /// <summary>
        /// Guard shared by setSelectedControl and the SelectedItem setter, which call each other;
        /// while it is set, nested calls to setSelectedControl return at once.
        /// </summary>
        private bool _recursiveCall;

        public StateMenu()
        {
            ButtonType = MenuToolButtonType.DropDown;
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(StateMenu_Click));
        }

        protected override ToolMenuItem CreateMenuToolPresenter()
        {
            return (new StateMenuPresenter());
        }

        public bool UpadteCaption
        {
            set
            {
                _updateCaption = value;
            }
        }

        public int SelectedItem
        {
            get
            {
                return _selected;
            }
            set
            {
                // Out-of-range indexes are ignored and raise no event; this covers -1 and every
                // index on an empty menu.
                if ((value > -1) && (value < Items.Count))
                {
                    _selected = value;
                    // go through the item list and determine which one should be selected
                    // we do not want this method to be recursive but it does happen
                    setSelectedControl(Items[_selected] as ButtonBase);

                    if (SelectionChanged != null)
                    {
                        SelectionChanged(this, new SelectedEventArgs(_selected));
                    }
                }
            }
        }

        protected void StateMenu_Click(object sender, RoutedEventArgs e)
        {
            ButtonBase control = e.Source as ButtonBase;
            setSelectedControl(control);
        }

        protected void setSelectedControl(ButtonBase control)
        {
            if (_recursiveCall)
            {
                return;
            }
            _recursiveCall = true;

            // set the properties of the selected button
            if (control != null)
            {
                handleProperties(control);

                // Items are compared by reference and cast directly to ButtonBase, so every item
                // checked before the match must be a ButtonBase or null; if nothing matches, the
                // stored index stays as it was.
                int i = 0;
                foreach (object obj in Items)
                {
                    if ((ButtonBase)obj == control)
                    {
                        // Re-enters the setter, where the guard stops the call back into this
                        // method, so here it only stores the index and raises SelectionChanged.
                        SelectedItem = i;
                        break;
                    }
                    i++;
                }
            }
            _recursiveCall = false;
        }

        protected virtual void handleProperties(ButtonBase control)
        {
            ButtonTool tool = control as ButtonTool;
            // A control that isn't a ButtonTool still counts as selected but changes nothing on
            // the menu.
            if (tool != null)
            {
                LargeImage = tool.LargeImage;
                ToolTip = tool.ToolTip;
                if (_updateCaption)
                {
                    Caption = tool.Caption;
                }
            }
        }
    }

    public class StickyMenuPresenter : MenuToolPresenter
    {
        public StickyMenuPresenter()
        {
        }
    }


    internal class StickyMenu : StateMenu
    {
        public StickyMenu()
        {
            // Runs after the base constructor, so this replaces the DropDown type set there; the
            // base click handler also stays attached.
            ButtonType = MenuToolButtonType.Segmented;
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(StickyMenu_Click));
        }

        protected override ToolMenuItem CreateMenuToolPresenter()
        {
            return (new StickyMenuPresenter());
        }

        private void StickyMenu_Click(object sender, RoutedEventArgs e)
        {
            StateMenu_Click(sender, e);

            ButtonTool tool = e.Source as ButtonTool;
            if (tool != null)
            {
                // Only a ButtonTool source passes its command on; other clicks leave the previous
                // Command in place.
                Command = tool.Command;
            }
        }
    }
}
