/*
 * Exercises ComponentServices through this assembly, whose attributes register a class service, a
 * factory service, an initializer and seven startup tasks listed in reverse order. Tests build the
 * application from geoapp-style XML and check how descriptions merge parameters, that services are
 * registered before initializers run, and that startup tasks follow their constraints rather than
 * the declared order. Others check that a start without an entry point fails with 999 and how
 * well-known objects are stored. ComponentManager is one shared instance and Log and Messages are
 * static, so tests clear them before use and run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: ServiceClass(typeof(ClassService), typeof(IClassService), true)]
[assembly: ServiceFactory(typeof(Factory), typeof(IFactoryService))]
[assembly: ComponentInitializer(typeof(ComponentServicesTests.Initializer))]
[assembly: StartupClass(typeof(ComponentServicesTests.Task6), typeof(ComponentServicesTests.Task5), typeof(ComponentServicesTests.Task4),
    typeof(ComponentServicesTests.Task3), typeof(ComponentServicesTests.Task2), typeof(ComponentServicesTests.Task1), typeof(ComponentServicesTests.Task0))]

namespace Syrevex.Tests
{
    public interface IClassService { }
    public class ClassService : IClassService { }
    public interface IFactoryService { }
    public class FactoryService : IFactoryService { }
    /// <summary>
    /// A non-singleton factory: each GetInstance call builds a new FactoryService.
    /// </summary>
    public class Factory : IServiceFactory
    {
        public object GetInstance() { return new FactoryService(); }
        public bool IsSingleton { get { return false; } }
    }

    public class ComponentServicesTests
    {
        public static List<string> Log = new List<string>();

        public class Initializer : IComponentInitializer
        {
            /// <summary>
            /// Logs whether both services resolve while initializers run; "init:True" shows that
            /// registration comes first.
            /// </summary>
            public void init() { Log.Add("init:" + (Svc<IClassService>.Value != null && Svc<IFactoryService>.Value != null)); }
        }

        /// <summary>
        /// Each task logs its Start, Execute and Stop, so the log shows both the task order and the
        /// phases.
        /// </summary>
        public abstract class RecordingTask : IStartupTask
        {
            public void Start() { Log.Add("start:" + GetType().Name); }
            public void Execute() { Log.Add(GetType().Name); }
            public void Stop() { Log.Add("stop:" + GetType().Name); }
        }
        /// <summary>
        /// The constraints chain Task0 to Task6 through every DependencyType; the assembly
        /// attribute lists them backwards, so a correct order in the log comes from the
        /// constraints.
        /// </summary>
        [StartupConstraint(typeof(Task1), DependencyType.before)] public class Task0 : RecordingTask { }
        public class Task1 : RecordingTask { }
        [StartupConstraint(typeof(Task1), DependencyType.After)] public class Task2 : RecordingTask { }
        [StartupConstraint(typeof(Task2), DependencyType.RunAfter)] public class Task3 : RecordingTask { }
        [StartupConstraint(typeof(Task3), DependencyType.Success)] public class Task4 : RecordingTask { }
        [StartupConstraint(typeof(Task4), DependencyType.UI_DEPENDENCY)] public class Task5 : RecordingTask { }
        /// <summary>
        /// A constraint may name a task by full type name, with + for a nested class; a name that
        /// resolves to no type still lets all seven tasks run.
        /// </summary>
        [StartupConstraint("Syrevex.Tests.ComponentServicesTests+Task5", DependencyType.STARTUP_ORDERING)]
        [StartupConstraint("No.Such.StartupTask", DependencyType.STARTUP_ORDERING)]
        public class Task6 : RecordingTask { }

        /// <summary>
        /// Keeps the texts of Fail and WriteError, prefixed "fail:" or "error:", in a static list;
        /// information and warnings are dropped.
        /// </summary>
        public class RecordingErrorService : IErrorService
        {
            public static List<string> Messages = new List<string>();
            public void Fail(string message, string detailMessage) { Messages.Add("fail:" + message); }
            public void Fail(string message) { Messages.Add("fail:" + message); }
            public void WriteInformation(string message) { }
            public void WriteInformation(string format, params object[] args) { }
            public void WriteWarning(string message) { }
            public void WriteWarning(string format, params object[] args) { }
            public void WriteError(string message) { Messages.Add("error:" + message); }
            public void WriteError(string format, params object[] args) { Messages.Add("error:" + string.Format(format, args)); }
        }

        static AppDescription Describe(string xml)
        {
            return new AppDescription(XmlReader.Create(new StringReader(xml)));
        }

        /// <summary>
        /// Swaps the registered error service for the recording one around action and puts the
        /// saved factory back in finally, so later tests get the original service even when action
        /// throws.
        /// </summary>
        static void WithRecordingErrors(Action action)
        {
            ServicesRegistry registry = ComponentManager.GetInstance().ServicesRegistry;
            IServiceFactory original = registry.GetServiceFactoryFor(typeof(IErrorService));
            RecordingErrorService.Messages.Clear();
            registry.RegisterService(typeof(RecordingErrorService), typeof(IErrorService), true);
            try { action(); }
            finally { registry.RegisterServiceFactory(original, typeof(IErrorService)); }
        }

        [Fact]
        public void AppDescriptionReadsParamsComponentsAndAdditionalFiles()
        {
            string extra = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".geoapp");
            // The extra file's root attribute ignored does not become a parameter, while its
            // component is taken in.
            File.WriteAllText(extra, "<application ignored='1'><components><assembly name='Nested'/></components></application>");
            try
            {
                AppDescription desc = Describe(
                    "<application mode='demo' level='1'>" +
                    "<additional_geoapp_files><additional_geoapp_file desc='" + extra + "'/></additional_geoapp_files>" +
                    "<components><assembly name='First' level='2'/><assembly name='Second'/></components></application>");

                // Only the main root's mode and level become application parameters.
                Assert.Equal(2, desc.InitParams.Count);
                Assert.Equal("demo", desc.InitParams["mode"]);
                ComponentDescription[] comps = desc.ComponentDescriptions;
                // Components from additional geoapp files come ahead of the main file's own.
                Assert.Equal(new[] { "Nested", "First", "Second" }, Array.ConvertAll(comps, c => c.AssyName));
                // First keeps its own level 2; Second, which has none, inherits level 1 and mode
                // demo from the application.
                Assert.Equal("2", comps[1].InitParams["level"]);
                Assert.Equal("1", comps[2].InitParams["level"]);
                Assert.Equal("demo", comps[2].InitParams["mode"]);
            }
            finally { File.Delete(extra); }
        }

        [Fact]
        public void BuildApplicationRegistersServicesThenRunsInitializers()
        {
            WithRecordingErrors(() =>
            {
                Log.Clear();
                ComponentManager cm = ComponentManager.GetInstance();
                // Listing the assembly twice runs its initializer twice without any error.
                cm.BuildApplication(Describe("<application><components><assembly name='Syrevex.Tests'/><assembly name='Syrevex.Tests'/></components></application>"));

                Assert.Equal(new[] { "init:True", "init:True" }, Log);
                Assert.Empty(RecordingErrorService.Messages);
                // Each lookup of the class service returns the same instance, whereas the
                // factory's IsSingleton is false.
                Assert.Same(Svc<IClassService>.Value, Svc<IClassService>.Value);
                Assert.IsType<FactoryService>(Svc<IFactoryService>.Value);
                Assert.Equal("Syrevex.Tests", cm.LoadedAssemblies[0].GetName().Name);
            });
        }

        [Fact]
        public void StartupTasksRunInConstraintOrder()
        {
            ComponentManager cm = ComponentManager.GetInstance();
            cm.BuildApplication(Describe("<application><components><assembly name='Syrevex.Tests'/></components></application>"));
            // The build runs the initializer, so the log is cleared afterwards to hold only the
            // startup run.
            Log.Clear();

            ((IStartupService)cm.ServicesRegistry.GetServiceFor(typeof(IStartupService))).Execute();

            string[] order = { "Task0", "Task1", "Task2", "Task3", "Task4", "Task5", "Task6" };
            // Each of the seven tasks logs three entries; the Execute entries sit at indexes 7 to
            // 13 in constraint order, the run opens with start:Task0 and closes with stop:Task6 at
            // index 20.
            Assert.Equal(order, Log.GetRange(7, 7));
            Assert.Equal("start:Task0", Log[0]);
            Assert.Equal("stop:Task6", Log[20]);
        }

        [Fact]
        public void StartWithoutEntryPointReportsAndReturns999()
        {
            WithRecordingErrors(() =>
            {
                // With no entry point service registered, StartApplication reports one message
                // through the error service and returns 999.
                Assert.Equal(999, ComponentManager.GetInstance().StartApplication(new string[0]));
                Assert.Single(RecordingErrorService.Messages);
                Assert.Contains("no entry point service", RecordingErrorService.Messages[0]);
            });
        }

        [Fact]
        public void WellKnownObjectsAreStoredAndFoundByName()
        {
            ComponentManager cm = ComponentManager.GetInstance();
            IWellKnownObjectService svc = Svc<IWellKnownObjectService>.Value;
            string name = Guid.NewGuid().ToString();
            object item = new object();

            // Names are unique: registering a second object under the same name throws, as does
            // asking for a name that was never registered.
            svc.RegisterObject(name, item);
            Assert.Same(item, svc.GetObject(name));
            Assert.Throws<Exception>(() => svc.RegisterObject(name, new object()));
            Assert.Throws<Exception>(() => svc.GetObject(name + "x"));

            // Asking the registry for a service together with a name makes that same instance
            // available from the well-known object service under that name.
            object service = cm.ServicesRegistry.GetServiceFor(typeof(IWellKnownObjectService), name + "svc");
            Assert.Same(service, svc.GetObject(name + "svc"));
        }
    }
}
