/*
 * Event arguments carrying one integer index, set by the constructor and changeable afterwards
 * through Value.
 */
using System;
using System.Windows;

namespace Syrevex.CustomGuiService
{
   internal class  SelectedEventArgs : EventArgs
    {
        public SelectedEventArgs(int index) { _value = index; }

        public int Value { get { return _value; } set { _value = value; } }
        
        private int _value = 0;
    }
}
