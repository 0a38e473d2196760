/*
 * Orders objects by their string form using the Windows shell's logical comparison, so runs of
 * digits compare as numbers and "item2" sorts before "item10".
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Syrevex.CustomGuiService
{
    class AlphaNumericComparer : IComparer
    {
        public int Compare(object ox, object oy)
        {
            string x = ox as string;
            string y = oy as string;
            // Non-string objects are compared through ToString, while a null argument stays null.
            if (x == null && ox != null)
                x = ox.ToString();

            if (y == null && oy != null)
                y = oy.ToString();
            return StrCmpLogicalW(x, y);
        }

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        static extern int StrCmpLogicalW(string psz1, string psz2);
    }

}
