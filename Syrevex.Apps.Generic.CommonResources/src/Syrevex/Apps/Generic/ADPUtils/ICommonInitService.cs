using System.Collections.Generic;

namespace Syrevex.Apps.Generic.ADPUtils
{
    /// <summary>
    /// This service is a hack to work around the fact that we can get XML command
    /// definitions in .Net only from files and not from strings.  It doesn't do
    /// anything per se, rather the uses and implementations ensure the availability
    /// of the client application's command definition XML where these services
    /// are used.
    /// </summary>
    public interface ICommonInitService
    {
        /// <summary>
        /// The public method that initializes APD. 
        /// </summary>
        /// <param name="assemblyName">The application's assembly name.</param>
        /// <param name="applicationName">The application name (the directory immediately
        /// above the application's DLL).</param>
        /// <param name="rootNamespace">The namespace where APD expects to find the application.</param>
        /// <param name="commands">A collection of command library names to load.</param>
        /// <param name="galleries">A collection of gallery library names to load.</param>
        void Initialize(string assemblyName, string applicationName, string rootNamespace, List<string> commands, List<string> galleries);

        /// <summary>
        /// Determines whether the user has placed a custom GAML file in their profile
        /// to be loaded at startup.
        /// </summary>
        bool UsingCustomGaml { get; }

        /// <summary>
        /// The full path to the GAML file that was read at startup.
        /// </summary>
        string InUseGamlPath { get; }

        /// <summary>
        /// The full path to the GAML file that should be read at startup (in a
        /// user's profile)
        /// </summary>
        string StandardGamlPath { get; }
    }
}
