/*
 * Combo box contract in which the selection, items, text and caption each have a property and a
 * Bind method taking a source and a path. Selected is an int, and Items accepts any non-generic
 * IEnumerable.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public interface IGuiComboBox : IGuiControl
    {
        int Selected { get; set; }
        void BindSelected(object source, string path);

        IEnumerable Items { get; set; }
        void BindItems(object source, string path);

        bool IsEditable { get; set; }

        String Text { get; set; }
        void BindText(object source, string path);

        String Caption { get; set; }
        void BindCaption(object source, string path);

        String Id { get; set; }
    }
}
