/*
 * Wraps an Infragistics RibbonGroup behind IGuiTabGroup, keeping a list of child control proxies
 * in step with the group's Items. Adding or removing a child updates the list, then the child's
 * Parent, then the ribbon items, and then raises OnControlAdded or OnControlRemoved. A named
 * command, resolved through the command factory service, becomes the group's dialog box launcher
 * button. Once set, the launcher supplies the help caption and receives tooltips in place of the
 * group. CompressionPriority rebuilds the group's resize variants from one number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using Infragistics.Collections;
using Infragistics.Windows.Ribbon;
using Syrevex.Shared.Core;
using Syrevex.Shared.UI.WPF.GAMLInterfaces;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.CustomGuiService
{
    public class TabGroupProxy : TipableControlProxy, IGuiTabGroup
    {
        #region Private Data Members

        /// <summary>
        /// Holds the proxies in the order they were added, while the RibbonGroup holds their
        /// ControlObject values, so the two must always be changed together.
        /// </summary>
        private IList<IGuiControl> _controls = new List<IGuiControl>();
        private RibbonGroup _ribbonGroup = new RibbonGroup();

        #endregion

        #region Constructor

        public TabGroupProxy()
        {
            // Makes the ribbon group the base proxy's control, which the tooltip logic falls back
            // to when there is no launcher.
            Control = _ribbonGroup;
        }

        #endregion

        #region Public Methods

        public void AddControl(IGuiControl control)
        {
            TriggerControlAdded(control);
        }

        public void RemoveControl(IGuiControl control)
        {
            TriggerControlRemoved(control);
        }

        public void RemoveControl(string name)
        {
            // Removes only the first control with that exact name and does nothing if none has it.
            IGuiControl found = GuiControl(name);

            if (found != null)
            {
                RemoveControl(found);
            }
        }

        public IGuiControl GuiControl(string name)
        {
            // Linear scan with exact string equality; with duplicate names the earliest added
            // wins, and null means no match.
            foreach (IGuiControl control in _controls)
            {
                if (control.Name == name)
                {
                    return control;
                }
            }
            return null;
        }

        #endregion

        #region Public Properties

        public IList<IGuiControl> Controls
        {
            get
            {
                // Builds a fresh copy on each call, so changing the returned list doesn't touch
                // the group; adding must go through AddControl.
                IList<IGuiControl> cloneList = new List<IGuiControl>();

                foreach (IGuiControl control in _controls)
                {
                    cloneList.Add(control);
                }
                return cloneList;
            }
        }

        public string Command
        {
            get
            {
                // With no launcher, or one whose command isn't an IGuiCommand, the getter yields
                // null.
                if (_ribbonGroup.DialogBoxLauncherTool == null)
                {
                    return null;
                }
                IGuiCommand command = _ribbonGroup.DialogBoxLauncherTool.Command as IGuiCommand;
                if (command != null)
                {
                    return command.RefName;
                }
                return null;
            }
            set
            {
                // A null name removes the launcher. Any other name builds a new launcher button
                // that replaces the previous one. If the factory returns no command, it throws and
                // the old launcher stays in place.
                if (value != null)
                {
                    IGuiCommand command = Syrevex.Shared.Core.ComponentServices.Svc<IGUICommandFactory>.Value.newCommand(value);
                    if (command != null)
                    {
                        command.RefName = value;
                        ButtonTool button = new ButtonTool();
                        // If the command object doesn't implement ICommand, the cast gives null
                        // and the button carries no command.
                        button.Command = command as System.Windows.Input.ICommand;
                        _ribbonGroup.DialogBoxLauncherTool = button;
                        return;
                    }
                    else
                    {
                        throw (new Exception(String.Format("Error creating launcher for group {0}. Command {1} was not found", this.Name, value)));
                    }
                }
                else
                {
                    _ribbonGroup.DialogBoxLauncherTool = null;
                }
            }
        }


        public string Text
        {
            get
            {
                return (_ribbonGroup.Caption);
            }
            set
            {
                _ribbonGroup.Caption = value;
            }
        }

        public string Id
        {
            get
            {
                return (_ribbonGroup.Id);
            }
            set
            {
                _ribbonGroup.Id = value;
            }
        }

        #endregion

        #region Notifications

        public int CompressionPriority
        {
            set
            {
                // Values of 9 or more are first raised by 100, and each of the six variants then
                // gets its step base (100 to 600) plus the value: 3 gives 103, 203 up to 603,
                // while 9 becomes 109 and gives 209, 309 up to 709.
                if (value >= 9)
                {
                    value = value + 100;
                }
                GroupVariant largeBig = new GroupVariant();
                largeBig.Priority = 100 + value;
                largeBig.ResizeAction = GroupVariantResizeAction.HideGalleryPreview;

                GroupVariant large = new GroupVariant();
                large.Priority = 200 + value;
                large.ResizeAction = GroupVariantResizeAction.ReduceImageAndTextLargeTools;

                GroupVariant smallBigMed = new GroupVariant();
                smallBigMed.Priority = 300 + value;
                smallBigMed.ResizeAction = GroupVariantResizeAction.ReduceGalleryPreviewItems;

                GroupVariant smallBig = new GroupVariant();
                smallBig.Priority = 400 + value;
                smallBig.ResizeAction = GroupVariantResizeAction.ReduceImageAreaLargeTools;

                GroupVariant med = new GroupVariant();
                med.Priority = 500 + value;
                med.ResizeAction = GroupVariantResizeAction.ReduceImageAndTextNormalSizeTools;

                GroupVariant small = new GroupVariant();
                small.Priority = 600 + value;
                small.ResizeAction = GroupVariantResizeAction.CollapseRibbonGroup;

                // Clearing first makes each assignment replace the whole set of variants rather
                // than add to it.
                _ribbonGroup.Variants.Clear();
                _ribbonGroup.Variants.Add(largeBig);
                _ribbonGroup.Variants.Add(large);
                _ribbonGroup.Variants.Add(smallBigMed);
                _ribbonGroup.Variants.Add(smallBig);
                _ribbonGroup.Variants.Add(med);
                _ribbonGroup.Variants.Add(small);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The control must implement both IParentable and IGuiControlInternal, because both casts
        /// are direct and throw otherwise.
        /// </summary>
        private void TriggerControlAdded(IGuiControl control)
        {
            _controls.Add(control);

            // inform child of parent
            ((IParentable)control).Parent = this;
            _ribbonGroup.Items.Add(((IGuiControlInternal)control).ControlObject);

            // tell container they are still in the current one
            if (OnControlAdded != null)
            {
                ControlAddedEventArgs args = new ControlAddedEventArgs(control);
                OnControlAdded(this, args);
            }
        }

        private void TriggerControlRemoved(IGuiControl control)
        {
            // The child's Parent is cleared, its ribbon item removed and the event raised even
            // when the control was not in the list.
            _controls.Remove(control);

            // let the child know they are leaving the tab group
            ((IParentable)control).Parent = null;
            _ribbonGroup.Items.Remove(((IGuiControlInternal)control).ControlObject);

            // tell container they are not in the group anymore
            if (OnControlRemoved != null)
            {
                ControlRemovedEventArgs args = new ControlRemovedEventArgs(control);
                OnControlRemoved(this, args);
            }
        }

        #endregion

        #region IGuiTabGroup Specific Notifiers

        public event ControlAdded OnControlAdded;
        public event ControlRemoved OnControlRemoved;
        #endregion

        #region RibbonGroup Specific Items

        public RibbonGroup RibbonGroup
        {
            get
            {
                return _ribbonGroup;
            }
        }

        public string HelpCaption
        {
            get
            {
                // Prefers the launcher command's Text; a missing or empty one falls back to the
                // group caption.
                string cap = null;
                if (_ribbonGroup.DialogBoxLauncherTool != null)
                {
                    IGuiCommand command = _ribbonGroup.DialogBoxLauncherTool.Command as IGuiCommand;
                    if (command != null)
                    {
                        cap = command.Text;
                    }
                }

                if (String.IsNullOrEmpty(cap))
                {
                    cap = Text;
                }
                return (cap);
            }
        }

        public string KeyTip
        {
            get
            {
                return _ribbonGroup.KeyTip;
            }
            set
            {
                _ribbonGroup.KeyTip = value;
            }
        }
        #endregion

        protected override System.Windows.Controls.Control TipableControl
        {
            get
            {
                // The base Tip attaches the tooltip to this control only when the tip is first
                // created, so Command must be set before any tooltip property for the tip to land
                // on the launcher rather than the group.
                if (_ribbonGroup.DialogBoxLauncherTool != null)
                {
                    return _ribbonGroup.DialogBoxLauncherTool;
                }
                return Control;
            }
        }
    }
}
