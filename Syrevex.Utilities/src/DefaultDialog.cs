/*
 * Implements IDialog on the Windows Forms MessageBox. Every Show overload funnels into the
 * four-argument one, which resolves an owner window, maps the DialogRoles value to a button set,
 * shows the box and maps the clicked result back to a nullable bool. The shorter overloads pass a
 * null owner and an empty title, and the one-argument form uses DialogRoles.OK.
 */
using System.Windows.Forms;

namespace Syrevex.Utilities
{
    public class DefaultDialog : IDialog
    {
        public bool? Show(string Message, object Owner, string Title, DialogRoles Role)
        {
            // A null or non-window Owner still gets a parent whenever some form is open.
            IWin32Window OwnerWin = ToWindowOwner(Owner);
            string TitleStr = Title;
            MessageBoxButtons Buttons = ToMessageBoxButtons(Role);
            DialogResult Result = MessageBox.Show(OwnerWin, Message, TitleStr, Buttons);
            return ToNullableBoolean(Result);
        }

        public bool? Show(string Message)
        {
            return Show(Message, null, string.Empty, DialogRoles.OK);
        }

        public bool? Show(string Message, DialogRoles Role)
        {
            return Show(Message, null, string.Empty, Role);
        }

        public bool? Show(string Message, object Owner, DialogRoles Role)
        {
            return Show(Message, Owner, string.Empty, Role);
        }

        private IWin32Window ToWindowOwner(object Owner)
        {
            // An Owner that already implements IWin32Window, such as a Form, is used directly.
            IWin32Window OwnerWin = Owner as IWin32Window;
            if (OwnerWin != null) return OwnerWin;

            // Otherwise the first entry of Application.OpenForms becomes the owner. With no open
            // forms, null is returned and the box is shown without a parent.
            if (Application.OpenForms != null &&
                Application.OpenForms.Count > 0)
            {
                OwnerWin = Application.OpenForms[0];
            }
            return OwnerWin;
        }

        private MessageBoxButtons ToMessageBoxButtons(DialogRoles Role)
        {
            // DialogRoles.OK, and any role not listed below, falls back to a single OK button.
            MessageBoxButtons Result = MessageBoxButtons.OK;
            switch (Role)
            {
                case DialogRoles.OKCancel:
                    Result = MessageBoxButtons.OKCancel;
                    break;
                case DialogRoles.YesNo:
                    Result = MessageBoxButtons.YesNo;
                    break;
                case DialogRoles.YesNoCancel:
                    Result = MessageBoxButtons.YesNoCancel;
                    break;
            }
            return Result;
        }

        private bool? ToNullableBoolean(DialogResult Result)
        {
            // Starts at false, so No, Abort, Retry, Ignore or None all map to false. OK and Yes
            // map to true, and only Cancel maps to null.
            bool? Returned = false;
            switch (Result)
            {
                case DialogResult.Cancel:
                    Returned = null;
                    break;
                case DialogResult.OK:
                    Returned = true;
                    break;
                case DialogResult.Yes:
                    Returned = true;
                    break;
            }
            return Returned;
        }
    }
}
