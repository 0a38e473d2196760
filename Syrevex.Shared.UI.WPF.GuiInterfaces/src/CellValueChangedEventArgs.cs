/*
 * Carries the position and new content of an edited table cell to handlers of the CellValueChanged
 * delegate, which IGuiDataGrid.OnCellValueChanged uses. The row, column and value are set once in
 * the constructor and are read-only afterwards.
 */
using System;

namespace Syrevex.Shared.UI.WPF.GuiInterfaces
{
    public delegate void CellValueChanged(Object sender, CellValueChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        private int _row;
        private int _column;
        private object _value;

        public CellValueChangedEventArgs(int row, int col, object value)
        {
            _row = row;
            _column = col;
            _value = value;
        }

        public int Row
        {
            get { return _row; }
        }

        public int Column
        {
            get { return _column; }
        }

        public object Value
        {
            get { return _value; }
        }
    }
}
