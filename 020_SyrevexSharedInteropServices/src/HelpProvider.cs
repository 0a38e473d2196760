namespace Syrevex.Shared.Interop.Services
{
    public class HelpProvider : IHelpProvider
    {
        /// <summary>
        /// Has no members of its own beyond the constructor.
        /// </summary>
        public HelpProvider()
        {
        }
    }
}
