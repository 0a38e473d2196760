using System.Collections.Generic;

namespace Syrevex {
  public abstract partial class PythonRunnerBase {
    /// <summary>
    /// The names Python's dir() gives for symbol, from the interpreter of the subclass; what the flag
    /// selects is the subclass's to say.
    /// </summary>
    public abstract List<string> pythonDir(string symbol, bool flag);
  }
}
