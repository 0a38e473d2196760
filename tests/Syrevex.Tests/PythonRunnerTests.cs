/*
 * Tests PythonRunnerBase through a subclass whose engine hooks log each call, the flag passed and
 * ScriptIsRunning, and return 3 for files and 4 for strings. As the expected log shows, the base
 * sets ScriptIsRunning around the hook, returns the hook's result, and after the run calls the
 * one-shot action, then the registered callbacks, then ScriptCompleted. Other tests check that a
 * callback may remove itself during that pass, and that file runs are timed and written to
 * perf.csv when the runner is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Syrevex.Tests
{
    // The runner's engine is the caller's subclass (an embedded interpreter); this one logs what the
    // base hands it.
    public class PythonRunnerTests
    {
        class Runner : PythonRunnerBase
        {
            public readonly List<string> Log = new List<string>();
            /// <summary>
            /// "scripts" is the folder that runScript joins to the name it is given; runFile passes
            /// names on unchanged.
            /// </summary>
            public Runner() : base("scripts") { }
            protected override void start_() { Log.Add("start"); }
            /// <summary>
            /// Returning 3 lets the test see that the base hands back the hook's result.
            /// </summary>
            protected override int runFile_(string filename, bool disableRunSimpleFile) { Log.Add("file " + filename + " " + disableRunSimpleFile + " " + ScriptIsRunning); return 3; }
            protected override int runString_(string text) { Log.Add("string " + text + " " + ScriptIsRunning); return 4; }
            protected override void shutdown_() { Log.Add("shutdown"); }
            /// <summary>
            /// The interface's one-argument pythonDir reaches this override with flag false, as the
            /// expected "osFalse" shows.
            /// </summary>
            public override List<string> pythonDir(string symbol, bool flag) { return new List<string> { symbol + flag }; }
        }

        [Fact]
        public void RunsScriptsThenCallsBackAndRaisesCompletion()
        {
            var runner = new Runner();
            IPythonRunner python = runner;
            ScriptFinishedDelegate registered = () => runner.Log.Add("registered " + python.ScriptIsRunning);
            python.registerScriptFinishedCallback(registered);
            python.ScriptCompleted += (s, e) => runner.Log.Add("completed");
            python.start();

            // The action given to runScript runs once after that run, before the registered
            // callbacks.
            Assert.Equal(3, python.runScript("a.py", () => runner.Log.Add("once")));
            // After unregistering, later runs log no "registered" line.
            python.unregisterScriptFinishedCallback(registered);
            // From here on, file runs pass true as the hook's flag.
            python.disableRunSimpleFile();
            Assert.Equal(3, python.runFile("b.py"));
            Assert.Equal(4, python.runString("x"));
            Assert.Equal(new List<string> { "osFalse" }, python.pythonDir("os"));

            // Trace: ScriptIsRunning is True inside each hook and False by the time callbacks run,
            // and every run, file or string, ends with "completed".
            Assert.Equal(new[] { "start", "file " + Path.Combine("scripts", "a.py") + " False True", "once", "registered False", "completed",
                "file b.py True True", "completed", "string x True", "completed" }, runner.Log);
        }

        [Fact]
        public void CallbackMayUnregisterItselfWhileCallbacksRun()
        {
            var runner = new Runner();
            int completed = 0;
            ScriptFinishedDelegate once = null;
            // The callback unregisters itself while callbacks are being run. The test checks that
            // this neither throws nor stops ScriptCompleted, and that the callback runs on the
            // first run only.
            once = () => { runner.Log.Add("once"); runner.unregisterScriptFinishedCallback(once); };
            runner.registerScriptFinishedCallback(once);
            runner.ScriptCompleted += (s, e) => completed++;
            Assert.Equal(3, runner.runFile("a.py"));
            Assert.Equal(4, runner.runString("x"));
            Assert.Equal(2, completed);
            Assert.Single(runner.Log.FindAll(l => l == "once"));
        }

        // Only file runs are timed; on shutdown perf.csv gets one line per script, named after its last
        // backslash.
        [Fact]
        public void PerformanceOfFileRunsIsWrittenOnShutdown()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            var runner = new Runner();
            // Turns timing on with the temporary folder as the place for perf.csv.
            runner.enablePerformanceMeasurement(true, dir);
            runner.runFile("lib\\a.py");
            runner.runFile("lib\\a.py");
            runner.runString("y");
            // Dispose shuts the runner down, which writes perf.csv and calls shutdown_ last.
            runner.Dispose();

            // The runner joins folder and file name with a backslash (a path under MONO_IOMAP=all).
            string[] lines = File.ReadAllLines(dir + "\\perf.csv");
            File.Delete(dir + "\\perf.csv");
            Directory.Delete(dir);
            Assert.Equal(2, lines.Length);
            Assert.StartsWith("Script Name, Calls, Average Time (ms)", lines[0]);
            // The two runs of lib\a.py collapse into one row named a.py with count 2, and the
            // string run adds no row.
            Assert.StartsWith("a.py, 2, ", lines[1]);
            Assert.Equal("shutdown", runner.Log[runner.Log.Count - 1]);
        }
    }
}
