using System;
using System.Collections.Generic;

namespace Syrevex {
  /// <summary>
  /// Called with no arguments once a script has finished.
  /// </summary>
  public delegate void ScriptFinishedDelegate();

  /// <summary>
  /// An embedded Python interpreter that runs script files and strings; PythonRunnerBase implements it.
  /// </summary>
  public interface IPythonRunner {
    void enablePerformanceMeasurement(bool enable, string folderPath);
    void disableRunSimpleFile();
    void registerScriptFinishedCallback(ScriptFinishedDelegate callback);
    void unregisterScriptFinishedCallback(ScriptFinishedDelegate callback);
    bool OverrideOutput { get; set; }
    bool ScriptIsRunning { get; }
    event EventHandler ScriptCompleted;
    void start();
    int runScript(string script);
    int runScript(string script, ScriptFinishedDelegate finishedCallback);
    int runFile(string filename);
    int runFile(string filename, ScriptFinishedDelegate finishedCallback);
    int runString(string text);
    int runString(string text, ScriptFinishedDelegate finishedCallback);
    List<string> pythonDir(string symbol);
    void shutdown();
  }
}
