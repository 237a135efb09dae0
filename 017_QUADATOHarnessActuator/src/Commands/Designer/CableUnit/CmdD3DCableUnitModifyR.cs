/*
 * Recordable command that edits a cable unit's membership through selection. The selection allows
 * adding and removing around the cable unit's top-level occurrences, and an occurrence qualifies
 * only through its cable-unit representative. On modification it splits the change into
 * occurrences to add and to remove, queues deletion of removed accessories and finishes.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;

namespace QUADATO.Harness.Actuator.Commands.Designer.CableUnit
{
    [CommandRecord("ModifyCableUnit")]
    public class CmdD3DCableUnitModifyR : BaseCableUnitModifyR
    {
        public CmdD3DCableUnitModifyR()
        {
        }

        public CmdD3DCableUnitModifyR(FlexBaseOrganizer org) : base(org)
        {
        }

        /// <summary>
        /// Aliases the base Occurrences property, so the occurrences to add are what the base
        /// command goes on to process.
        /// </summary>
        private IEnumerable<BaseOccurrence> OccurrencesToAdd
        {
            get { return Occurrences; }
            set { Occurrences = value; }
        }

        private IEnumerable<BaseOccurrence> OccurrencesToRemove { get; set; }

        protected override Core.Commands.Recordable.BaseRecordableCommand CreateClone()
        {
            return new CmdD3DCableUnitModifyR(_org);
        }

        protected override SelectionDefinition DefineSelection()
        {
            return new SelectionDefinition
                       {
                           CanAdd = true,
                           CanRemove = true,
                           Organizer = Organizer,
                           VirtualGroupOccurrence = CableUnit,
                           FirstLevelAction = Tristate.isTrue,
                           FirstLevelOccs = GetFirstLevelOccs().ToArray()
                       };
        }

        protected override bool CanSelect(BaseOccurrence occ)
        {
            // An occurrence is judged by its cable-unit representative; qualifying ones may belong
            // to a unit but must not already be part of one.
            if (occ != null) { occ = occ.GetCableUnitRepresentative(); }
            return occ != null && OccCableUnit.ShouldHaveCUrelation(occ) && !occ.IsPartOfCableUnit;
        }

        protected override void ModifyCableUnit(BaseOccurrence[] occs)
        {
            // Set differences: with related {A, B, C} and selected {B, C, D}, A is removed and D
            // is added. Except is deferred, so both sets are recomputed against the current
            // relations each time they are enumerated.
            OccurrencesToRemove = CableUnit.GetRelatedOccs().Except(occs);
            OccurrencesToAdd = occs.Except(CableUnit.GetRelatedOccs());

            // Removed encapsulated accessories are deleted through extra commands, not just
            // unlinked from the unit.
            OccurrencesToRemove.OfType<BaseEncapsulatedOcc>().Where(occ => occ.IsCableUnitAccessory()).ForEach(
                occ => AdditionalCommands.AddCommand(new CmdDeleteOcc(Organizer, occ), null));

            Finish();
        }

        private IEnumerable<BaseOccurrence> GetFirstLevelOccs()
        {
            // The top-level occurrences of the whole cable unit form the first selection level.
            return OccCableUnit.GetTopLevelOccurrences(CableUnit.GetAllOccurrences());
        }
    }
}
