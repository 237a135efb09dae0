/*
 * Commands that add occurrences to, or remove them from, a cable unit. Each command keeps the
 * occurrences it is built with and, in Execute, hands them as an array to the base class's
 * ModifyCableUnit. The add command can first replace that set, as described in
 * GetRelatedOccurrences.
 */
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities;

namespace QUADATO.Harness.Actuator.Commands.Designer.CableUnit
{
    public class CmdD3DCableUnitAddDynamic : CmdD3DCableUnitAddR
    {
        private readonly System.Collections.Generic.IEnumerable<BaseOccurrence> _occs;
        private readonly bool _includeAllRelatedOccurrences;
        
        public CmdD3DCableUnitAddDynamic(FlexBaseOrganizer org, OccCableUnit cableUnit, System.Collections.Generic.IEnumerable<BaseOccurrence> occs, bool includeRelated = true) : base(org)
        {
            CableUnit = cableUnit;
            _occs = occs;
            _includeAllRelatedOccurrences = includeRelated;
        }

        public override void Execute()
        {
            var input                   = _occs.ToArray();
            // The related-occurrence step runs only when the constructor flag is true, and the
            // flag defaults to true.
            if (_includeAllRelatedOccurrences) input = GetRelatedOccurrences(input);
            ModifyCableUnit(input);
        }

        private BaseOccurrence[] GetRelatedOccurrences(BaseOccurrence[] input)
        {
            // A null input becomes empty, and each occurrence is mapped to its cable unit
            // representative. Occurrences without a representative and duplicate representatives
            // are dropped.
            input                   = input.EmptyIfNull().Select(occ => occ.GetCableUnitRepresentative()).WhereNotNull().Distinct().ToArray();
            CUSelector selector     = new CUSelector(this.CableUnit);
            // Suppose two representatives are found and the selector reports no possible
            // additional occurrences: the whole group is then returned. An empty input stays
            // empty.
            return input.Length != 0 && selector.GetAllPossibleAdditionalOccurrences(input).IsEmpty()
                ? selector.GetAllGroupOccurrences().ToArray()
                : input;
        }
    }
    public class CmdD3DCableUnitRemoveDynamic : CmdD3DCableUnitRemoveR
    {
        private System.Collections.Generic.IEnumerable<BaseOccurrence> _occs;
        public CmdD3DCableUnitRemoveDynamic(FlexBaseOrganizer org, System.Collections.Generic.IEnumerable<BaseOccurrence> occs) : base(org)
        { _occs = occs; }

        public override void Execute()
        {
            ModifyCableUnit(_occs.ToArray());
        }

    }
}
