/*
 * Selects occurrences for one cable unit using the CURuleSet rules. Tree entries must pass the
 * cable-unit display checks, and Strict mode also hides occurrences belonging to another cable
 * unit.
 */
using System.Windows.Forms;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits
{
    public class CUSelector : OccSelector
    {
        public CUSelector(OccCableUnit cu = null) : base(CURuleSet.Instance, cu)
        {
            Strict = true;
        }


        public bool Strict { get; set; }


        protected override bool IsOccVisibleInTree(BaseOccurrence occ)
        {
            // With Strict on, an occurrence in a cable unit other than GroupMaster is hidden,
            // while one in no cable unit passes this test.
            return OccCableUnit.ShouldDisplayInOccSelectionTree(occ) &&
                OccCableUnit.ShouldHaveCUrelation(occ) &&
                (!Strict || !occ.IsPartOfCableUnit || occ.GetParentCableUnit() == GroupMaster);
        }


        protected override BaseOccurrence GetGroupRepresentant(BaseOccurrence occ)
        {
            if (occ == null)
            {
                return null;
            }
            // Returns null when the representative is not a BaseOccurrence.
            return occ.GetCableUnitRepresentative() as BaseOccurrence;
        }
    }
}
