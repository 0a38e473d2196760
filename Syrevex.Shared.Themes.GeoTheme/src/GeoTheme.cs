using System;
using Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.Shared.Themes.GeoTheme
{
    class GeoTheme : IComponentInitializer
    {
        #region IComponentInitializer Members

        public void init()
        {
            IGeoThemes svc = Svc<IGeoThemes>.Value;
            // Themes must exist before ColorAuthor, whose constructor reads them and the shared
            // Theme object.
            svc.InitializeThemes();

            //add support for custom color authoring if someone
            //has set this environment variable.
            string var = Environment.GetEnvironmentVariable("GEO_COLOR_AUTHOR");
            // Opens only when the variable is set.
            if (var != null)
            {
                ColorAuthor ca = new ColorAuthor();
                ca.Show();
            }
        }

        #endregion
    }
}
