namespace Galvavio
{
    using System;

    /// <summary>
    /// Version info
    /// </summary>
    class VersionInfo
    {
        // Version
        public const string Version = "7.1.0.3435";

        // Build date
        public const int BuildDay = 23;
        /// <summary>
        /// Build day, month and year are kept as separate integer constants rather than one date
        /// value.
        /// </summary>
        public const int BuildMonth = 3;
        public const int BuildYear = 2012;
    }
}
