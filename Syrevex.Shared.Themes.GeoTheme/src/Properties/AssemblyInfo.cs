using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Themes.GeoTheme;
using Syrevex.Shared.UI.WPF.Framework;

[assembly: ComponentInitializer(typeof(Syrevex.Shared.Themes.GeoTheme.GeoTheme))]
// One GeoStylesService serves both interfaces; listed after Framework, it replaces DefaultStylesService.
[assembly: ServiceClass(typeof(GeoStylesService), typeof(IStylesService), true)]
[assembly: ServiceClass(typeof(GeoStylesService), typeof(IGeoThemes), true)]
