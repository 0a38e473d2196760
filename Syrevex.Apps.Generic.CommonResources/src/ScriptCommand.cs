/*
 * Wraps a script command that is built once, as soon as both Ref and ScriptFile have been set, in
 * either order. Later changes to either property no longer rebuild it, and Execute does nothing
 * until the command exists.
 */
using Syrevex.Shared.Interop.Services;


namespace Syrevex.Apps.Generic.CommonResources
{
	public class ScriptCommand
	{
		private bool _built = false;
		private string _scriptFile;
		private string _ref;
		private ScriptCmd _cmd;

		public string ScriptFile {
			get { return _scriptFile; }
			set { _scriptFile = value; BuildCmd(); }
		}

		public string Ref {
			get { return _ref; }
			set { _ref = value; BuildCmd(); }
		}

		public void Execute()
		{
			if (_cmd != null)
			{
				_cmd.execute();
			}
		}

		private void BuildCmd()
		{
			if(!_built && _ref != null && _scriptFile != null)
			{
				_cmd = new ScriptCmd(_ref, _scriptFile);
				this._built = true;
			}
		}
	}
}
