/*
 * Walks every direct child named OptionDialog under the given XML element, in document order, and
 * hands each one with the utils object to ReadOptionDialog. If there are no such children, nothing
 * is read. PostRead does no work for this reader.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;

using Syrevex.Shared.UI.WPF.GAMLInterfaces;


namespace Syrevex.Shared.Interop.Services.WpfGui
{
    public partial class GAMLTileReader : IGAMLElementReader
    {
        public GAMLTileReader()
        {
        }

        // Deal with the option dialogs.
        public virtual void ReadElement(System.Xml.XmlNode element, IGAMLUtils utils, System.Reflection.Assembly assy)
        {
            // Loop through the OptionDialog nodes.
            IEnumerator enumerator = element.SelectNodes("OptionDialog").GetEnumerator();
            IDisposable disposable;
            // The finally block disposes the enumerator whenever it implements IDisposable, so the
            // enumerator is released even if ReadOptionDialog throws partway through the list.
            try
            {
                while (enumerator.MoveNext())
                {
                    XmlNode optionNode = (XmlNode)enumerator.Current;
                    ReadOptionDialog(optionNode, utils);
                }
            }
            finally
            {
                if ((disposable = enumerator as IDisposable) != null)
                {
                    disposable.Dispose();
                }
            }
        }

        public virtual void PostRead(IGAMLUtils utils)
        {
        }
    }
}
