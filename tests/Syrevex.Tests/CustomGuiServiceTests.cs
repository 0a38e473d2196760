using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.UI.WPF.Framework;
using Syrevex.Shared.UI.WPF.IFGuiService;
using Xunit;

namespace Syrevex.Tests
{
    // The ribbon and docking UI (009) is WPF: these cover how it joins the start and its plain rules.
    public class CustomGuiServiceTests
    {
        // The launcher registers the components in geoapp order: CustomGuiService comes after
        // GeoTheme, so its ribbon layout service replaces Framework's default one.
        [Fact]
        public void GeoappRegistersTheRibbonLayoutAfterGeoTheme()
        {
            AppDescription desc = new AppDescription();
            using (XmlReader reader = XmlReader.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Syrevex.Shared.Core.ApplicationNet.geoapp")))
                desc.LoadXml(reader);
            List<string> names = new List<string>();
            foreach (ComponentDescription comp in desc.ComponentDescriptions)
                names.Add(comp.AssyName);
            Assert.Equal(names.IndexOf("GeoTheme") + 1, names.IndexOf("CustomGuiService"));

            ServicesRegistry registry = ComponentManager.GetInstance().ServicesRegistry;
            IServiceFactory saved = registry.GetServiceFactoryFor(typeof(ILayoutService));
            IServiceFactory entryPoint = registry.GetServiceFactoryFor(typeof(IEntryPointService));
            try
            {
                registry.RegisterComponent(System.Reflection.Assembly.Load("Framework"));
                registry.RegisterComponent(System.Reflection.Assembly.Load("CustomGuiService"));
                IServiceFactory factory = registry.GetServiceFactoryFor(typeof(ILayoutService));
                Assert.Equal("LayoutService", ((Type)factory.GetType().GetProperty("ServiceClassType").GetValue(factory, null)).Name);
            }
            finally
            {
                registry.RegisterServiceFactory(saved, typeof(ILayoutService));
                registry.RegisterServiceFactory(entryPoint, typeof(IEntryPointService));
            }
        }

        class PathReader : GAMLReaderBase
        {
            public PathReader(IDictionary<string, object> objects) { _objects = objects; }

            public object Path(string text, out string path)
            {
                object obj;
                GetClassPath(text, out obj, out path);
                return obj;
            }
        }

        // "@Key.Prop" splits at the last dot and needs an earlier data source of that key; text
        // without "@" or without a dot binds nothing.
        [Fact]
        public void GamlDataSourcePathsSplitAtTheLastDot()
        {
            object doc = new object();
            PathReader reader = new PathReader(new Dictionary<string, object> { { "Doc.Sel", doc } });
            string path;
            Assert.Same(doc, reader.Path("@Doc.Sel.Count", out path));
            Assert.Equal("Count", path);
            Assert.Null(reader.Path("Doc.Sel", out path));
            Assert.Equal("Sel", path);
            Assert.Null(reader.Path("NoDot", out path));
            Assert.Null(path);
            Assert.Throws<Exception>(() => reader.Path("@Missing.Value", out path));
        }

        // Translations go to the customizer named "DockManager" or "Ribbon"; any other name is refused.
        [Fact]
        public void TranslationsInstallOnlyForKnownCustomizers()
        {
            ITranslatedStringInstaller installer = (ITranslatedStringInstaller)Activator.CreateInstance(
                Type.GetType("Syrevex.CustomGuiService.TranslatedStringInstaller, CustomGuiService", true));
            List<ITranslatedString> strings = new List<ITranslatedString>();
            Assert.True(installer.InstallCustomizedTranslations("Ribbon", strings));
            Assert.False(installer.InstallCustomizedTranslations("ribbon", strings));
        }
    }
}
