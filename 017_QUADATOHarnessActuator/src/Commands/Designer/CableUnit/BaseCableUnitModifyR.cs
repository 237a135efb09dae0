/*
 * Base for recordable commands that change which occurrences belong to a cable unit. By default it
 * asks for a cable unit first, then for occurrences, and hands the picked occurrences to the
 * subclass's ModifyCableUnit. Both derived commands' ModifyCableUnit fill Occurrences and then
 * call Finish. Finish applies the change by calling Redo, which runs AdditionalCommands before the
 * base redo, and then selects everything the cable unit enumerates. Undo reverses
 * AdditionalCommands before the base undo, which is the reverse of the Redo order.
 */
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.BaseCommands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Actuator.Commands.Designer.Routing;
using System.Linq;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.Actuator.Commands.Designer.CableUnit
{
    public abstract class BaseCableUnitModifyR : BaseRecordableOccCommand
    {
        protected const string CmdDescriptionGetCableUnit = "csdSelectCU";
        internal const string CmdDescriptionTuneOccSelection = "csdFineOccSelectionInTree";
        protected const string CmdDescriptionSelectOccToRemove = "csdSelectOccToRemoveCU";

        /// <summary>
        /// Follow-up commands that a subclass queues, such as deletions, so they are done and
        /// undone together with this command; only the organizer constructor creates it.
        /// </summary>
        protected CommandBatchMulticommand AdditionalCommands;

        protected abstract void ModifyCableUnit(BaseOccurrence[] occs);
        protected abstract SelectionDefinition DefineSelection();
        protected abstract bool CanSelect(BaseOccurrence occ);

        /// <summary>
        /// Passed to SelectOccurrences in Finish together with the cable unit's contents; both
        /// constructors start it at false.
        /// </summary>
        public bool ForceSelect { get; set; }

        /// <summary>
        /// Set by the cable unit request to the first OccCableUnit among the picked occurrences, or
        /// null when there is none.
        /// </summary>
        protected OccCableUnit CableUnit { get; set; }
        protected IEnumerable<BaseOccurrence> Occurrences { get; set; }

        protected BaseCableUnitModifyR(FlexBaseOrganizer org) : base(org)
        {
            ForceSelect = false;
            AdditionalCommands = new CommandBatchMulticommand(_org.CommandInvoker.InputProvider);
        }
        /// <summary>
        /// Unlike the organizer constructor, this one leaves AdditionalCommands unset.
        /// </summary>
        protected BaseCableUnitModifyR()
        {
            ForceSelect = false;
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return CreateRequestCableUnit();
            yield return CreateRequestOccurrences();
        }
        protected virtual DataRequest CreateRequestCableUnit()
        {
            // Only OccCableUnit occurrences may be picked, and the callback keeps the first of
            // them.
            return new OccurrenceRequest(this, "CableUnit", occs => CableUnit = occs.OfType<OccCableUnit>().FirstOrDefault(),
            Organizer, OccurrenceRequest.CreateArgs(Organizer, canSelect: Core.Utils.Utils.ObjectIs<OccCableUnit>), null) { DescriptionLRSKey = CmdDescriptionGetCableUnit };
        }

        /// <summary>
        /// A null requestName falls back to "Occurrence"; the picked array goes to ModifyCableUnit,
        /// while DefineSelection and CanSelect drive the selection control.
        /// </summary>
        protected DataRequest CreateRequestOccurrences(string requestName = null) =>
            new OccurrenceRequestWithSelectionControl(this, requestName ?? "Occurrence", ModifyCableUnit,
            Organizer, DefineSelection, null, CanSelect) { DescriptionLRSKey = CmdDescriptionTuneOccSelection };

        public override void Undo()
        {
            AdditionalCommands.Undo();
            base.Undo();
        }

        public override void Redo()
        {
            // If any queued command has already finished, the batch ran before and is replayed;
            // otherwise this is its first run and it executes.
            if(AdditionalCommands.Commands.Any(cmd => cmd.IsFinished))
            {
                AdditionalCommands.Redo();
            }
            else
            {
                AdditionalCommands.Execute();
            }
            
            base.Redo();
        }

        public override void Finish()
        {
            // Redo performs the actual change; CableUnit must be set by now because Enumerate is
            // called on it.
            Redo();
            SelectOccurrences(CableUnit.Enumerate(), ForceSelect);
            base.Finish();
        }

        protected void AddToCU(OccCableUnit cu, IEnumerable<BaseOccurrence> occs)
        {
            // A null unit makes this a no-op, and a null sequence adds nothing.
            if (cu == null) { return; }
            occs.EmptyIfNull().ForEach(cu.AddOccurrence);
        }
        protected void RemoveFromCU(OccCableUnit cu, IEnumerable<BaseOccurrence> occs)
        {
            // A null unit makes this a no-op, and a null sequence removes nothing.
            if (cu == null) { return; }
            occs.EmptyIfNull().ForEach(cu.RemoveOccurrence);
        }
    }
}
