/*
 * Flattens a ribbon tab's XML into a list of row panels by walking the tab, groups, layouts and
 * menus in document order and adding a row per command node. Menus add a header row followed by
 * their Button and Toggle children, indented. With the showToggles flag off, button groups, the
 * ShownPanels menu and nodes with a Checked attribute are skipped. The visit methods are virtual
 * so subclasses can change which nodes become rows.
 */
using System.Windows.Controls;
using System.Xml;
using System.Collections.Generic;

namespace Syrevex.Customizer
{
    class CustomCommandList : List<StackPanel>
    {
        private bool showToggles_;

        /// <summary>
        /// Starts no walk and leaves showToggles_ false, so a derived constructor drives the
        /// traversal.
        /// </summary>
        public CustomCommandList() { }

        public CustomCommandList(XmlNode tab, bool showToggles)
		{
			showToggles_ = showToggles;
            VisitTab(tab);
		}

		/// <summary>
		/// Only Group children of the tab are visited; other tags are ignored.
		/// </summary>
		protected void VisitTab(XmlNode node)
		{
			foreach (XmlNode child in node.ChildNodes)
			{
                string tag = child.Name;

				if (tag == "Group")
				{
					VisitGroup(child);
				}
			}
			
		}

		protected void VisitGroup(XmlNode node)
		{
			foreach (XmlNode child in node.ChildNodes)
			{
                string tag = child.Name;

				if (tag == "Menu")
				{
					VisitMenu(child);
				}
				else if (tag == "ButtonGroup" && showToggles_)
				{
					VisitButtonGroup(child);
				}
				else if (tag == "Layout")
				{
					VisitLayout(child);
				}
				else if (tag == "Button")
				{
                    Visit(child, false);
                }
                else if (tag == "Toggle")
                {
					Visit(child, false);
                }
                else if (tag == "CheckBox")
                {
					Visit(child, false);
				}
			}
		}

		protected virtual void VisitMenu(XmlNode node)
		{
			// Don't customize display visibility
			XmlAttribute attr = node.Attributes["Name"];
			if (!showToggles_ && attr != null && attr.Value == "ShownPanels")
				return;

			this.Add(new CustomCommandItem(node, false));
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
			}
		}

		/// <summary>
		/// Uses the same dispatch as VisitGroup, except that nested Layout elements are ignored.
		/// </summary>
		protected void VisitLayout(XmlNode node)
		{
			foreach (XmlNode child in node.ChildNodes)
			{
                string tag = child.Name;

				if (tag == "Menu")
				{
					VisitMenu(child);
				}
				else if (tag == "ButtonGroup" && showToggles_)
				{
					VisitButtonGroup(child);
				}
				else if (tag == "Button")
				{
                    Visit(child, false);
                }
                else if (tag == "Toggle")
                {
					Visit(child, false);
                }
                else if (tag == "CheckBox")
                {
					Visit(child, false);
				}
			}
		}

		/// <summary>
		/// The whole group becomes one unindented row, and its children are not listed.
		/// </summary>
		protected virtual void VisitButtonGroup(XmlNode node)
		{
			this.Add(new CustomCommandItem(node, false));
		}

		protected virtual void Visit(XmlNode node, bool indent)
		{
			string text = "";
			// Don't customize internal toggles
			if (!showToggles_ && GAMLUtilities.FindAttributeValue(node, "Checked", ref text))
				return;
			this.Add(new CustomCommandItem(node, indent));
		}
	};
}
