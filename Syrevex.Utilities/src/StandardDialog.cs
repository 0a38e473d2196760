/*
 * Static entry point that forwards every Show overload to a replaceable IDialog, starting with a
 * DefaultDialog; each overload returns the dialog's nullable result unchanged.
 */
namespace Syrevex.Utilities
{
    public class StandardDialog
    {
        /// <summary>
        /// Replacing this routes all dialogs elsewhere; a null value makes every Show throw
        /// NullReferenceException.
        /// </summary>
        public static IDialog Dialog
        {
            get;
            set;
        }

        static StandardDialog()
        {
            StandardDialog.Dialog = new DefaultDialog();
        }

        public static bool? Show(string Message)
        {
            return StandardDialog.Dialog.Show(Message);
        }

        public static bool? Show(string Message, DialogRoles Role)
        {
            return StandardDialog.Dialog.Show(Message, Role);
        }

        public static bool? Show(string Message, object Owner, DialogRoles Role)
        {
            return StandardDialog.Dialog.Show(Message, Owner, Role);
        }

        public static bool? Show(string Message, object Owner, string Title, DialogRoles Role)
        {
            return StandardDialog.Dialog.Show(Message, Owner, Title, Role);
        }
    }
}
