using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Parsing.Implementation;
using ActiproSoftware.Text.Languages.Python;
using ActiproSoftware.Text.Languages.Python.Reflection;
using ActiproSoftware.Text.Languages.Python.Reflection.Implementation;
using ActiproSoftware.Text.Languages.Python.Implementation;
using System.IO;

using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Apps.Generic.ADPUtils;
using System.Reflection;
using Syrevex.Shared.UI.WPF.Addins;
using Syrevex.Utilities;

namespace Syrevex.Apps.Generic.CommonResources
{
    /// <summary>
    /// this class is used to create a "scripting context" (for now, just python's syntax lang)
    /// that clients can use to reference python types, namely for code editing.
    /// </summary>
    public class ScriptingManager
    {
        /// <summary>
        /// static instance. A lot of the Actipro code that this uses relies on singletons.
        /// </summary>
        private static ScriptingManager _Inst;

        /// <summary>
        /// The default "lang" (which we are not interested in right now)
        /// </summary>
        private ISyntaxLanguage _defaultLanguage;

        /// <summary>
        /// Our python lang context, what we intend to use.
        /// </summary>
        public ISyntaxLanguage _pythonLanguage;

        /// <summary>
        /// Singleton
        /// </summary>
        /// <returns></returns>
        public static ScriptingManager GetInstance()
        {
            if (_Inst == null)
            {
                _Inst = new ScriptingManager();
            }

            return _Inst;
        }

        /// <summary>
        /// The default lang context.
        /// </summary>
        public ISyntaxLanguage DefaultLanguage
        {
            get { return _defaultLanguage; }
            private set { _defaultLanguage = value; }
        }

        /// <summary>
        /// Specific lang reference for python. Intended use is for code editing completions.
        /// </summary>
        public ISyntaxLanguage PythonLanguage
        {
            get { return _pythonLanguage; }
            private set { _pythonLanguage = value; }
        }

        /// <summary>
        /// set up our dispatchers and repositories and parsing "stuff" that ActiPro depends on.
        /// </summary>
        public void Initialize()
        {
            // Setup the global parse request dispatcher to the thread-pool-based implementation
			AmbientParseRequestDispatcherProvider.Dispatcher = new ThreadedParseRequestDispatcher();

            // Setup the repository path
            IProductService svc = Svc<IProductService>.Value;

            //---Repository files are stored in the logs folder
            string localData =
                FileSystem.GetFolderPath(FileSystem.SpecialFolder.LocalApplicationData,
                FileSystem.SpecialFolderOption.DoNotVerify);

            //---Same as logging-------------------
            string logFolder = Path.Combine(
                localData,
                "Syrevex",
                svc.FullName + " " + svc.MajorVersion,
                "logs");

            // The package cache lives in the same per-version logs folder used for logging.
            AmbientPackageRepositoryProvider.Repository = new FileBasedPackageRepository(logFolder);

            this.DefaultLanguage = SyntaxLanguage.PlainText;
            this.PythonLanguage = new PythonSyntaxLanguage(PythonVersion.Version3);
            
            // The project may be null, so test for it first.
            IProject project = this.PythonLanguage.GetProject();
            // The default search paths are replaced by the assembly folder and its "syrevex" and
            // "python3LIBs" subfolders, so completions resolve modules from these three places.
            if (project != null)
            {
                project.SearchPaths.Clear();
                Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                string assemblyDir = Path.GetDirectoryName(assembly.Location);
                project.SearchPaths.Add(assemblyDir);
                string pyPath = Path.Combine(assemblyDir, "syrevex");
                string pyPath2 = Path.Combine(assemblyDir, "python3LIBs");
                project.SearchPaths.Add(pyPath);
                project.SearchPaths.Add(pyPath2);
                project.Resolver.UnknownReturnTypeReferenceCallback = PythonUnknownReturnTypeReferenceCallback;
                // This caps how deeply import chains are followed during resolution.
                project.Resolver.MaximumImportRecursionLevel = 50;
            }
        }

        /// <summary>
        /// Get rid of the parse dispatcher on shutdown.
        /// </summary>
        public void Shutdown()
        {
            IParseRequestDispatcher disp = AmbientParseRequestDispatcherProvider.Dispatcher;
            if (disp != null)
            {
                // The ambient slot is cleared before disposing, so no new parse is queued on a
                // disposed dispatcher. A second call finds null and does nothing.
                AmbientParseRequestDispatcherProvider.Dispatcher = null;
                disp.Dispose();
            }
        }

        /// <summary>
        /// Smoke testing
        /// </summary>
        /// <param name="refDef"></param>
        /// <returns></returns>
        static ActiproSoftware.Text.Languages.Python.Reflection.ITypeReference PythonUnknownReturnTypeReferenceCallback(ActiproSoftware.Text.Languages.Python.Reflection.IReflectionDefinition refDef)
        {
            //make sure it's a function
            IFunctionDefinition fd = refDef as IFunctionDefinition;
            if (fd != null)
            {
                // Both branches return null, so unknown return types are never resolved.
                return null;
            }

            return null;
        }
    }
}
