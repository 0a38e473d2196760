namespace Syrevex.Shared.Interop.Services.DataStore
{
    /// <summary>
    /// Has no members of its own beyond the constructor.
    /// </summary>
    public class AppRegistry : IAppRegistry
    {
        public AppRegistry()
        {
        }
    }
}
