namespace Syrevex.Api.V3
{
    /// <summary>
    /// Runs scripts for add-ins and other .NET callers; the host hands its runner to GeoApi.
    /// </summary>
    public interface IScriptRunner
    {
        bool CanExecute { get; }
        bool RunScript(System.Uri Source);
        bool RunScript(string Contents);
    }

    /// <summary>
    /// Entry point of the .NET API: holds the script runner the host initialized it with.
    /// </summary>
    public static class GeoApi
    {
        public static IScriptRunner ScriptRunner { get; private set; }

        public static void Initialize(IScriptRunner runner)
        {
            ScriptRunner = runner;
        }
    }
}
