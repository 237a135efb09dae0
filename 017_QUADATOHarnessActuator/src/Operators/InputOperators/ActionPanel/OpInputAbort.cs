namespace QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel
{
    using QUADATO.Harness.Actuator.Commands.BaseCommands;
    using QUADATO.Harness.Common.Actions;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
    using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
    /// <summary>
    /// Input operator to abort the command...
    /// </summary>
    public class OpInputAbort : OpInputButtonBase
    {
        public OpInputAbort(IRecordableCommand requestor)
            : base(requestor)
        {
        }

        /// <summary>
        /// The action ID to be used in LRS
        /// </summary>
        protected override string ActionID => "abort";

        /// <summary>
        /// Create the corresponding input  to be passed possible is now only the singleton instance only as we do not need any details
        /// </summary>
        protected override Input ActionInput => AbortInput.Instance;

        /// <summary>
        /// Abort button
        /// </summary>
        /// <returns></returns>
        protected override Action CreateAction()
        {
            return BaseActionCmd.CreateAbortAction();
        }
    }
}
