using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Apps.Generic.CommonResources
{
    internal class CommonResources : IComponentInitializer
    {
        public void init()
        {
            CustomizeResources();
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
