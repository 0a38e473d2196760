/*
 * Lets an application apply a custom layout and merge style resources into a WPF Application.
 */
using System.Windows;
using System.Windows.Media.Effects;

namespace Syrevex.Shared.UI.WPF.Framework
{
	public interface IFrameworkApp
	{
        void LoadCustomLayout(Application app, ILayoutService layout);
        void MergeStyles(Application app, IStylesService styles);
	}
}
