/*
 * Holds a static IDialog in Dialog, defaulting to a DefaultDialog, alongside four static Show
 * overloads that mirror the IDialog signatures and return a nullable bool.
 */
using System;

namespace Syrevex.Utilities
{
    public class DebugDialog
    {
        public static IDialog Dialog
        {
            get;
            set;
        }

        /// <summary>
        /// Initialized once before first use; assigning Dialog afterwards replaces this default
        /// instance.
        /// </summary>
        static DebugDialog()
        {
            Dialog = new DefaultDialog();
        }

        public static bool? Show(string Message)
        {
            return default(System.Nullable<bool>);
        }

        public static bool? Show(string Message, DialogRoles Role)
        {
            return default(System.Nullable<bool>);
        }

        public static bool? Show(string Message, object Owner, DialogRoles Role)
        {
            return default(System.Nullable<bool>);
        }

        public static bool? Show(string Message, object Owner, string Title, DialogRoles Role)
        {
            return default(System.Nullable<bool>);
        }
    }
}
