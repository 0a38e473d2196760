/*
 * Startup task, ordered after DocumentWindowsStartupTask, that creates a GraphicsWindowActivator
 * and registers it by name with the well-known object service. The activator listens to the
 * "Command/Command Activated Reference" item. Whenever a command is reported there, it brings the
 * "Graphics" document window to the front, except for a short list of help and licensing commands.
 */
using System;

using Syrevex.Shared.Core.ComponentServices;


using Syrevex.Shared.UI.WPF.Framework;

using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Apps.Generic.CommonResources
{
    [Syrevex.Shared.Core.ComponentServices.StartupConstraint(typeof(DocumentWindowsStartupTask),
      Syrevex.Shared.Core.ComponentServices.DependencyType.After)]
    public class GraphicsWindowActivatorStartupTask : Shared.Core.ComponentServices.IStartupTask
    {
        public void Start()
        {
        }

        public void Execute()
        {
            // Get the wellknown-object service
            IWellKnownObjectService wkos = Svc<IWellKnownObjectService>.Value;

            // Register the GraphicsWindowActivator as a singleton
            Object graphicsWindowActivator = new GraphicsWindowActivator();
            wkos.RegisterObject("GraphicsWindowActivator", graphicsWindowActivator);
        }

        public void Stop()
        {
        }

        private class GraphicsWindowActivator
        {
            StringItem commandActivated_ = new StringItem("Command/Command Activated Reference");
            /// <summary>
            /// Field initializers run before the constructor, so the document windows service is
            /// fetched once, at creation. The handler checks it for null before use.
            /// </summary>
            IDocumentWindows docWindows_ = Svc<IDocumentWindows>.Value;

            public GraphicsWindowActivator()
            {
                commandActivated_.OnValueChanged += OnCommandActivated;
            }

            /// <summary>
            /// Only the second argument, the command reference name, is inspected, and empty names
            /// are ignored.
            /// </summary>
            void OnCommandActivated(string val, string refName)
            {
                if (String.IsNullOrEmpty(refName))
                {
                    return;
                }

                // Don't activate the graphics window for certain commands.
                if (refName == "HelpAbout" || refName == "Help Contents" || refName == "Launch License Wizard")
                {
                    return;
                }

                if  (docWindows_ != null )
                {  
                    docWindows_.MakeActive("Graphics");
                }
            }
        }
    }
}
