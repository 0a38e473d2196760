/*
 * Provides the default style resources as a ResourceDictionary loaded from
 * DefaultAppResources.xaml in the Framework assembly. Each read builds and loads a new dictionary,
 * which the entry point merges into the application's resources.
 */
using System;
using System.Windows;

namespace Syrevex.Shared.UI.WPF.Framework
{
    public class DefaultStylesService: IStylesService
    {
        #region IStylesService Members

        public ResourceDictionary Resources
        {
            get 
            {
                ResourceDictionary rd = new ResourceDictionary();
                Uri rdUri = new Uri("/Framework;component/DefaultAppResources.xaml", UriKind.Relative);
                rd.Source = rdUri;
                return rd;
            }
        }

        #endregion
    }
}
