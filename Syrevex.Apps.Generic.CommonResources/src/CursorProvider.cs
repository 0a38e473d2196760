/*
 * Supplies WPF and Windows Forms cursors by name, caching each kind in its own dictionary. A
 * request first maps Brush and Lasso to SelectPoint unless "General/Use Cursor Bitmap" is 1. It
 * then returns the cached cursor, or builds one from a GeoCursor application resource, or from a
 * file path registered under a generated name, and otherwise falls back to the arrow. Paths arrive
 * through the data store item "Cursors/Current Custom Path": each existing file is stored under
 * "Cursor_" plus the current id, and the id then goes up by one.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.Interop.Services.Wpf;
using Syrevex.Shared.Interop.Services;

namespace Syrevex.Apps.Generic.CommonResources
{
    public class CursorProvider : ICursorProvider, IWinformsCursorProvider
    {
        Dictionary<string, Cursor> WpfCursorDictionary;
        Dictionary<string, System.Windows.Forms.Cursor> WinFormCursorDictionary;
        /// <summary>
        /// Generated names such as "Cursor_0" mapped to cursor file paths; only OnCursorPathChanged
        /// fills this.
        /// </summary>
        private Dictionary<string,string> CustomPathDictionary;
        private StringItem _customCursorPath;
        private IntItem _customCursorId;

        public CursorProvider()
        {
            WpfCursorDictionary = new Dictionary<string, Cursor>();
            WinFormCursorDictionary = new Dictionary<string, System.Windows.Forms.Cursor>();
            CustomPathDictionary = new Dictionary<string, string>();

            _customCursorPath = new StringItem("Cursors/Current Custom Path");
            _customCursorPath.OnValueChanged += OnCursorPathChanged;

            _customCursorId = new IntItem("Cursors/Current Custom Id");
        }

        public Cursor getCursor(string source)
        {
            source = changeCursorBitmap(source);

            if (WpfCursorDictionary.ContainsKey(source))
            {
                return WpfCursorDictionary[source];
            }

            // A GeoCursor resource under a name takes precedence over a custom path registered
            // under the same name.
            var geoCursor = (GeoCursor)Application.Current.TryFindResource(source);

            if (geoCursor != null)
            {
                Cursor cursor = geoCursor.newCursor();
                WpfCursorDictionary.Add(source,cursor);
                return cursor;                
            }

            if (CustomPathDictionary.ContainsKey(source))
            {
                geoCursor = new GeoCursor();
                geoCursor.Source = CustomPathDictionary[source];
                Cursor cursor = geoCursor.newCursor();
                WpfCursorDictionary.Add(source, cursor);
                return cursor;            
            }

            // The arrow fallback is not cached, so a name that becomes resolvable later, such as a
            // path registered afterward, still gets its own cursor.
            return Cursors.Arrow;
        }

        public System.Windows.Forms.Cursor getWinFormCursor(string source)
        {
            source = changeCursorBitmap(source);

            if (WinFormCursorDictionary.ContainsKey(source))
            {
                return WinFormCursorDictionary[source];
            }

            var geoCursor = (GeoCursor)Application.Current.TryFindResource(source);

            if (geoCursor != null)
            {
                System.Windows.Forms.Cursor cursor = geoCursor.newWinFormCursor();
                WinFormCursorDictionary.Add(source, cursor);
                return cursor;
            }

            if (CustomPathDictionary.ContainsKey(source))
            {
                geoCursor = new GeoCursor();
                geoCursor.Source = CustomPathDictionary[source];
                System.Windows.Forms.Cursor cursor = geoCursor.newWinFormCursor();
                WinFormCursorDictionary.Add(source, cursor);
                return cursor;
            }
            return System.Windows.Forms.Cursors.Arrow;

        }

        private string changeCursorBitmap(string cursor)
        {
            string ret = cursor;

            if (cursor == "Brush" || cursor == "Lasso")
            {
                // The setting is read on each call, so a change applies to the next request; the
                // cache is keyed by the mapped name.
                var cursorSetting = new IntItem("General/Use Cursor Bitmap");

                if (cursorSetting.Value != 1)
                {
                    ret = "SelectPoint"; // fallback to default cursor.
                }
            }
            return ret;
        }

        /// <summary>
        /// Example: with the id at 4 and an existing file, the path is stored as "Cursor_4" and the
        /// id becomes 5. A path to a missing file changes nothing.
        /// </summary>
        private void OnCursorPathChanged(string @ref, string s)
        {
            if(!System.IO.File.Exists(s))
                return;

            //Cursor key pair
            string key = string.Format("Cursor_{0}", _customCursorId.Value);

            CustomPathDictionary.Add(key,s);
            _customCursorId.Value = _customCursorId.Value + 1;
        }
    }
}
