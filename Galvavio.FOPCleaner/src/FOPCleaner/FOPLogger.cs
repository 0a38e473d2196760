/*
 * Writes cleanup messages to a WinForms TextBox by appending text. With the parameterless
 * constructor there is no box, and every method then returns without doing anything, which makes
 * logging optional for callers such as FOPCleaning.
 */
namespace Galvavio.FOPCleaner
{
    using System.Windows.Forms;

    /// <summary>
    /// FOPLogger implem
    /// </summary>
    class FOPLogger
    {
        /// <summary>
        /// Null unless the TextBox constructor is used.
        /// </summary>
        protected System.Windows.Forms.TextBox logBox;

        public FOPLogger()
        {
           
        }

        public FOPLogger(TextBox _fopBox)
        {
            logBox = _fopBox;
        }

        public void Write(string message)
        {
            if (logBox == null)
                return;

            logBox.AppendText(message);
        }
        
        /// <summary>
        /// Only writes the message; the exception is not rethrown.
        /// </summary>
        public void HandleException(System.Exception exception)
        {
            if (logBox == null)
                return;
            
            logBox.AppendText("An error occurs during cleanup! .. " + exception.Message + "\n");
        }

        public void ReportReplacingElement(FOPElement elementToReplace, FOPElement elementToAdd)
        {
            if (logBox == null)
                return;

            // The type name is lowercased, so a replaced attribute is logged as: Unsupported fo
            // attribute : "name".
            logBox.AppendText("Unsupported " + elementToReplace.Prefix + " " +
                               elementToReplace.Type.ToString().ToLower() + " : \"" +
                               elementToReplace.Name + "\"\n");
            logBox.AppendText("Replaced with \"" + elementToAdd.Name + "\"\n");
            logBox.AppendText(" " + "\n");
        }

        /// <summary>
        /// Report on removing an unsupported element
        /// </summary>
        /// <param name="element"></param>
        public void ReportRemovingElement(FOPElement element)
        {
            if (logBox == null)
                return;


            logBox.AppendText("Found unsupported " + element.Type.ToString().ToLower() + " : \"" + element.Name + "\"\n");
            logBox.AppendText("Removed \"" + element.Name + "\" from document\n");
            logBox.AppendText(" " + "\n");
        }

        /// <summary>
        /// Report on removing a nested element from parent element
        /// </summary>
        /// <param name="element"></param>
        /// <param name="parent"></param>
        public void ReportRemovingElement(FOPElement element, FOPElement parent)
        {
            if (logBox == null)
                return;

            // Both the child and the parent are printed as prefix:name, for example "fo:inline" is
            // not a valid child of "fo:root".
            logBox.AppendText("\"" + element.Prefix + ":" + element.Name + "\" is not a valid child of \"" + parent.Prefix+ ":" + parent.Name + "\"\n");
            logBox.AppendText("Removed \"" + element.Prefix + ":" + element.Name + "\" from document\n");
            logBox.AppendText(" " + "\n");
        }
    }
}
