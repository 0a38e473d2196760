/*
 * Exposes the ResourceDictionary of styles that IFrameworkApp.MergeStyles receives.
 */
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework {
    public interface IStylesService {
        ResourceDictionary Resources { get; }
    }
}
