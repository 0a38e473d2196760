using System;
using System.Text;
using Infragistics.Windows.Controls;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
    /// <summary>
    /// Contains the logic to deal with tips on a control.
    /// </summary>
    public class TipableControlProxy : ControlProxy, IGuiHelpProvider, IGuiToolTipable
    {
        private string _tipId;
        private string _helpURL;
        private ScreenTip _tooltip;

        /// <summary>
        /// this method gets the value of the tooltip Id.  If no id exists then 
        /// a new tip id is generated based on control name.
        /// </summary>
        public virtual string ToolTipId
        {
            get
            {
                if (_tipId != null)
                {
                    return (_tipId);
                }

                IGuiControl control = this;
                StringBuilder tip = new StringBuilder(Name);
                while (control.Parent != null)
                {
                    // Parent names are prepended, so a control B in group G on tab T becomes
                    // "RibbonT.G.B".
                    tip.Insert(0, ".");
                    tip.Insert(0, control.Parent.Name);
                    control = control.Parent;
                }
                tip.Insert(0, "Ribbon");


                _tipId = tip.ToString();
                // Setting an id explicitly, even to null, replaces the cached one; a null value
                // lets it be rebuilt on the next read.
                return (tip.ToString());
            }
            set
            {
                _tipId = value;
            }
        }

        public string HelpURL
        {
            get
            {
                return (_helpURL);
            }
            set
            {
                _helpURL = value;
            }
        }


        // tips are created on demand
        #region Tip management

        public string ToolTipHeader
        {
            get
            {
                // Reading any tip property creates the ScreenTip and attaches it to the control.
                return Tip.Header as string;
            }
            set
            {
                Tip.Header = value;
            }
        }

        public string ToolTipFooter
        {
            get
            {
                return Tip.Footer as string;
            }
            set
            {
                Tip.Footer = value;
            }
        }

        public string ToolTipContent
        {
            get
            {
                return Tip.Content as string;
            }
            set
            {
                Tip.Content = value;
                if (String.IsNullOrEmpty(value))
                {
                    // An empty or null content hides the tip and does not remove it.
                    Tip.Visibility = System.Windows.Visibility.Hidden;
                }
                else
                {
                    Tip.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }
        #endregion

        /// <summary>
        /// This method will instantiate a tip if one has not already been created.
        /// </summary>
        private ScreenTip Tip
        {
            get
            {
                if (_tooltip == null)
                {
                    _tooltip = new ScreenTip(this);
                    // Attached to TipableControl once, at creation, so a later change of that
                    // target is not followed.
                    TipableControl.ToolTip = _tooltip;
                }
                return _tooltip;
            }
        }

        /// <summary>
        /// This method will return the underlying control unless more processing will be required (ie the dialog Launcher)
        /// </summary>
        protected virtual System.Windows.Controls.Control TipableControl
        {
            get
            {
                return Control;
            }
        }
    }

    
}
