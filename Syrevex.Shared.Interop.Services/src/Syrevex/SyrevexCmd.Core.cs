using System;
using Syrevex.NativeHost;

namespace Syrevex.Shared.Interop.Services
{
	/// <summary>
	/// The half of SyrevexCmd that runs the command in the native command engine.
	/// </summary>
	public partial class SyrevexCmd
	{
		/// <summary>
		/// Checked before every run; a derived command narrows it.
		/// </summary>
		protected virtual bool Validate()
		{
			return true;
		}

		protected virtual int Execute_(String menuText, bool controlPressed)
		{
			return NativeCommands.Execute(RefName, menuText, controlPressed);
		}

		protected virtual int Execute_(int parameter)
		{
			return NativeCommands.Execute(RefName, parameter);
		}

		/// <summary>
		/// Runs the command with the given arguments; succ tells whether it ran, and the
		/// engine's result is returned.
		/// </summary>
		public virtual object Execute(ref bool succ, params object[] args)
		{
			if (!Validate())
			{
				succ = false;
				return null;
			}
			int result = NativeCommands.Execute(RefName, args);
			succ = result != (int)COMMAND_RESULT.CMD_FAILED;
			return result;
		}

		protected static int CommandsActive()
		{
			return NativeCommands.ActiveCount();
		}

		/// <summary>
		/// The reference of the command started last that is still active.
		/// </summary>
		protected static String ActiveCommandRef()
		{
			return NativeCommands.ActiveRef();
		}
	}
}
