/*
 * Collects hotkey rows from a ribbon tab or an application menu by reusing the base class walk
 * over groups and layouts. It overrides the visit hooks so that only nodes carrying a Ref
 * attribute become rows, each paired with the hotkey text looked up by that Ref. Button groups are
 * never expanded, and menus add no header row.
 */
using System.Windows.Controls;
using System.Xml;
using System.Collections.Generic;
using System;

namespace Syrevex.Customizer
{
	class CommandHotkeyList : CustomCommandList
	{
        private Dictionary<String, Pair<String, String>> _hotkeys;

        public CommandHotkeyList(XmlNode tab, Dictionary<String, Pair<String, String>> hotkeys, bool isAppMenu)
		{
            // This must be set before visiting starts, because the base parameterless constructor
            // begins no walk and Visit reads this dictionary.
            _hotkeys = hotkeys;

            if ( isAppMenu )
            {
                VisitAppMenu(tab);
            }
            else
            {
                VisitTab(tab);
            }
		}

        /// <summary>
        /// Menu and Footer children are walked as menus, while direct Item children are visited
        /// themselves.
        /// </summary>
        protected void VisitAppMenu(XmlNode menu)
        { 
            foreach ( XmlNode child in menu.ChildNodes)
            {
                string tag = child.Name;

                if (tag == "Menu" || tag == "Footer")
                {
                    VisitMenu(child);
                } 
                else if (tag == "Item")
                {
                    Visit(child, true);
                }
            } 

        }

		protected override void VisitMenu(XmlNode node)
		{
			foreach (XmlNode child in node.ChildNodes)
			{
                                string tag = child.Name;

				if (tag == "Button")
				{
                    Visit(child, true);
                }
                else if (tag == "Toggle")
                {
					Visit(child, true);
                }
                else if (tag == "Item")
                {
                    Visit(child, true);
                }
    		}
		}

		/// <summary>
		/// Left empty so that button groups add no rows.
		/// </summary>
		protected override void VisitButtonGroup(XmlNode node)
		{
			
		}

		protected override void Visit(XmlNode node, bool indent)
		{
            AddIfHasReference(node);
		}

        /// <summary>
        /// Example: Ref="Save" with an entry whose Second is "Ctrl+S" gives a row showing Ctrl+S. A
        /// Ref missing from the dictionary gives a row with empty hotkey text, and a node without
        /// Ref adds nothing. Rows are never indented.
        /// </summary>
        protected void AddIfHasReference(XmlNode node)
        {
            XmlAttribute attr = node.Attributes["Ref"];
            if (attr != null)
            {
                String hotkey = "";
                String refName = attr.Value;
                if (_hotkeys.ContainsKey(refName))
                {
                    hotkey = _hotkeys[refName].Second;
                }

                base.Add(new CommandHotkeyItem(node, false, hotkey));

            }
        }
	}
}
