/*
 * Removes occurrences from the cable unit they belong to. A single request collects the
 * occurrences, and ModifyCableUnit maps them to representatives and finds their unit. CUSelector
 * then decides which related occurrences go, any cable unit accessories among them are queued for
 * deletion, and the command finishes. If no unit is found, the command breaks instead.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits;

namespace QUADATO.Harness.Actuator.Commands.Designer.CableUnit
{
    [CommandRecord("RemoveFromCableUnit")]
    public class CmdD3DCableUnitRemoveR : BaseCableUnitModifyR
    {
        public CmdD3DCableUnitRemoveR() : base() { }
        public CmdD3DCableUnitRemoveR(FlexBaseOrganizer org) : base(org) { }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DCableUnitRemoveR(_org);
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // There is no separate cable unit request, because the unit is derived from the picked
            // occurrences.
            yield return new OccurrenceRequest(this, "Occurrence", ModifyCableUnit, Organizer,
            OccurrenceRequest.CreateArgs(Organizer, true), null) { DescriptionLRSKey = CmdDescriptionSelectOccToRemove };
        }

        protected override void ModifyCableUnit(BaseOccurrence[] occs)
        {
            occs = occs.Select(occ => occ.GetCableUnitRepresentative()).WhereNotNull().Distinct().ToArray();
            // Only the parent unit of the first item that has one is used; items that belong to
            // another unit fall out at the intersection below.
            CableUnit = occs.Select(occ => occ.GetParentCableUnit()).WhereNotNull().FirstOrDefault();
            if (CableUnit == null) { Break(); return; }
            // Loaded with remove-only rights and with the picks as the first level.
            var cuSelector = new CUSelector(CableUnit) { Strict = false };
            cuSelector.Load(new SelectionDefinition()
            {
                CanAdd = false,
                CanRemove = true,
                VirtualGroupOccurrence = CableUnit,
                FirstLevelAction = Tristate.isTrue,
                FirstLevelOccs = occs,
                Organizer = Organizer
            });

            // Only picks related to the chosen unit reach CUSelector; with picks from two units,
            // only those of the first unit found are kept.
            Occurrences = cuSelector.GetOccurrencesToRemove(occs.Intersect(CableUnit.GetRelatedOccs())).ToArray();
            // Removed accessories of the cable unit are also deleted, queued so that Redo runs
            // them and Undo reverses them with this command.
            Occurrences.OfType<BaseEncapsulatedOcc>().Where(occ => occ.IsCableUnitAccessory())
                .ForEach(occ => AdditionalCommands.AddCommand(new CmdDeleteOcc(Organizer, occ), null));

            Finish();
        }

        /// <summary>
        /// No selection control is used here, so there is no definition and CanSelect accepts
        /// nothing.
        /// </summary>
        protected override SelectionDefinition DefineSelection() => null;
        protected override bool CanSelect(BaseOccurrence occ) => false;
    }
}
