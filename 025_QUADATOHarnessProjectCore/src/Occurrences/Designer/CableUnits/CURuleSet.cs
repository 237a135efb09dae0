/*
 * Builds the single shared OccRuleSet that drives how occurrences are selected for cable units.
 * Instance hands out the object and falls back to OccRuleSet.LoadRulesets when the object is not
 * set yet. InitializeSingleton creates the object once and fills it through FillDefaultRules. Each
 * rule pairs a source type with either a target type or a RelationType, together with a MatchType
 * and a RelationPrescription. The control-path-to-point rules also pass IsPointOwnedByPath as a
 * filter, so a point is matched only to a path that owns it.
 */
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.CableUnits
{
    internal class CURuleSet : OccRuleSet
    {
        /// <summary>
        /// Holds the single rule set. It stays null until InitializeSingleton runs and is never
        /// cleared in this class.
        /// </summary>
        private static CURuleSet _instance = null;

        /// <summary>
        /// returns the singleton instance of OccRuleSet, if necessary intitialize instance
        /// </summary>
        public static OccRuleSet Instance
        {
            get
            {
                // When the set is not built yet, loading is handed to OccRuleSet.LoadRulesets. The
                // field is then read again as it stands, so if that load does not reach
                // InitializeSingleton, the getter returns null.
                if (_instance == null)
                {
                    OccRuleSet.LoadRulesets();
                }
                return _instance;
            }
        }

        internal static void InitializeSingleton()
        {
            // A repeated call returns at once and keeps the existing rules, so the default rules
            // are added only on the first call.
            if (_instance != null)
            {
                return;
            }

            // The field is assigned before FillDefaultRules runs, so Instance already returns this
            // object while its rules are still being added.
            _instance = new CURuleSet();
            _instance.FillDefaultRules();
        }

        /// <summary>
        /// fills m_ocRules with default rules
        /// </summary>
        public override void FillDefaultRules()
        {
            // Bidirectional rules take two type-and-match pairs. CHILDREN is passed for base types
            // and interfaces such as IControlPath, and Exact where one concrete type is meant, as
            // with OccCableAH and OccWire below.
            AddRuleBidirectional(typeof(OccNode), MatchType.CHILDREN, typeof(IControlPath), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccNode), MatchType.CHILDREN, typeof(OccVirtualWire), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccSurfaceProtectionBase), MatchType.CHILDREN, typeof(OccBundle), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            // Master-slave rules take a fifth argument, a filter over the matched pair. Null here
            // means there is no extra check between a bundle and a control path.
            AddRuleMasterSlave(typeof(IOccBundle), MatchType.CHILDREN, typeof(OccControlPath), MatchType.CHILDREN, RelationPrescription.ShouldContain, null);
            AddRule(typeof(IControlPath), MatchType.CHILDREN, typeof(OccNonOrientedControlPoint), MatchType.Exact, RelationPrescription.ShouldContain);
            // IsPointOwnedByPath is passed for end points, multi-layer end points and shared
            // points, so such a point is tied to a control path only when that path reports owning
            // it.
            AddRuleMasterSlave(typeof(OccControlPath), MatchType.CHILDREN, typeof(OccEndPoint), MatchType.Exact, RelationPrescription.ShouldContain, IsPointOwnedByPath);
            AddRuleMasterSlave(typeof(OccControlPath), MatchType.CHILDREN, typeof(OccMultiLayerEndPoint), MatchType.Exact, RelationPrescription.ShouldContain, IsPointOwnedByPath);
            AddRuleMasterSlave(typeof(OccControlPath), MatchType.CHILDREN, typeof(OccSharedPoint), MatchType.Exact, RelationPrescription.ShouldContain, IsPointOwnedByPath);
            
            AddRule(typeof(OccSpecialComponentBase), MatchType.CHILDREN, typeof(OccNode), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccCableForked), MatchType.CHILDREN, typeof(OccCablesSubpartGraph), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(IOccCablesSubpart), MatchType.CHILDREN, typeof(IOccCablesSubpart), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccCableAH), MatchType.Exact, typeof(OccWire), MatchType.Exact, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccCable), MatchType.Exact, typeof(OccVirtualWire), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccCable), MatchType.Exact, typeof(OccCablesSubpart), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccFlatCable), MatchType.CHILDREN, typeof(OccVirtualWire), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(IOccPin), MatchType.CHILDREN, typeof(OccConnector), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRule(typeof(IOccPin), MatchType.CHILDREN, typeof(BaseAssemblyOcc), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            // Here the target is a RelationType instead of a type. Any occurrence deriving from
            // BaseOccurrence is linked to what it relates to by USED_BY, with ShouldContain.
            AddRule(typeof(BaseOccurrence), MatchType.CHILDREN, RelationType.USED_BY, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccVirtualLeadingPath), MatchType.CHILDREN, typeof(OccLeadingPart), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccEndPointLeadingPart), MatchType.CHILDREN, typeof(OccLeadingPart), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccControlPoint), MatchType.CHILDREN, typeof(OccVirtualLeadingPath), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(OccPointLeadingPart), MatchType.CHILDREN, typeof(OccLeadingPart), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRule(typeof(BaseAssemblyOcc), MatchType.CHILDREN, RelationType.INSIDE, RelationPrescription.ShouldContain);
            // For PATH_IS_INLAID and MASTER_SINGLE, the master side gets UserDecisionSelect and
            // the slave side gets ShouldContain, so the two directions of one relation carry
            // different prescriptions.
            AddRuleMasterRelation(typeof(BaseOccurrence), MatchType.CHILDREN, RelationType.PATH_IS_INLAID, RelationPrescription.UserDecisionSelect);
            AddRuleSlaveRelation(typeof(BaseOccurrence), MatchType.CHILDREN, RelationType.PATH_IS_INLAID, RelationPrescription.ShouldContain);
            AddRuleMasterRelation(typeof(BaseOccurrence), MatchType.CHILDREN, RelationType.MASTER_SINGLE, RelationPrescription.UserDecisionSelect);
            AddRuleSlaveRelation(typeof(BaseOccurrence), MatchType.CHILDREN, RelationType.MASTER_SINGLE, RelationPrescription.ShouldContain);
            AddRuleBidirectional(typeof(BaseOccurrence), MatchType.CHILDREN, typeof(OccSubPart), MatchType.CHILDREN, RelationPrescription.ShouldContain);

            AddRuleMasterSlave(typeof(IOccBundle), MatchType.CHILDREN, typeof(OccControlPath), MatchType.CHILDREN, RelationPrescription.ShouldContain, null);
            // The rules from here on are one-way. A control path reaches ties, pins, point leading
            // parts and bundles with UserDecisionSelect, while a tie reaches its control paths
            // with ShouldContain.
            AddRule(typeof(OccControlPath), MatchType.CHILDREN, typeof(OccTie), MatchType.CHILDREN, RelationPrescription.UserDecisionSelect);
            AddRule(typeof(OccTie), MatchType.CHILDREN, typeof(OccControlPath), MatchType.CHILDREN, RelationPrescription.ShouldContain);
            AddRule(typeof(OccControlPath), MatchType.CHILDREN, typeof(IOccPin), MatchType.CHILDREN, RelationPrescription.UserDecisionSelect);
            AddRule(typeof(OccControlPath), MatchType.CHILDREN, typeof(OccPointLeadingPart), MatchType.CHILDREN, RelationPrescription.UserDecisionSelect);
            AddRule(typeof(OccControlPath), MatchType.CHILDREN, typeof(IOccBundle), MatchType.CHILDREN, RelationPrescription.UserDecisionSelect);
        }

        /// <summary>
        /// Filter for the path-to-point rules. Both arguments arrive as object, and the as casts
        /// turn any other type into null, so the method returns false instead of throwing. Example:
        /// a tie passed as cpath gives a null path, so the result is false and IsOwnedPoint is
        /// never called.
        /// </summary>
        private static bool IsPointOwnedByPath(object cpath, object cpoint)
        {
            var path = cpath as OccControlPath;
            var point = cpoint as OccControlPoint;
            return path != null && point != null && path.IsOwnedPoint(point);
        }
    }
}
