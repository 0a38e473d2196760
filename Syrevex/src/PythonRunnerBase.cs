/*
 * Runs Python scripts through an abstract runner and adds shared bookkeeping around each run. The
 * public methods delegate to start_, runFile_, runString_ and shutdown_, which a subclass
 * supplies. Each run is wrapped in a fixed sequence: set the running flag, run, clear the flag,
 * call the per-call callback, call every registered callback, then raise ScriptCompleted.
 * runScript resolves a script name against the folder given to the constructor and then runs it as
 * a file. When measurement is on, each runFile call records elapsed time and working-set change
 * per filename, and shutdown writes the totals to perf.csv.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace Syrevex {
  public abstract partial class PythonRunnerBase : IPythonRunner, IDisposable {

    /// <summary>
    /// Enabling measurement creates a new counter and an empty dictionary, so any earlier figures
    /// are discarded. It must happen before runFile, because performanceBegin uses these objects.
    /// The "_Total" instance sums the working set of all processes, not only this one.
    /// </summary>
    public virtual void enablePerformanceMeasurement(bool enable, string folderPath) {
      _measurePerformance = enable;
      _performanceFolderPath = folderPath;
      if (enable) {
        _workingSet = new PerformanceCounter("Process", "Working Set", "_Total");
        _performanceData = new Dictionary<string, PerformanceData>();
      }
    }

    /// <summary>
    /// The flag is passed to every runFile_ call, and the subclass decides what it means. Nothing
    /// here clears it once it is set.
    /// </summary>
    public virtual void disableRunSimpleFile() {
      _disableRunSimpleFile = true;
    }

    public virtual void registerScriptFinishedCallback(ScriptFinishedDelegate callback) {
      _callbacks.Add(callback);
    }

    public virtual void unregisterScriptFinishedCallback(ScriptFinishedDelegate callback) {
      _callbacks.Remove(callback);
    }

    public virtual bool OverrideOutput {
      get { return _overrideOutput; }
      set { _overrideOutput = value; }
    }

    public virtual bool ScriptIsRunning {
      get { return _scriptIsRunning; }
    }

    public virtual event EventHandler ScriptCompleted;

    protected virtual void raise_ScriptCompleted(object sender, EventArgs e) {
      var handler = ScriptCompleted;
      if (handler != null) {
        handler(sender, e);
      }
    }

    public virtual void start() {
      start_();
    }

    public virtual int runScript(string script) {
      return runScript(script, null);
    }

    public virtual int runScript(string script, ScriptFinishedDelegate finishedCallback) {
      var fullPath = Path.Combine(_scriptPath, script);
      return runFile(fullPath, finishedCallback);
    }

    public virtual int runFile(string filename) {
      return runFile(filename, null);
    }

    /// <summary>
    /// Timing starts before the run and stops after the callbacks and the event, so the recorded
    /// time includes their handlers. Callbacks see ScriptIsRunning as false.
    /// </summary>
    public virtual int runFile(string filename, ScriptFinishedDelegate finishedCallback) {
      if (_measurePerformance) performanceBegin();
      _scriptIsRunning = true;
      var retVal = runFile_(filename, _disableRunSimpleFile);
      _scriptIsRunning = false;

      if (finishedCallback != null) {
        finishedCallback();
      }

      // The loop walks a copy of the list, so a callback may register or unregister during it.
      foreach (var callback in _callbacks.ToArray()) {
        callback();
      }

      notifyScriptCompleted();
      if (_measurePerformance) performanceEnd(filename);
      return retVal;
    }

    public virtual int runString(string text) {
      return runString(text, null);
    }

    /// <summary>
    /// Follows the same callback and event sequence as runFile, but it is never timed, even when
    /// measurement is enabled.
    /// </summary>
    public virtual int runString(string text, ScriptFinishedDelegate finishedCallback) {
      _scriptIsRunning = true;
      var retVal = runString_(text);
      _scriptIsRunning = false;

      if (finishedCallback != null) {
        finishedCallback();
      }

      foreach (var callback in _callbacks.ToArray()) {
        callback();
      }

      notifyScriptCompleted();
      return retVal;
    }

    public virtual List<string> pythonDir(string symbol) {
      return pythonDir(symbol, false);
    }

    /// <summary>
    /// Dispose(true) also comes here, so disposing the runner writes perf.csv when measuring.
    /// </summary>
    public virtual void shutdown() {
      shutdown_();
      if (_measurePerformance) performanceDump();
    }

    private void performanceBegin() {
      _rolex = Stopwatch.StartNew();
      _workingSetStart = _workingSet.NextValue();
    }

    private void performanceEnd(string filename) {
      _rolex.Stop();
      int milliseconds = (int)_rolex.ElapsedMilliseconds;
      // MBYTE converts bytes to megabytes. For example, 3,145,728 bytes × 1/1,048,576 = 3.0 MB.
      // The delta is negative if the working set shrank during the run.
      const float MBYTE = (float)(1.0 / (1024.0 * 1024.0));
      double workingSetEnd = _workingSet.NextValue();
      float workingSetDelta = (float)(workingSetEnd - _workingSetStart) * MBYTE;
      // The key is the path exactly as passed, so one script reached through two different path
      // strings is counted twice.
      if (!_performanceData.ContainsKey(filename))
        _performanceData.Add(filename, new PerformanceData());
      var performanceData = _performanceData[filename];
      ++performanceData.measurements;
      performanceData.totalMilliseconds += milliseconds;
      var min = performanceData.minMilliseconds;
      // The minimum starts at int.MaxValue, so the first measurement always replaces it. In the
      // same way, minMemoryDelta starts at 1e11 so that any real delta is smaller.
      performanceData.minMilliseconds = (milliseconds < min ? milliseconds : min);
      var max = performanceData.maxMilliseconds;
      performanceData.maxMilliseconds = (milliseconds > max ? milliseconds : max);
      performanceData.totalMemoryDelta += workingSetDelta;
      var minDelta = performanceData.minMemoryDelta;
      performanceData.minMemoryDelta = (workingSetDelta < minDelta ? workingSetDelta : minDelta);
      var maxDelta = performanceData.maxMemoryDelta;
      performanceData.maxMemoryDelta = (workingSetDelta > maxDelta ? workingSetDelta : maxDelta);
    }

    private void performanceDump() {
      // The file is overwritten on each dump, not appended to.
      string performanceFilePath = _performanceFolderPath + "\\perf.csv";
      var titleLine = "Script Name"; // This row contains titles for all fields.
      titleLine += ", Calls";
      titleLine += ", Average Time (ms)";
      titleLine += ", Minimum Time (ms)";
      titleLine += ", Maximum Time (ms)";
      titleLine += ", Average Memory Delta (MB)";
      titleLine += ", Minimum Memory Delta (MB)";
      titleLine += ", Maximum Memory Delta (MB)";
      var sb = new StringBuilder();
      sb.AppendLine(titleLine);
      foreach (var scriptName in _performanceData.Keys) {
        var performanceData = _performanceData[scriptName];
        int calls = performanceData.measurements;
        int msTot = performanceData.totalMilliseconds;
        float memoryTot = performanceData.totalMemoryDelta;
        // Keeps only the text after the last backslash, so "C:\scripts\a.py" becomes "a.py". A
        // name with no backslash stays whole, because LastIndexOf returns -1 and Substring(0)
        // returns the full string.
        var line = scriptName.Substring(scriptName.LastIndexOf('\\') + 1);
        line += ", " + calls;
        // Every key has calls of at least 1, because records are only created in performanceEnd,
        // which increments the count straight away. For example, 3 calls totalling 250 ms give an
        // average of 83.33…
        line += ", " + (double)msTot / calls;
        line += ", " + performanceData.minMilliseconds;
        line += ", " + performanceData.maxMilliseconds;
        line += ", " + (double)memoryTot / calls;
        line += ", " + performanceData.minMemoryDelta;
        line += ", " + performanceData.maxMemoryDelta;
        sb.AppendLine(line);
      }
      File.WriteAllText(performanceFilePath, sb.ToString());
    }
    
    private void notifyScriptCompleted() {
      raise_ScriptCompleted(this, EventArgs.Empty);
    }

    protected abstract void start_();
    protected abstract int runFile_(string filename, bool disableRunSimpleFile);
    protected abstract int runString_(string text);
    protected abstract void shutdown_();

    #region IDisposable Members
    /// <summary>
    /// Dispose(false) does nothing, so shutdown runs only through an explicit Dispose call or a
    /// direct shutdown call.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (disposing)
        shutdown();
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion

    /// <summary>
    /// Holds the running totals and extremes for one filename, which performanceEnd updates after
    /// each timed run and performanceDump turns into one CSV row.
    /// </summary>
    class PerformanceData {
      public int measurements = 0;
      public int totalMilliseconds = 0;
      public int minMilliseconds = int.MaxValue;
      public int maxMilliseconds = 0;
      public float totalMemoryDelta = 0;
      public float minMemoryDelta = 1e11f;
      public float maxMemoryDelta = 0;
    }

    private string _scriptPath;
    private string _performanceFolderPath;
    private List<ScriptFinishedDelegate> _callbacks;
    private bool _overrideOutput;
    private bool _measurePerformance;
    private bool _disableRunSimpleFile;
    private Stopwatch _rolex;
    private float _workingSetStart;
    private PerformanceCounter _workingSet;
    private Dictionary<string, PerformanceData> _performanceData;
    private bool _scriptIsRunning;

    /// <summary>
    /// Measurement starts off, and the counter and dictionary stay unset until
    /// enablePerformanceMeasurement is called. Output override starts on.
    /// </summary>
    public PythonRunnerBase(string scriptPath) {
      _scriptPath = scriptPath;
      _performanceFolderPath = "";
      _callbacks = new List<ScriptFinishedDelegate>();
      _overrideOutput = true;
      _measurePerformance = false;
      _disableRunSimpleFile = false;
      _rolex = null;
      _performanceData = null;
      _scriptIsRunning = false;
    }
  }
}
