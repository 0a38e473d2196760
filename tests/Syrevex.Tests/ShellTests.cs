/*
 * Tests the shell parts that run without WPF. One test reads the geoapp description beside the
 * test binaries, registers its Framework and GeoTheme assemblies into the ServicesRegistry of
 * ComponentManager's shared instance, and checks which class serves each interface. It saves the
 * factories for every key it touches and puts them back, because that registry is shared with
 * other tests. The rest covers tag search through nested navigation items, change notification
 * that fires only on real changes, and StringTheme following a data store item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Xml;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Themes.GeoTheme;
using Syrevex.Shared.UI.WPF.Framework;
using Xunit;

namespace Syrevex.Tests
{
    // WPF cannot run under Mono: these cover how the shell joins the start and its plain logic.
    public class ShellTests
    {
        /// <summary>
        /// Reads the ServiceClassType property by reflection on the factory's runtime type and
        /// returns the class's simple name.
        /// </summary>
        static string ServiceClassName(ServicesRegistry registry, Type interfaceType)
        {
            IServiceFactory factory = registry.GetServiceFactoryFor(interfaceType);
            return ((Type)factory.GetType().GetProperty("ServiceClassType").GetValue(factory, null)).Name;
        }

        // Follows the launcher: the geoapp shipped beside it lists the components, each is loaded by
        // simple name and registered in that order, so GeoTheme's styles service replaces Framework's.
        [Fact]
        public void GeoappRegistersFrameworkThenGeoTheme()
        {
            AppDescription desc = new AppDescription();
            // The geoapp file is read from the folder that the test assembly runs in.
            using (XmlReader reader = XmlReader.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Syrevex.Shared.Core.ApplicationNet.geoapp")))
                desc.LoadXml(reader);
            List<string> names = new List<string>();
            // Only Framework and GeoTheme are kept, in file order; that order decides which styles
            // service is registered last.
            foreach (ComponentDescription comp in desc.ComponentDescriptions)
                if (comp.AssyName == "Framework" || comp.AssyName == "GeoTheme")
                    names.Add(comp.AssyName);
            Assert.Equal(new[] { "Framework", "GeoTheme" }, names);

            ServicesRegistry registry = ComponentManager.GetInstance().ServicesRegistry;
            Type[] keys = { typeof(IEntryPointService), typeof(IFrameworkApp), typeof(IStylesService), typeof(ILayoutService),
                typeof(INavManagerService), typeof(ITabsManagerService), typeof(IGeoThemes) };
            // The current factory for each key is kept so that the finally block can restore the
            // registry.
            Dictionary<Type, IServiceFactory> saved = new Dictionary<Type, IServiceFactory>();
            foreach (Type key in keys)
                saved[key] = registry.GetServiceFactoryFor(key);
            try
            {
                List<string> initializers = new List<string>();
                foreach (string name in names)
                {
                    Assembly assy = Assembly.Load(new AssemblyName(name));
                    registry.RegisterComponent(assy);
                    // Each component assembly carries a ComponentInitializerAttribute, whose type_
                    // is its initializer class.
                    ComponentInitializerAttribute init = (ComponentInitializerAttribute)Attribute.GetCustomAttribute(assy, typeof(ComponentInitializerAttribute));
                    initializers.Add(init.type_.Name);
                }
                Assert.Equal(new[] { "FrameworkEntryPoint", "GeoTheme" }, initializers);
                // Framework supplies the entry point, app, layout, navigation and tab services.
                Assert.Equal("FrameworkEntryPoint", ServiceClassName(registry, typeof(IEntryPointService)));
                Assert.Equal("FrameworkApp", ServiceClassName(registry, typeof(IFrameworkApp)));
                Assert.Equal("DefaultLayoutService", ServiceClassName(registry, typeof(ILayoutService)));
                Assert.Equal("NavManagerService", ServiceClassName(registry, typeof(INavManagerService)));
                Assert.Equal("TabsManagerService", ServiceClassName(registry, typeof(ITabsManagerService)));
                // GeoTheme, registered second, replaces the styles service with GeoStylesService,
                // which also serves IGeoThemes.
                Assert.Equal("GeoStylesService", ServiceClassName(registry, typeof(IStylesService)));
                Assert.Equal("GeoStylesService", ServiceClassName(registry, typeof(IGeoThemes)));
                // The service resolved for the entry point is also an IComponentInitializer.
                Assert.IsAssignableFrom<IComponentInitializer>(registry.GetServiceFor(typeof(IEntryPointService)));
            }
            finally
            {
                // Puts each saved factory back under its own key.
                foreach (KeyValuePair<Type, IServiceFactory> kvp in saved)
                    registry.RegisterServiceFactory(kvp.Value, kvp.Key);
            }
        }

        [Fact]
        public void NavItemsFindMatchesTagsByReferenceThroughGroups()
        {
            object tag = new object();
            NavItems root = new NavItems();
            NavGroup group = new NavGroup("Group", null, "group");
            NavRadioButton radio = new NavRadioButton("Radio", null, tag, false);
            root.Add(new NavButton("Button", null, 1));
            root.Add(group);
            group.Items.Add(new NavHyperlink("Link", null, "link", null));
            group.Items.Add(radio);

            NavItems parent;
            // Find descends into group items and hands back, through the out parameter, the list
            // holding the match: the group's Items for the radio button and the root for the
            // group.
            Assert.Same(radio, root.Find(tag, out parent));
            Assert.Same(group.Items, parent);
            Assert.Same(group, root.Find(group.Tag, out parent));
            Assert.Same(root, parent);
            // A boxed value equal to a tag is another object: no match, and no parent.
            Assert.Null(root.Find(1, out parent));
            Assert.Null(parent);
        }

        [Fact]
        public void NavItemsNotifyOnlyRealChanges()
        {
            List<string> changes = new List<string>();
            NavRadioButton radio = new NavRadioButton("Radio", null, null, false);
            NavHyperlink link = new NavHyperlink("Link", null, null, new Uri("http://localhost/a"));
            radio.PropertyChanged += (s, e) => changes.Add(e.PropertyName);
            link.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

            radio.IsChecked = true;
            radio.IsChecked = true;
            radio.IsChecked = false;
            link.NavigateUri = new Uri("http://localhost/a");
            link.NavigateUri = new Uri("http://localhost/b");

            // Trace: the second IsChecked = true changes nothing and raises no event, and setting
            // it to false raises one. A new Uri equal to the current one raises no event, and a
            // different Uri raises one.
            Assert.Equal(new[] { "IsChecked", "IsChecked", "NavigateUri" }, changes);
        }

        // The data store's theme item drives the theme object that GeoStylesService listens to.
        [Fact]
        public void StringThemeFollowsTheDataStoreItem()
        {
            StringTheme theme = new StringTheme();
            List<string> values = new List<string>();
            theme.PropertyChanged += (s, e) => values.Add(e.PropertyName + "=" + ((StringTheme)s).Value);

            // The same key and value given twice raise PropertyChanged only once, with Value
            // already set when the handler reads it.
            theme.SubjectChanged("Themes/GuiTheme", "OfficeSilver");
            theme.SubjectChanged("Themes/GuiTheme", "OfficeSilver");

            Assert.Equal(new[] { "Value=OfficeSilver" }, values);
        }
    }
}
