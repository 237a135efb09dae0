/*
 * Defines the default relation-rule table for complex entities and exposes it through a lazily
 * obtained static instance. The Instance getter hides the base property with its own backing field
 * and calls LoadRulesets when that field is empty. InitializeSingleton creates the set and fills
 * it with FillDefaultRules at most once. Each rule pairs a source occurrence type with either a
 * target type or a relation type, gives each side a match mode and sets a contain or not-contain
 * prescription. Some rules also carry a predicate that narrows when the rule applies.
 */
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Reflection;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.ComplexEntities
{
  public class CERuleSet : OccRuleSet
  {
    /// <summary>
    /// Shared instance; it stays null until InitializeSingleton runs, and this class never replaces
    /// it once it is set.
    /// </summary>
    private static CERuleSet _instance;

    /// <summary>
    /// Declared with new, so code that reaches the set through the OccRuleSet type gets the base
    /// property instead of this one. It returns whatever _instance holds after LoadRulesets, which
    /// is still null only if that call does not set it.
    /// </summary>
    public new static OccRuleSet Instance
    {
      get
      {
        if (_instance == null)
          LoadRulesets();
        return _instance;
      }
    }

    /// <summary>
    /// Returns early when an instance already exists, so repeated calls neither rebuild the set nor
    /// add the default rules a second time.
    /// </summary>
    internal static void InitializeSingleton()
    {
      if (_instance != null)
        return;
      _instance = new CERuleSet();
      _instance.FillDefaultRules();
    }

    public CERuleSet()
    {
    }

    /// <summary>
    /// Builds the set only from the supplied rules; FillDefaultRules is not called, so no built-in
    /// rules are added.
    /// </summary>
    public CERuleSet(IEnumerable<OccRuleOccTypeOccType> rules) : base(rules)
    {
    }

    /// <summary>
    /// Registers the built-in rules in a fixed order. Entries of the form AddRule(type, match,
    /// RelationType, prescription) key on a relation type rather than on a second occurrence type.
    /// </summary>
    public override void FillDefaultRules()
    {
      AddRule(typeof (IOccWire), MatchType.Base, typeof (IOccPin), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccNode), MatchType.Base, typeof (IControlPath), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccNode), MatchType.Base, typeof (OccVirtualWire), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccSurfaceProtectionBase), MatchType.Base, typeof (OccBundle), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleSlaveMaster(typeof (OccControlPath), MatchType.Base, typeof (IOccBundle), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (IControlPath), MatchType.Base, typeof (OccControlPoint), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (IFlatPoint), MatchType.Base, typeof (OccFlatCable), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccBundle), MatchType.Base, typeof (OccSpecialComponentBase), MatchType.Base, RelationPrescription.ShouldContain);
      // Exact matching appears only on the source side of this entry and of the OccEndPoint,
      // OccMultiLayerEndPoint and OccCable entries, and on both sides of the OccCableAH/OccWire
      // entry. Every other side matches with Base.
      AddRule(typeof (OccNonOrientedControlPoint), MatchType.Exact, typeof (IControlPath), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (OccTie), MatchType.Base, typeof (IControlPath), MatchType.Base, RelationPrescription.ShouldContain);
      // The predicate receives its arguments in the same order as the types, point first and
      // bundle second. It holds only when the bundle is an OccControlPath, the point is an
      // OccControlPoint and that path reports itself as master bundle on that point.
      AddRuleSlaveMaster(typeof (OccEndPoint), MatchType.Exact, typeof (OccBundle), MatchType.Base, RelationPrescription.ShouldContain,
                         (cp, b) => b is OccControlPath && cp is OccControlPoint && ((OccControlPath) b).IsMasterBundleOnPoint((OccControlPoint) cp));
      AddRule(typeof (OccEndPoint), MatchType.Exact, typeof (OccCablesSubpartGraph), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (OccMultiLayerEndPoint), MatchType.Exact, typeof (OccCablesSubpartGraph), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (IActiveDimensionable), MatchType.Base, typeof (OccActiveDimensionBase), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccCableForked), MatchType.Base, typeof (OccCablesSubpartGraph), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (IOccCablesSubpart), MatchType.Base, typeof (IOccCablesSubpart), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (IOccCablesSubpart), MatchType.Base, typeof (IOccPin), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccCableAH), MatchType.Exact, typeof (OccWire), MatchType.Exact, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccCable), MatchType.Exact, typeof (OccVirtualWire), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccCable), MatchType.Exact, typeof (OccCablesSubpart), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccFlatCable), MatchType.Base, typeof (OccVirtualWire), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (IOccPin), MatchType.Base, typeof (OccConnector), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (IOccPin), MatchType.Base, typeof (BaseAssemblyOcc), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (OccConnector), MatchType.Base, typeof (IOccPin), MatchType.Base, RelationPrescription.ShouldContain);
      // This entry and the ManufacturerModel, Administration and Connection entries name a
      // RelationType instead of a target class; here every BaseOccurrence is covered.
      AddRule(typeof (BaseOccurrence), MatchType.Base, RelationType.Allocation, RelationPrescription.ShouldContain);
      AddRule(typeof (OccTerminalStrip), MatchType.Base, typeof (OccConnector), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (OccTerminalStrip), MatchType.Base, typeof (OccSupportPattern), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (BaseOccurrence), MatchType.Base, RelationType.ManufacturerModel, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccVirtualLeadingPath), MatchType.Base, typeof (OccLeadingPart), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccEndPointLeadingPart), MatchType.Base, typeof (OccLeadingPart), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccControlPoint), MatchType.Base, typeof (OccVirtualLeadingPath), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (OccPointLeadingPart), MatchType.Base, typeof (OccLeadingPart), MatchType.Base, RelationPrescription.ShouldContain);
      // Lets a harness or a cable unit contain any BaseOccurrence. The two ShouldNotContain
      // entries below then single out OccComplexEntity among those targets.
      AddRule(typeof (OccHarness), MatchType.Base, typeof (BaseOccurrence), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (OccCableUnit), MatchType.Base, typeof (BaseOccurrence), MatchType.Base, RelationPrescription.ShouldContain);
      AddRule(typeof (OccHarness), MatchType.Base, typeof (OccComplexEntity), MatchType.Base, RelationPrescription.ShouldNotContain);
      AddRule(typeof (OccCableUnit), MatchType.Base, typeof (OccComplexEntity), MatchType.Base, RelationPrescription.ShouldNotContain);
      AddRule(typeof (BaseAssemblyOcc), MatchType.Base, RelationType.Administration, RelationPrescription.ShouldContain);
      AddRule(typeof (BaseOccurrence), MatchType.Base, RelationType.Connection, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (BaseOccurrence), MatchType.Base, typeof (OccSubPart), MatchType.Base, RelationPrescription.ShouldContain);
      AddRuleBidirectional(typeof (BaseOccurrence), MatchType.Base, typeof (OccCoordinateSystemBase), MatchType.Base, RelationPrescription.ShouldContain);
      // The master-slave and slave-master entries both test the argument matched to
      // BaseOccurrence, which is named s in each lambda. Occurrences for which
      // ObjectIs<IDesignerVirtualOccGroupMaster>() is true are excluded from the support-pattern
      // relation in either direction.
      AddRuleMasterSlave(typeof (OccSupportPattern), MatchType.Base, typeof (BaseOccurrence), MatchType.Base, RelationPrescription.ShouldContain,
                         (m, s) => !s.ObjectIs<IDesignerVirtualOccGroupMaster>());
      AddRuleSlaveMaster(typeof (BaseOccurrence), MatchType.Base, typeof (OccSupportPattern), MatchType.Base, RelationPrescription.ShouldContain,
                         (s, m) => !s.ObjectIs<IDesignerVirtualOccGroupMaster>());
      AddRule(typeof (BaseOccConstraint), MatchType.Base, typeof (BaseOccurrence), MatchType.Base, RelationPrescription.ShouldContain);
    }
  }
}
