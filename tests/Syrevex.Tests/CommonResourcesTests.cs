/*
 * Builds an application from the CommonResources assembly through the shared ComponentManager,
 * then uses reflection to run StartupService's private ProcessAttributes and read its private
 * _tasks list. The check is that the assembly's startup tasks come out in an order that honours
 * their constraints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using Syrevex.Shared.Core.ComponentServices;
using Xunit;

namespace Syrevex.Tests
{
    public class CommonResourcesTests
    {
        [Fact]
        public void StartupTasksAreOrderedByTheirConstraints()
        {
            // GetInstance returns the one manager that the other tests share.
            ComponentManager cm = ComponentManager.GetInstance();
            try
            {
                cm.BuildApplication(new AppDescription(XmlReader.Create(new StringReader(
                    "<application><components><assembly name='CommonResources'/></components></application>"))));
            }
            catch (Exception)
            {
                // Loaded and registered; its initializer needs the WPF application, which Mono lacks.
            }

            // The startup service orders the tasks the assembly declares, as Execute does before it
            // runs them (running them needs WPF).
            var service = new StartupService();
            // ProcessAttributes takes no arguments and fills _tasks with the ordered tasks.
            typeof(StartupService).GetMethod("ProcessAttributes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
            var tasks = (List<IStartupTask>)typeof(StartupService).GetField("_tasks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service);
            List<string> order = tasks.ConvertAll(t => t.GetType().Name);

            // The assembly declares nine tasks, the selector service installer among them.
            Assert.Equal(9, order.Count);
            Func<string, int> at = name => order.IndexOf(name);
            // IndexOf returns -1 for a missing name, which would pass a less-than check on the
            // left side, so the QAT task is also required to be present.
            Assert.True(at("QATPersistenceStartupTask") >= 0 && at("QATPersistenceStartupTask") < at("ShowMainWindowStartupTask"));
            Assert.True(at("SpaceBallServiceStartupTask") < at("ShowMainWindowStartupTask"));
            Assert.True(at("ShowMainWindowStartupTask") < at("DocumentWindowsStartupTask"));
            Assert.True(at("DocumentWindowsStartupTask") < at("GraphicsWindowActivatorStartupTask"));
            Assert.True(at("DocumentWindowsStartupTask") < at("ScriptingWindowActivatorStartupTask"));
            Assert.True(at("ShowMainWindowStartupTask") < at("SupplementalTranslationsStartupTask"));
            Assert.True(at("ShowMainWindowStartupTask") < at("LicenseScreenStartupTask"));
            Assert.Contains("SelectorServiceInstaller", order);
        }
    }
}
