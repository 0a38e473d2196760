using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Apps.Generic.CommonResources
{
    internal class CommonResources : IComponentInitializer
    {
        public void init()
        {
            CustomizeResources();

            // Help and tooltips come from help/<product name>[_<language>].thm; tooltips with a
            // condition are used when it is the product name.
            string product = Svc<Syrevex.Apps.Generic.ADPUtils.IProductService>.Value.Name;
            Svc<IStartupService>.Value.AddTask(new HelpStartupTask(product, product));

            // The toolbar that the GAML Toolbar elements fill; a dock layout tile shows it by this name.
            Svc<IWellKnownObjectService>.Value.RegisterObject("CustomToolbar", new CustomToolbar());

            // Reads the ribbon layout and sets up the common parts before the start-up tasks run.
            // This assembly stands as the application assembly: it holds the viewer-mode layout.
            Svc<Syrevex.Apps.Generic.ADPUtils.ICommonInitService>.Value.Initialize("CommonResources", product,
                "Syrevex.Apps.Generic.CommonResources", new System.Collections.Generic.List<string>(),
                new System.Collections.Generic.List<string>());
        }

        /// <summary>
        /// Cursor styles are merged into the running WPF application, so this needs
        /// Application.Current and the IFrameworkApp service to exist when init runs.
        /// </summary>
        private static void CustomizeResources()
        {
            IFrameworkApp frameworkApp =
                Svc<IFrameworkApp>.Value;
            IStylesService stylesService = new CursorStylesService();

            frameworkApp.MergeStyles(System.Windows.Application.Current, stylesService);
        }
    }
}
