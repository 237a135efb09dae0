namespace QUADATO.Harness.Actuator.Commands.Designer.Place_Commands
{
    using System.Collections.Generic;

    using QUADATO.Harness.Actuator.Commands.BaseCommands;
    using QUADATO.Harness.Actuator.Commands.CommonOcc;
    using QUADATO.Harness.Actuator.Commands.Designer.TerminalStrips;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Commands;
    using QUADATO.Harness.Core.Commands.Recordable;
    using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
    using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.Organization.Support;

    using QUADATO.Harness.Common.Extensions;

    /// <summary>
    /// Command for placing terminal strips.
    /// </summary>
    public class CmdD3DPlaceTerminalStrip : BasePointCmdOcc, ICreateOccCommand, ICommandDataPublisher
    {
        private OccTerminalStrip _terminalStrip;
        /// <summary>
        /// A terminal is present only when the first constructor is used. Without one, the strip is
        /// created empty.
        /// </summary>
        private OccConnector _occTerminal = null;
        /// <summary>
        /// A null name selects the constructor without a name. In that case the artificial flag is
        /// never passed on.
        /// </summary>
        private string _name = null;
        private bool _isArtificial;
        private IPropertyReflectionEditor _propertyGrid = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceTerminalStrip"/> class.
        /// </summary>
        /// <param name="organizer">The organizer for managing project configuration objects.</param>
        /// <param name="firstTerminal">The first terminal to add.</param>
        /// <param name="name">Name of the terminal strip.</param>
        /// <param name="isArtificial">Flag if the strip is artificial.</param>
        public CmdD3DPlaceTerminalStrip(FlexBaseOrganizer organizer, OccConnector firstTerminal, string name, bool isArtificial)
            : base(organizer)
        {
            _name = name;
            _occTerminal = firstTerminal;
            _isArtificial = isArtificial;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceTerminalStrip"/> class.
        /// </summary>
        /// <param name="organizer">The organizer for managing project configuration objects.</param>
        /// <param name="name">Name of the terminal strip.</param>
        /// <param name="isArtificial">Flag if the strip is artificial.</param>
        public CmdD3DPlaceTerminalStrip(FlexBaseOrganizer organizer, string name, bool isArtificial)
            : base(organizer)
        {
            _name = name;
            _isArtificial = isArtificial;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CmdD3DPlaceTerminalStrip"/> class.
        /// </summary>
        /// <param name="organizer">The organizer for managing project configuration objects.</param>
        public CmdD3DPlaceTerminalStrip(FlexBaseOrganizer organizer)
            : base(organizer)
        {
        }

        /// <inheritdoc/>
        public bool SelectAfterwards { get; set; } = true;

        /// <summary>
        /// Gets the created <see cref="OccTerminalStrip"/>.
        /// </summary>
        public OccTerminalStrip TerminalStrip => _terminalStrip;

        /// <inheritdoc/>
        public BaseOccurrence CreatedOccurrence => _terminalStrip;

        /// <inheritdoc />
        public SortedOccurrences CreatedOccurrenceSorted => new SortedOccurrences { Occurrence = _terminalStrip };

        /// <summary>
        /// Execute the command.
        /// </summary>
        public override void Execute()
        {
            base.Execute();

            // Other running commands are killed and suspended ones are kept. The suspended ones
            // are woken only after Finish.
            _invoker?.KillAllRunningAndSuspendedCommands(this);

            // create occ
            _terminalStrip = _name == null ? new OccTerminalStrip(_organizer as FlexDesigner) : new OccTerminalStrip(_organizer as FlexDesigner, _name, _isArtificial);

            // Add occ to the Termianl Strip collection of the Organizer
            _organizer.AddOccurrence(_terminalStrip);

            // Add the Occ to the Composed Unit list so that it is correctly handled with the OccSearch().
            _terminalStrip.AddRenderable();

            // The terminal is added only after the strip has been registered and rendered. The add
            // command takes the strip as its input.
            this.AddTerminalOccToStrip();
            _propertyGrid?.UpdateValues();

            // Clearing the selection first leaves exactly the new strip selected.
            if (SelectAfterwards)
            {
                // select
                _organizer.SelectSet.Clear();
                _organizer.SelectSet.Add(_terminalStrip);
            }

            this.Finish();
            _invoker?.AwakeSuspendCommands(this);
        }

        /// <inheritdoc/>
        public override void Undo()
        {
            // Undo does not remove the terminal from the strip. Redo adds it again through the
            // same command.
            base.Undo();

            // Remove occ from the Terminal Strip list of the Organizer
            _organizer.RemoveOccurrence(_terminalStrip);

            // Detach all Graphics
            _terminalStrip.DetachGraphics();

            _propertyGrid?.UpdateValues();
        }

        /// <inheritdoc/>
        public override void Redo()
        {
            base.Redo();

            // Add occ to the Terminal Strip collection of the Organizer
            _organizer.AddOccurrence(_terminalStrip);

            // Add the Occ to the Composed Unit list so that it is correctly handled with the OccSearch().
            _terminalStrip.AddRenderable();

            // The same strip instance is re-registered here rather than a new one being created,
            // so references held elsewhere stay valid.
            this.AddTerminalOccToStrip();
            _propertyGrid?.UpdateValues();
        }

        /// <inheritdoc/>
        public override object Clone()
        {
            // The clone carries only the construction data. The created strip, the selection flag
            // and the property grid are not copied.
            return new CmdD3DPlaceTerminalStrip(_organizer, _occTerminal, _name, _isArtificial);
        }

        /// <inheritdoc/>
        public override void Dispose()
        {
            // After Dispose, the created strip is null, so CreatedOccurrence and OutputData must
            // not be read.
            _propertyGrid = null;
            _terminalStrip = null;

            base.Dispose();
        }

        private void AddTerminalOccToStrip()
        {
            if (_occTerminal != null && _terminalStrip != null)
            {
                new CmdD3DAddToTerminalStripR(_organizer, false)
                    .WithInput(_occTerminal)
                    .WithInput(_terminalStrip)
                    .Execute();
            }
        }

        /// <summary>
        /// The Outputs of this RecordableCommand.
        /// </summary>
        public IEnumerable<CommandDataOutput> OutputData =>
            new CommandDataOutput("Occurrence").WithData(RecordableCommandsUtil.GetOccsInput(this.CreatedOccurrence.Enumerate(), null)).Enumerate();

        /// <inheritdoc/>
        public bool DataReadyToCollect => this.IsFinished;

        /// <inheritdoc/>
        public bool PassOutputDataToNextRecordableCommand => true;
    }
}
