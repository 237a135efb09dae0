/*
 * Undoable command that copies properties from one occurrence to another. Execute runs Redo, which
 * transfers source onto target, and Undo transfers target back onto source.
 */
namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public class CmdOccPropertyTransfer : CmdBasePointOcc
    {
        private ProjectCore.IOccPropertyTransfer _sourceOccurrence;
        private ProjectCore.IOccPropertyTransfer _targetOccurrence;

        public CmdOccPropertyTransfer(ProjectCore.FlexBaseOrganizer org, ProjectCore.IOccPropertyTransfer sourceOccurrence, ProjectCore.IOccPropertyTransfer targetOccurrence) : base(org, null)
        {
            _sourceOccurrence = sourceOccurrence;
            _targetOccurrence = targetOccurrence;
        }



        public ProjectCore.IOccPropertyTransfer TargetOccurrence => _targetOccurrence;

        public ProjectCore.IOccPropertyTransfer SourceOccurrence => _sourceOccurrence;

        public override void Execute()
        {
            base.Execute();

            Redo();
            Finish();
        }

        public override void Redo()
        {
            // With either side null, Redo and Undo do only the base step.
            if (_targetOccurrence != null && _sourceOccurrence != null)
            {
                _sourceOccurrence.TransferPropertiesToTargetOccurrence(_targetOccurrence);

            }

            base.Redo();
        }

        public override void Undo()
        {
            if (_targetOccurrence != null && _sourceOccurrence != null)
            {
                // Undo runs the transfer in reverse, target onto source; no snapshot of the
                // target's earlier properties is taken here.
                _targetOccurrence.TransferPropertiesToTargetOccurrence(_sourceOccurrence);
            }

            base.Undo();
        }

        public override void Dispose()
        {
            base.Dispose();

            // The references are cleared after base.Dispose, so later Undo or Redo calls skip the
            // transfer.
            _sourceOccurrence = null;
            _targetOccurrence = null;
        }
    }
}
