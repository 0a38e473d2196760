// Stand-in for the native core's command engine: it runs commands by reference name, records each
// run, and reports which are active. A command has no native implementation here: it starts and
// stays active until its dialog's cancel button item "Dialog/<ref>/-20000/Pushed" is posted.
// Not the core itself: see README "Stand-ins".
using System.Collections.Generic;

namespace Syrevex
{
    public enum COMMAND_RESULT
    {
        CMD_FAILED = 0,
        CMD_DONE = 1,
        CMD_STARTED = 2
    }

    public static class CmdStatus
    {
        public const int Started = (int)COMMAND_RESULT.CMD_STARTED;
    }
}

namespace Syrevex.NativeHost
{
    public static class NativeCommands
    {
        public class Run
        {
            public string Ref;
            public object[] Args;
            public bool Active;
        }

        static readonly List<Run> history_ = new List<Run>();

        /// <summary>Every run so far, oldest first.</summary>
        public static IList<Run> History { get { return history_.AsReadOnly(); } }

        public static int Execute(string cmdRef, params object[] args)
        {
            if (string.IsNullOrEmpty(cmdRef))
                return (int)COMMAND_RESULT.CMD_FAILED;
            Run run = new Run { Ref = cmdRef, Args = args ?? new object[0], Active = true };
            history_.Add(run);
            string cancel = "Dialog/" + cmdRef + "/" + -20000 + "/Pushed";
            NativeDataStore.Create(cancel, null, double.MinValue, double.MaxValue);
            NativeDataStore.Subscribe(cancel, run, (owner, path) => ((Run)owner).Active = false);
            return CmdStatus.Started;
        }

        public static int ActiveCount()
        {
            return history_.FindAll(r => r.Active).Count;
        }

        /// <summary>The most recently started command still active, or null.</summary>
        public static string ActiveRef()
        {
            Run run = history_.FindLast(r => r.Active);
            return run == null ? null : run.Ref;
        }

        /// <summary>A script command over one script file.</summary>
        public static unsafe CppScriptCmd* CreateScriptCmd(string path)
        {
            return NativeObject.Create<CppScriptCmd>(path);
        }

        /// <summary>Runs the script command's file through "Run Script File".</summary>
        public static unsafe int ExecuteScriptCmd(CppScriptCmd* cmd)
        {
            return Execute("Run Script File", (string)NativeObject.Target(cmd));
        }

        public static unsafe void FreeScriptCmd(CppScriptCmd* cmd)
        {
            NativeObject.Free(cmd);
        }
    }
}
