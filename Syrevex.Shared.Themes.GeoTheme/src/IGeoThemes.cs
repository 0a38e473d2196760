/*
 * Exposes theme resource dictionaries by name, plus a setup call that builds them for color
 * authoring.
 */
using System.Collections.Generic;
using System.Windows;
using Syrevex.Shared.Core.ComponentServices;

namespace Syrevex.Shared.Themes.GeoTheme
{
    public interface IGeoThemes
    {
        //initialize themes for color authoring
        void InitializeThemes();

        IDictionary<string, ResourceDictionary> Themes { get; }

    }
}
