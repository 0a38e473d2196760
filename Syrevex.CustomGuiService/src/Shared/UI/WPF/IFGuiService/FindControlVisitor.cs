/*
 * Searches the GUI tree for the control with a given name. It runs GuiTreeHelper with itself as
 * the visitor, starting from a null node, and returns the control stored by the matching visit.
 * Only control nodes are tested; ribbon, tab, group and app-menu visits return false.
 */
using Syrevex.Shared.UI.WPF.GuiInterfaces;
using Syrevex.CustomGuiService;

namespace Syrevex.Shared.UI.WPF.IFGuiService
{
    internal class FindControlVisitor : IGuiTreeVisitor
    {
        string _name;
        IGuiControl _guiControl;
        bool _substringMatch;

        public IGuiControl findByName(string name, bool substringMatch)
        {
            _name = name;
            _substringMatch = substringMatch;
            GuiTreeHelper helper = new GuiTreeHelper(this);
            helper.Visit(null);
            return _guiControl;
        }

        public bool Visit(IGuiRibbon ribbon, object data)
        {
            return false;
        }

        public bool Visit(IGuiTab tab, object data)
        {
            return false;
        }

        public bool Visit(IGuiTabGroup group, object data)
        {
            return false;
        }

        public bool Visit(IGuiControl guiControl, object data)
        {
            // A control without a name can never match.
            if (guiControl == null || guiControl.Name == null)
                return false;

            // Substring mode matches a prefix only: searching "Save" finds "SaveAs" but not
            // "AutoSave". The length check keeps Substring from throwing on names shorter than the
            // search text.
            if (_substringMatch)
            {
                if (guiControl.Name.Length < _name.Length)
                    return false;
                if (guiControl.Name.Substring(0, _name.Length) == _name)
                {
                    _guiControl = guiControl;
                    return true;
                }
            }
            else if (guiControl.Name == _name)
            {
                _guiControl = guiControl;
                return true;
            }
            return false;
        }

        public bool Visit(IGuiAppMenu menu, object data)
        {
            return false;
        }
    }
}
