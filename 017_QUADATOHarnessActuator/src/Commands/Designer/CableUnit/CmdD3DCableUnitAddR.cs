/*
 * Adds occurrences to a cable unit. The cable unit request is pre-filled with whatever cable unit
 * SingleOrDefaultSafe finds among the organizer's occurrences. A preselection request follows, and
 * its answer goes to CheckOccurrences. That method either applies the change at once or puts the
 * input into the select set, which then seeds the interactive selection-control request.
 * ModifyCableUnit reduces every pick to a cable-unit representative that is not yet in a unit, and
 * then finishes.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.Actuator.Commands.Designer.CableUnit
{
    [CommandRecord("AddOccurrencesToCableUnit")]
    public class CmdD3DCableUnitAddR : BaseCableUnitModifyR
    {
        /// <summary>
        /// When true, a non-empty preselection is applied even if CUSelector reports additional
        /// occurrences for it.
        /// </summary>
        public bool AcceptPreselection { get; set; }

        public CmdD3DCableUnitAddR() : base() { }
        public CmdD3DCableUnitAddR(FlexBaseOrganizer org) : base(org) { }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DCableUnitAddR(_org);
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return CreateRequestCableUnit();
            yield return CreateRequestPreselection();
            
            // The selection-control request is only issued while the command is unfinished; after
            // Finish, the sequence ends with the preselection request.
            if (IsFinished == false)
            {
                yield return CreateRequestOccurrences("NonPreparableRequest");
            }
        }

        protected override DataRequest CreateRequestCableUnit()
        {
            var request = base.CreateRequestCableUnit();
            if (request is OccurrenceRequest occReq)
            {
                // The default is only set when a unit is found; otherwise the request has no
                // default.
                var cu = _org.GetOrganizerOccurrencesIs<OccCableUnit, OccCableUnit>().SingleOrDefaultSafe();
                if (cu != null) { occReq.DefaultValue = new BaseOccurrence[] { cu }; }
            }
            return request;
        }

        /// <summary>
        /// Only adding is allowed. The first level is seeded from the select set's representatives
        /// that pass CanSelect, and CableUnit becomes the virtual group, which relies on the cable
        /// unit request being answered earlier.
        /// </summary>
        protected override SelectionDefinition DefineSelection() => new SelectionDefinition()
        {
            CanAdd = true,
            CanRemove = false,
            VirtualGroupOccurrence = CableUnit,
            FirstLevelAction = Tristate.isTrue,
            FirstLevelOccs = GetFirstLevelOccurrences(_org.SelectSet).ToArray(),
            Organizer = Organizer
        };

        protected override bool CanSelect(BaseOccurrence occ)
        {
            // Judges the cable-unit representative rather than the picked item. A pick whose
            // representative is already part of a cable unit, or that needs no cable unit
            // relation, is rejected.
            occ = occ?.GetCableUnitRepresentative();
            return occ != null && OccCableUnit.ShouldHaveCUrelation(occ) && occ.IsPartOfCableUnit == false;
        }

        protected override void ModifyCableUnit(BaseOccurrence[] occs)
        {
            // Duplicates are removed, so two picks that share one representative add it once;
            // representatives already in a cable unit are dropped.
            Occurrences = occs.Select(occ => occ.GetCableUnitRepresentative()).WhereNotNull()
                .Distinct().WhereNot(occ => occ.IsPartOfCableUnit).ToArray();
            Finish();
        }

        private DataRequest CreateRequestPreselection()
        {
            // Filters with CanSelect and sends the answer to CheckOccurrences rather than straight
            // to ModifyCableUnit.
            return new OccurrenceRequest(this, "Occurrence", CheckOccurrences, _org,
                OccurrenceRequest.CreateArgs(_org, empty: true, canSelect: CanSelect), null);
        }

        private void CheckOccurrences(BaseOccurrence[] input)
        {
            // Built from CableUnit, which the preceding cable unit request has set.
            var cuSel = new CUSelector(this.CableUnit);

            input = input.EmptyIfNull().Select(occ => occ.GetCableUnitRepresentative()).WhereNotNull()
                .Distinct().ToArray();

            // Applies at once only with non-empty input and either no extra occurrences from
            // CUSelector or AcceptPreselection set; ModifyCableUnit then receives CUSelector's
            // selected occurrences, not the raw input.
            if (input.Length > 0 && (cuSel.GetAdditionalOccurrences(input).IsEmpty() || AcceptPreselection))
            {
                ModifyCableUnit(cuSel.GetSelectedOccs().ToArray());
            }
            else
            {
                // Otherwise, including for empty input, the select set is replaced by the
                // representatives, which DefineSelection then uses as FirstLevelOccs.
                _org.SelectSet.Clear();
                _org.SelectSet.Add(input);
            }
        }

        private IEnumerable<BaseOccurrence> GetFirstLevelOccurrences(IEnumerable<BaseOccurrence> occs)
        {
            return occs.Select(occ => occ.GetCableUnitRepresentative()).WhereNotNull().Distinct().Where(CanSelect);
        }
    }
}
