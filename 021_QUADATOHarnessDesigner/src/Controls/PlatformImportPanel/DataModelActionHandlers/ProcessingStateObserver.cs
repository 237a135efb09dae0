/*
 * Tracks the single ActionProcessor in progress. Starting a new run disposes the previous one if
 * it is still WORKING, and stopping does the same. The completion callback clears the tracked
 * reference before forwarding the status, so IsCommandRunning reads false inside onFinish.
 */
using System;
using QUADATO.Harness.Core.Commands;

namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.DataModelActionHandlers
{
    public class ProcessingStateObserver
    {
        private ActionProcessor _runningCmd;

        public bool IsCommandRunning
        {
            get { return _runningCmd != null && _runningCmd.State == CommandStatus.WORKING; }
        }

        public void StartProcessing(ActionProcessor modelsHandler, Action<CommandStatus> onFinish, bool shouldKillAllRunningAndSuspendedCommands)
        {
            // A previous processor that is no longer WORKING is just replaced, not disposed.
            if (IsCommandRunning)
            {
                (_runningCmd as IDisposable)?.Dispose();
            }

            _runningCmd = modelsHandler;
            modelsHandler.StartProcessing((status) =>
            {
                ResetRunningCommand();
                onFinish?.Invoke(status);
            }, modelsHandler.AutoPlace, shouldKillAllRunningAndSuspendedCommands);
        }

        private void ResetRunningCommand()
        {
            _runningCmd = null;
        }

        public void StopCommand()
        {
            if (IsCommandRunning)
            {
                _runningCmd.Dispose();
                ResetRunningCommand();
            }
        }
    }
}
