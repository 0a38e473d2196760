/*
 * Context menu activation with three forms: a list of command references, a toolbar name, or the
 * name alone. Each is an empty virtual method, so no menu appears unless a subclass overrides it.
 */
using System.Collections.Generic;

namespace Syrevex.Shared.Interop.Services
{
    public class DefaultContextMenuProvider : IContextMenuProvider
    {
        public virtual void Activate(string name, List<string> cmdRefs, System.Drawing.Point location)
        {

        }
        public virtual void Activate(string name, string toolbarName, System.Drawing.Point location)
        {

        }
        public virtual void Activate(string name, System.Drawing.Point location)
        {

        }
    }
}
