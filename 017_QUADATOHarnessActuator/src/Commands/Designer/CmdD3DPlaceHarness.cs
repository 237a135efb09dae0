/*
 * Creates a new harness occurrence as an undoable command. Execute stops other running and
 * suspended commands through the invoker, adds a fresh OccHarness to the organizer, makes it the
 * only selection and finishes, then wakes the suspended commands. Undo and Redo remove and re-add
 * that same instance. Each change refreshes the optional property grid, and the created harness is
 * exposed to callers through ICreateOccCommand.
 */
namespace QUADATO.Harness.Actuator.Commands.Designer
{
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Organization.Support;
    using QUADATO.Harness.Actuator.Commands.BaseCommands;
    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Core.Commands.Interfaces;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Graphics.Selection;

    public class CmdD3DPlaceHarness : BasePointCmdOcc, ICreateOccCommand
    {
        private OccHarness _harness;
        private IPropertyReflectionEditor _propertyGrid;

        public CmdD3DPlaceHarness(FlexBaseOrganizer organizer, IPropertyReflectionEditor propertyGrid)
            : base(organizer)
        {
            _propertyGrid = propertyGrid;
        }

        public override void Execute()
        {
            base.Execute();

            // Without an invoker, no other commands are stopped or woken.
            if (_invoker != null)
            {
                _invoker.KillAllRunningAndSuspendedCommands(this);
            }

            _harness = new OccHarness(_organizer);
            _organizer.AddOccurrence(_harness);
            if (_propertyGrid != null)
            {
                _propertyGrid.UpdateValues();
            }

            // Clearing first leaves the new harness as the only selected occurrence.
            _organizer.SelectSet.Clear();
            _organizer.SelectSet.Add(_harness);
            Finish();

            if (_invoker != null)
            {
                _invoker.AwakeSuspendCommands(this);
            }
        }

        public override void Undo()
        {
            base.Undo();
            _organizer.RemoveOccurrence(_harness);
            if (_propertyGrid != null)
            {
                _propertyGrid.UpdateValues();
            }
        }

        public override void Redo()
        {
            base.Redo();
            // Re-adds the instance created by Execute, so Redo restores the same object rather
            // than building a new one.
            _organizer.AddOccurrence(_harness);
            if (_propertyGrid != null)
            {
                _propertyGrid.UpdateValues();
            }
        }

        public override object Clone()
        {
            // The clone shares the organizer and property grid but starts with no harness. Its own
            // Execute creates a new one.
            return new CmdD3DPlaceHarness (_organizer, _propertyGrid);
        }

        /// <summary>
        /// Only references are dropped here. The harness itself stays in the organizer.
        /// </summary>
        public override void Dispose()
        {
            _propertyGrid = null;
            _harness = null;

            base.Dispose();
        }

        public OccHarness Harness
        {
            get { return _harness; }
        }

        #region ICreateOccCommand

        public BaseOccurrence CreatedOccurrence
        {
            get { return _harness; }
        }

        public SortedOccurrences CreatedOccurrenceSorted
        {
            // A new wrapper is built on every read, holding only the harness.
            get { return new SortedOccurrences { Occurrence = _harness }; }
        }

        #endregion
    }
}
