using System;
using System.Windows;

namespace Syrevex.Shared.Core.ComponentServices
{
    /// <summary>
    /// Utility foro XAML objects that need well known object names.
    /// </summary>
    public class WellKnownObjectProperties
    {
        /// <summary>
        /// Use this dependency property to set a well known name on
        /// any object that needs to be reachable from XAML with a well known
        /// name.
        /// </summary>
        public static readonly DependencyProperty WellKnownNameProperty =
            DependencyProperty.RegisterAttached(
                "WellKnownName",
                typeof(String),
                typeof(DependencyObject),
                new PropertyMetadata(
                    new PropertyChangedCallback(OnWellKnownObjectAdded)));

        public static void SetWellKnownName(DependencyObject obj, string name)
        {
            obj.SetValue(WellKnownNameProperty, name);
        }

        public static string GetWellKnownName(DependencyObject obj)
        {
            return (string)obj.GetValue(WellKnownNameProperty);
        }


        /// <summary>
        /// Runs on every change, so setting the name a second time on an object, or the same name
        /// on two objects, throws from RegisterObject.
        /// </summary>
        private static void OnWellKnownObjectAdded(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Clearing the property passes a null name; there is nothing to register then.
            string wellKnownName = e.NewValue as string;
            if (wellKnownName == null)
                return;
            IWellKnownObjectService wellSvc = Svc<IWellKnownObjectService>.Value;
            wellSvc.RegisterObject(wellKnownName, sender);
        }
    }
}
