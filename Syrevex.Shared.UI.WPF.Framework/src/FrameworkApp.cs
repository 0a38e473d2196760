using System;
using Syrevex.Shared.Core.ComponentServices;
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework
{
    class FrameworkApp: IFrameworkApp
    {
        /// <summary>
        /// Loads the given layout into the given WPF application.
        /// </summary>
        /// <param name="app">The WPF application to be customized.</param>
        /// <param name="layout">The layout to load into the given application.</param>
        /// <exception cref="NullReferenceException">Either of the arguments were null.</exception>
        public void LoadCustomLayout(Application app, ILayoutService layout)
        {
            // Both values are read before the branch, so a null layout fails here with a
            // NullReferenceException.
            Window w = layout.MainWindow;
            Uri u = layout.StartupUri;

            //Give preference to the main window if it is non-null, otherwise use the given startup URI.
            if (w != null)
            {
                app.MainWindow = w;
            }
            else if (u != null)
            {
                app.StartupUri = u;
            }
            else
            {
                // Reached only when the layout gives neither a window nor a URI, so the app has
                // nothing to show at startup.
                ComponentManager cm = ComponentManager.GetInstance();
                IErrorService es = (IErrorService)cm.ServicesRegistry.GetServiceFor(typeof(IErrorService));

                // The layout's type name is passed as detail so the failing service can be
                // identified.
                es.Fail("The application could not start because neither a non-null StartupUri nor a non-null MainWindow was provided by the layout service.", 
                                    string.Format("The layout service was provided by {0}.", layout.GetType().ToString()));
            }            
        }

        /// <summary>
        /// Merges the given set of resources with the application's resources.
        /// </summary>
        /// <param name="app">The application that the resources will be merged into.</param>
        /// <param name="styles">The style resources to be merged.</param>
        /// <exception cref="NullReferenceException">Either of the arguments were null.</exception>
        public void MergeStyles(Application app, IStylesService styles)
        {
            // Appended last, so its keys override those of dictionaries merged earlier.
            app.Resources.MergedDictionaries.Add(styles.Resources);
        }
    }
}
