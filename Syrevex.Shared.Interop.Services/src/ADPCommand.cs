/*
 * Starts commands by reference name, first stopping any commands that are still active. The
 * ref-parameter path runs through Execute, which calls StopCmd before handing over to the base
 * class. StopCmd asks for the active command's name, raises OnCmdStop with it, and posts to that
 * command's dialog item. It repeats until no command is active, the same name comes back twice in
 * a row, or the item is not valid.
 */
using Syrevex.Shared.Interop.Services.DataStore;

namespace Syrevex.Shared.Interop.Services
{
    public class ADPCommand : SyrevexCmd
    {
        public static event CmdEvent OnCmdStart;
        public static event CmdEvent OnCmdFinish;
        public static event CmdStop OnCmdStop;

        /// <summary>
        /// Returns whatever the base Execute returns for args; succ reads true only if the base
        /// call sets it.
        /// </summary>
        public static object RunCommand(string refName, ref bool succ, params object[] args)
        {
            ADPCommand cmd = new ADPCommand(refName);
            if (cmd != null)
            {
                return cmd.Execute(ref succ, args);
            }
            return null;
        }

        /// <summary>
        /// Returns the command only when its parameterless Execute reports CmdStatus.Started; any
        /// other status gives null, so a null return does not say which status came back.
        /// </summary>
        public static ADPCommand RunCommand(string refName)
        {
            ADPCommand cmd = new ADPCommand(refName);
            if (cmd != null && cmd.Execute() == CmdStatus.Started)
            {
                return cmd;
            }
            return null;
        }
        

        public ADPCommand(string refName) : base(refName)
        {
        }

        public override object Execute(ref bool succ, params object[] args)
        {
            // Written before StopCmd, so the caller's variable already reads false if the base
            // call is never reached.
            succ = false;
            ADPCommand.StopCmd();
            return base.Execute(ref succ, args);
        }

        /// <summary>
        /// Loops until no command remains active or the active command does not stop when posted.
        /// </summary>
        public static void StopCmd()
        {
            if (CommandsActive() > 0)
            {
                // Null on the first pass, so the first active command is always posted.
                string lastRef = null;
                do
                {
                    string refName = ActiveCommandRef();
                    // The same name after a post means posting did not stop that command, and
                    // looping again would never end; e.g. A, post, A again, break.
                    if (lastRef != null && refName == lastRef)
                    {
                        break;
                    }
                    lastRef = refName;
                    // Listeners hear of each command before its stop item is posted.
                    if (OnCmdStop != null)
                    {
                        OnCmdStop(refName);
                    }
                    // Stops the command by posting to its dialog item with id -20000; if that item
                    // is not valid, the loop ends.
                    VoidItem item = new VoidItem("Dialog/" + refName + "/" + -20000 + "/Pushed");
                    if (item.Valid)
                    {
                        item.Post();
                    }
                    else
                    {
                        break;
                    }
                } while (CommandsActive() > 0);
            }
        }
    }
}
