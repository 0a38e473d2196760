using Syrevex.Api.V3;
using Syrevex.Apps.Generic.ADPUtils;
using Syrevex.Shared.Core.ComponentServices;
using Syrevex.Shared.Interop.Services;
using Syrevex.Shared.Interop.Services.DataStore;
using Syrevex.Shared.UI.WPF.GuiInterfaces;

namespace Syrevex.Apps.Generic.CommonResources
{
	/// <summary>
	/// Singleton class for Scripting interface
	/// </summary>
    public class CommonScriptRunner : IScriptRunner
    {
        static CommonScriptRunner _Inst;
	    IntItem CommandSens;

        /// <summary>
        /// Singleton getter
        /// </summary>
        /// <returns></returns>
        public static CommonScriptRunner GetInstance()
        {
            if (_Inst == null)
            {
                // This is not thread-safe, so concurrent first calls could create two instances.
                _Inst = new CommonScriptRunner();
            }

            return _Inst;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CommonScriptRunner()
        {
	        CommandSens = new IntItem("Command/In a Command");

        }

		/// <summary>
		/// Checks the data store to see if we are not inside of a command
		/// </summary>
		public bool CanExecute
        {
            get {
                // A non-zero "In a Command" value blocks scripts while another command is running.
                return CommandSens.Value == 0; 
            }
        }

		/// <summary>
		/// Run the script located at Source. Does nothing if unable to run.
		/// </summary>
		/// <param name="Source"></param>
		/// <returns></returns>
        public bool RunScript(System.Uri Source)
        {
            if (!CanExecute)
                return false;

            string s = Source.LocalPath;

            SyrevexCmd cmd = new SyrevexCmd("Run Script File");
            bool canExecute = false;
            string error = I18n.Value("Failed to run script: ") + s;

            if (System.IO.File.Exists(s))
            {
                try
                {
                    // The return value is true once Execute returns without throwing. The
                    // canExecute output is not checked.
                    cmd.Execute(ref canExecute, s);
                }
                catch(System.Exception )
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

		/// <summary>
		/// Run the script given by content. Returns true on success.
		/// </summary>
		/// <param name="Contents"></param>
		/// <returns></returns>
		public bool RunScript(string Contents)
        {
            if (!CanExecute)
                return false;

            SyrevexCmd cmd = new SyrevexCmd("Run Script String");
            bool canExecute = false;
            string error = I18n.Value("Failed to run script.");

            if ( !string.IsNullOrEmpty( Contents ) )
            {
                try
                {
                    // The script text is always run as "Python3".
                    cmd.Execute(ref canExecute, "Python3", Contents);
                }
                catch(System.Exception )
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }
    }
}
