/*
 * Supplies CursorDictionary.xaml from this assembly, which CommonResources merges into the
 * application styles at start-up. Each read of Resources loads a new dictionary.
 */
using System;
using System.Windows;
using Syrevex.Shared.UI.WPF.Framework;

namespace Syrevex.Apps.Generic.CommonResources
{
    class CursorStylesService : IStylesService
    {
        public ResourceDictionary Resources
        {
            get
            {
                var resources = new ResourceDictionary();

                resources.Source =
                    new Uri(
                        "/CommonResources;component/CursorDictionary.xaml",
                        UriKind.Relative);

                return resources;
            }
        }    
    }
}
