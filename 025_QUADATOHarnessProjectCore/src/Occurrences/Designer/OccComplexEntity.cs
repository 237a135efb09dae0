/*
 * A complex entity is a virtual group. Its members are linked to it by ut_ce_occ relations held in
 * the organizer, not by a member list of its own. Adding a member first filters independent
 * occurrences through ShouldHaveCErelation, then asks the organizer to create the relation, with
 * tree-view visibility decided by ShowInTreeview. Removing a member drops the relations between
 * the group and that occurrence. Members can be read in two ways: as the slaved occurrences of the
 * relation, or by scanning every occurrence of the parent organizer for ones that list this group
 * among their complex entities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    // complex entity

    /// <summary>
    /// Complex entity
    /// </summary>
    /// 

    [SerializedClass("ocplx")]
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName="OccWsComplexEntity")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName="OccWdComplexEntity")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames=new string[]{"Exportable3D", "P8Exportable"})]
    public class OccComplexEntity : BaseVirtualOccGroup
    {
        #region Constructors

        // Passes a null designer to the designer constructor.
        public OccComplexEntity() : this(null) { }

        public OccComplexEntity(FlexDesigner designer) : base(designer)
        {
            _type = _type = OCC_TYPE.wCOMPLEX_ENTITY;

            _treeNodeVisible = true;

            _independent = true; // maybe not, but we need it like this due to duplication disadvantages if we go with "FALSE" value

            // Starts from the default set of disabled actions for this kind.
            _disabledActions = GetDefaultDisabledActions();
        }
        #endregion

        public override void AddOccurrence(BaseOccurrence occ)
        {
            AddOccToCE(this, occ);
        }

        public override void RemoveOccurrence(BaseOccurrence occ)
        {
            RemoveOccFromCE(this, occ);
        }


        public override IEnumerable<BaseOccurrence> GetRelatedOccs()
        {
            // Reads through _organizer, while GetAllOccurrences below uses ParentOrganizer and
            // falls back to an empty sequence.
            return _organizer.GetSlavedOccs(this, RelationType.ut_ce_occ);
        }

        public override IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            // Matches groups by ID. When there is no parent organizer, the result is empty.
            return ParentOrganizer?.GetOrganizerOccurrences()
                            .Where(occ => occ.GetComplexEntities()
                                            .Any(ce => ce.ID == ID)) ?? Enumerable.Empty<BaseOccurrence>();
        }


        public override bool ShouldHaveRelation(BaseOccurrence occ)
        {
            return ShouldHaveCErelation(occ);
        }

        protected override IEnumerable<BaseOccurrence> GetPreferedOccsForName(IEnumerable<BaseOccurrence> seq)
        {
            // Only control paths take part in naming, and cable subpart graphs are excluded.
            return seq.OfType<OccControlPath>().Where(cp => !cp.ObjectIs<OccCablesSubpartGraph>());
        }

        public override BaseOccurrence GetComplexEntityRepresentative()
        {
            // A complex entity never names a representative occurrence.
            return null;
        }

        #region Static

        public static bool ShouldHaveCErelation(BaseOccurrence occ)
        {

            // Independent occurrences qualify unless they are active dimensions, center planes or
            // virtual leading paths. Dependent occurrences qualify only as shared points,
            // annotations or constraints.
            return occ.Independent
                ? !(occ.ObjectIs<OccActiveDimensionBase>() || occ.ObjectIs<OccCenterPlanes>() || occ.ObjectIs<OccVirtualLeadingPath>())
                : occ.ObjectIs<OccSharedPoint>()
                    || occ.ObjectIs<OccAnnotation>()
                    || occ.ObjectIs<BaseOccConstraint>();
        }

        public static bool ShouldDisplayInOccSelectionTree(BaseOccurrence occ)
        {
            // Null gives false. Independent occurrences are shown unless they are complex entities
            // themselves; dependent ones are shown only if they are annotations.
            return occ != null && (occ.Independent ? !occ.ObjectIs<OccComplexEntity>() : occ.ObjectIs<OccAnnotation>());
        }
        #endregion

        internal static bool ShowInTreeview(BaseOccurrence occ)
        {
            // By operator precedence, a harness is always shown. Other occurrences are shown when
            // they are independent or an annotation, and also not a virtual leading path or active
            // dimension.
            return ((occ.Independent || occ.ObjectIs<OccAnnotation>())
                && !(occ.ObjectIs<OccVirtualLeadingPath>() || occ.ObjectIs<OccActiveDimensionBase>())
                    || occ.ObjectIs<OccHarness>());
        }

        private static void AddOccToCE(OccComplexEntity ce, BaseOccurrence occ)
        {
            // Uses the group's organizer and falls back to the member's organizer when the group
            // has none.
            var organizer = ce.ParentOrganizer ?? occ.ParentOrganizer;
            var showInTreeView = ShowInTreeview(occ);

            // Occurrences CAN belong to the wdTop-level but only some of them are allowed in complex entities.
            if (occ.Independent && false == ShouldHaveCErelation(occ))
            {
                return;
            }

            // Dependent occurrences skip the filter above, so they reach this point even when
            // ShouldHaveCErelation would reject them.
            organizer.AddOccOccRelation(ce, occ, RelationType.ut_ce_occ, actions: RelationActionDefaults.ComplexEntity, addToTreeView: showInTreeView);
        }

        // Uses the same organizer fallback as AddOccToCE and removes the relations between the
        // group and the occurrence there.
        private static void RemoveOccFromCE(OccComplexEntity ce, BaseOccurrence occ)
        {
            (ce.ParentOrganizer ?? occ.ParentOrganizer).RemoveOccRelations(ce, occ);
        }
    }
}
