/*
 * Base for sets of EPIS pre/post actions. CallPreOrPostProcess runs a configured external program
 * through CmdCallExternalProcessAction and returns its exit code. It throws a distinct exception
 * for an undefined program, a missing file, or a run that did not finish successfully.
 * ResolveException logs the exception and tells callers whether it was only the "not defined"
 * case.
 */
using System;
using System.IO;
using QUADATO.Harness.Actuator.Commands.EPIS.HelperCommands;
using QUADATO.Harness.Actuator.Commands.EPIS.Interfaces;
using QUADATO.Harness.Actuator.Properties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.IoC;
using QUADATO.Harness.Core.Commands;

namespace QUADATO.Harness.Actuator.Commands.EPIS
{
    public abstract class BaseEpisPrePostActions : IEpisPrePostActions
    {
        /// <summary>
        /// EPIS interface from the IoC container
        /// </summary>
        protected static IEPISInfo EpisInfo
        {
            get { return SimpleIoCContainer.GetInstance<IEPISInfo>(); }
        }

        protected BaseEpisPrePostActions(ProgressHolder progressHolder = null)
        {
            ProgressHolder = progressHolder;
        }

        protected int CallPreOrPostProcess(string process, int timeout, string arguments)
        {
            if (process.IsNullOrEmpty())
                throw new PrePostProcessNotDefined();
            if (!File.Exists(process))
                throw new PrePostProcessNotFound();

            // The timeout is multiplied by 60 before it is handed on; for example, 5 becomes 300.
            var cmdCallExternalProcessAction = new CmdCallExternalProcessAction(process, timeout * 60, arguments);
            cmdCallExternalProcessAction.Execute();

            // A non-zero return code still counts as a result; only an unsuccessful command status
            // throws.
            if (cmdCallExternalProcessAction.Status == CommandStatus.FINISHED_SUCCESSFUL)
                return cmdCallExternalProcessAction.ReturnCode;

            throw new EpisPrePostProcessException();
        }

        protected int CallPreOrPostProcess(string process, int timeout)
        {
            return CallPreOrPostProcess(process, timeout, string.Empty);
        }

        /// <summary>
        /// Method that process exception that occured during executing the command
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected bool ResolveException(Exception e)
        {
            Log.Error(e.Message, Log.VerbosityLevel.Normal);
            // True only for PrePostProcessNotDefined, so an unset process can be treated
            // differently from a failed one.
            return (e is PrePostProcessNotDefined);
        }

        public ProgressHolder ProgressHolder { get; }
    }
}
