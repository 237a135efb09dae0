/*
 * Defines the shared behaviour of constraint occurrences, which tie a master occurrence to a slave
 * occurrence. The two ends are not stored in fields: they are read back from the Constraint
 * relations that the organizer holds for this object, and the relation Order tells master from
 * slave. Constraints are non-graphical and are not in the BOM. They hide part and supplier
 * properties, block move, scale and copy actions, and answer a Deleted relation signal by asking
 * for a model invalidation. The static helpers decide whether a new constraint is allowed and
 * collect, with a per-organizer query cache, every occurrence linked through constraints, rigid
 * groups, virtual groups and graphical accessories.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SpecialComponents;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Constraints
{
    /// <summary>
    /// Lists the supplier, manufacturer, BOM and export property names that the API attribute is
    /// told to ignore for every constraint type.
    /// </summary>
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Supplier", "Manufacturer", "InBom", "P8Exportable" })]
    public abstract class BaseOccConstraint : BaseNonGraphOcc, IHarnessSeparator, ICEConditionalOccurrence
    {
        // Type allow-list for the master end. CheckAllowedTypes accepts an occurrence when
        // Utils.IsTypeof matches it against any entry, and it is applied after the occurrence has
        // been mapped to its constraint representative.
        private static readonly Type[] _masterTypes = new Type[]
        {
            typeof(OccConnector),
            typeof(OccSplice),
            typeof(OccDummyPin),
            typeof(OccFuse),
            typeof(OccLight),
            typeof(OccCapacitor),
            typeof(OccResistor),
            typeof(OccLeadingPart),
            typeof(OccClip),
            typeof(OccGrommet),
            typeof(OccLoop),
            typeof(OccAssembly),
            typeof(OccDevice),
            typeof(OccFlatPoint),
            typeof(OccMultiLayerEndPoint),
            typeof(OccSharedPoint),
            typeof(OccNonOrientedControlPoint),
            typeof(OccEndPoint),
            typeof(OccLabel),
            typeof(OccTie),
            typeof(OccSupportPattern),
            typeof(OccSupportPlane),
            typeof(OccBackShell),
            typeof(OccPart),
            typeof(OccSubPart),
            typeof(OccHousing),
            typeof(OccSupportControlPointLine),
            typeof(OccSupportControlPoint),
            typeof(OccSupportCoordSystem),
            typeof(OccTerminalStrip),
            typeof(OccEnclosure),
        };

        // The slave allow-list is its own array, copied from the master list, so both ends accept
        // the same types and neither array is shared with the other.
        private static readonly Type[] _slavedTypes = _masterTypes.ToArray();

        public BaseOccConstraint() : base(null) { Init(); }
        public BaseOccConstraint(FlexBaseOrganizer org) : base(org) { Init(); }

        // Sets the defaults that both constructors share: disabled actions, the constraint type
        // tag, not independent and not in the BOM.
        private void Init()
        {
            _disabledActions = GetDefaultDisabledActions();
            _type = OCC_TYPE.wCONSTRAINT;
            _independent = false;
            _inBom = false;

        }

        #region Finals
        // Order values stored on Constraint relations. GetConstrainees filters on them, and its
        // default order 0 means either end.
        public const Int32 ConstrainDirectionSlave = 1; //0b00000001;
        public const Int32 ConstrainDirectionMaster = 2; //0b00000010;
        #endregion

        #region Propereties

        [Editable(Name = "pgnMasterOcc", Description = "pgdMasterOcc", Category = "pgcGeneral")]
        public String MasterName => ConstraintMaster.Name;

        [Editable(Name = "pgnSlaveOcc", Description = "pgdSlaveOcc", Category = "pgcGeneral")]
        public String SlaveName => ConstraintSlave.Name;

        public abstract ConstraintType ConstraintType { get; }

        // Goes through AssertNotNull with a message that names the constraint when no master
        // relation exists; use ConstraintMasterInternal when a missing end is acceptable.
        public BaseOccurrence ConstraintMaster => ConstraintMasterInternal.AssertNotNull(StringExtension.FormatMe("Constraint '{0}' is missing Master.", Name));

        public BaseOccurrence ConstraintSlave => ConstraintSlaveInternal.AssertNotNull(StringExtension.FormatMe("Constraint '{0}' is missing Slave.", Name));

        // Always reports true, and the setter discards the value, so the flag cannot be turned off
        // for constraints.
        public Boolean HarnessIDSeparation
        {
            get { return true; }
            set { }
        }

        // Takes the first Constraint relation with order 2; the result is null when there is none,
        // and the same scheme with order 1 gives the slave.
        public BaseOccurrence ConstraintMasterInternal => GetConstrainees(ConstrainDirectionMaster).FirstOrDefault();
        // ReSharper disable once MemberCanBePrivate.Global
        public BaseOccurrence ConstraintSlaveInternal => GetConstrainees(ConstrainDirectionSlave).FirstOrDefault();

        // Reads the relations this constraint holds as master, keeps only Constraint ones, and
        // drops targets that are not BaseOccurrence.
        private IEnumerable<BaseOccurrence> GetConstrainees(Int32 order = 0) =>
           _organizer.GetMasterRelationsOcc(this)
               .Where(r => r.Type == RelationType.Constraint && (order == 0 || r.Order == order))
               .Select(r => r.GetObject() as BaseOccurrence)
               .WhereNotNull();

        #endregion

        #region Interface: IRelationObject

        // Init copies this mask into _disabledActions, so a constraint cannot be translated,
        // rotated, scaled, quality-checked, zoomed to or copied.
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return
                (
                OccurrenceActionType.Translate |
                OccurrenceActionType.Rotate |
                OccurrenceActionType.Scale |
                OccurrenceActionType.Quality |
                OccurrenceActionType.ZoomTo |
                OccurrenceActionType.Copy);
        }

        // Hides the listed property-grid entries for constraints and passes any other name to the
        // base class.
        public override Boolean ShowProperty(String name)
        {
            switch (name)
            {
                case "PG_Harness":
                case "PG_SupplierID":
                case "PG_ManufacturerID":
                case "InBom":
                case "PG_AlternativeParts":
                case "MinimumOrderQuantity":
                case "LeadTime":
                case "Temperature":
                case "ManufacturingColor":
                case "ERPNumber":
                case "LibraryName":
                case "LibraryVariant":
                case "ElOptions":

                    return false;
                default:
                    return base.ShowProperty(name);
            }
        }

        #endregion Interface: IRelationObject

        #region Interface: IMultiRelationObject

        // Only a Deleted action produces output, one InvalidateModel command; any other action
        // gives an empty list. Every out value is reset, with outContinue set to false and the
        // action passed through unchanged.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data,
            out object outForcedInvoker, out bool outContinue, out RelationAction outAction,
            out object outData, bool useSnapshot)
        {
            List<DynamicCommandItem> ret = new List<DynamicCommandItem>();

            outContinue = false;
            outAction = action;
            outData = null;
            outForcedInvoker = null;

            switch (action)
            {
                case RelationAction.Deleted:
                    DynamicCommandItem cmd_dummy = new DynamicCommandItem(this, DynamicCommands.InvalidateModel);
                    ret.Add(cmd_dummy);
                    break;
            }

            return ret;
        }

        // Snapshot creation keeps no state for constraints; it only fills the out parameters the
        // same way SendSignal does.
        public override void InternalSnaphotCreate(Object origInvoker, Object forcedInvoker, Object prevInvoker, RelationAction action, RelationHolder2 relHolder, Object data, out Object outForcedInvoker, out Boolean outContinue, out RelationAction outAction, out Object outData)
        {
            outContinue = false;
            outAction = action;
            outData = null;
            outForcedInvoker = null;
        }

        #endregion Interface: IMultiRelationObject

        #region Interface: IGraphicalObject
        // Highlighting a constraint highlights both of its ends, read through the asserting
        // properties.
        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            yield return ConstraintMaster;
            yield return ConstraintSlave;
        }

        // Constraints have no cable unit representative.
        public override BaseOccurrence GetCableUnitRepresentative()
        {
            return null;
        }
        #endregion Interface: IGraphicalObject

        #region Public API

        // Delegates to GetAllConstrainedSlaves, limited to OccConstraintSimple constraints,
        // starting from this constraint and typed as T.
        public virtual IEnumerable<T> GetConstrainedSlaves<T>()
            where T : BaseOccurrence
        {
            return GetAllConstrainedSlaves<OccConstraintSimple, T>(this);
        }
        #endregion

        #region ICEConditionalOccurrence
        // Both ends are reported as condition masters, so GetEffect depends on the selection state
        // of exactly these two occurrences.
        public IEnumerable<BaseOccurrence> GetCEMasters()
        {
            yield return ConstraintMaster;
            yield return ConstraintSlave;
        }

        // Returns ShouldContain only when the dictionary holds both ends and both are true. For
        // example, {master: true, slave: false} gives UserDecision, and so does a null dictionary
        // or a missing key.
        public RelationPrescription GetEffect(Dictionary<BaseOccurrence, bool> selectionState)
        {
            bool masterSelected, slaveSelected;

            if (selectionState != null && ConstraintMaster != null && selectionState.TryGetValue(ConstraintMaster, out masterSelected)
                && ConstraintSlave != null && selectionState.TryGetValue(ConstraintSlave, out slaveSelected)
                && masterSelected && slaveSelected)
                return RelationPrescription.ShouldContain;

            return RelationPrescription.UserDecision;
        }

        #endregion

        #region Static Mathods
        // Resolves a world transform. Null gives Matrix4.Invalid; an assembly gives a pure
        // translation to its origin; a graphical occurrence gives its special renderable's net
        // transform. Any other occurrence, or one without a renderable, gives Invalid, so callers
        // must test for it.
        public static Matrix4 GetTransform(BaseOccurrence occ)
        {
            if (occ == null)
            {
                return Matrix4.Invalid;
            }

            var assemblyOcc = occ as BaseAssemblyOcc;
            if (assemblyOcc != null)
            {
                return Matrix4.FromTranslation((Vector3)assemblyOcc.GetOrigin());
            }

            var graphOcc = occ as BaseGraphOcc;
            if (graphOcc == null)
            {
                return Matrix4.Invalid;
            }

            var renderable = graphOcc.GetSpecialRenderable();
            if (renderable == null)
            {
                return Matrix4.Invalid;
            }

            return renderable.GetNetTransform(true);
        }

        // Maps both ends to their constraint representatives and returns them through the out
        // parameters even when the check fails. The check rejects a pair whose ends share one
        // representative, and it rejects representatives outside the allow-lists.
        protected static Boolean CanCreateRelation(BaseOccurrence master, BaseOccurrence slave,
            out BaseOccurrence repreMaster, out BaseOccurrence repreSlave)
        {
            repreMaster = FlexBaseDesigner.GetParentConstraintRepresentativeOcc(master);
            repreSlave = FlexBaseDesigner.GetParentConstraintRepresentativeOcc(slave);

            if (repreMaster == repreSlave) return false;
            if (!CheckAllowedTypes(repreMaster, _masterTypes)) return false;
            if (!CheckAllowedTypes(repreSlave, _slavedTypes)) return false;
            return true;
        }

        // Passes when the occurrence matches at least one listed type; an empty type list always
        // fails.
        protected static Boolean CheckAllowedTypes(BaseOccurrence occurrence, params Type[] types)
        {
            return types.Any(t => Utils.IsTypeof(occurrence, t));
        }

        // Checks the master list directly on the given occurrence, without mapping it to its
        // representative first.
        public static Boolean CanBeMaster(BaseOccurrence master)
        {
            if (master == null)
                return false;
            return CheckAllowedTypes(master, _masterTypes);
        }

        // Wraps the single slave in a one-element list, so both overloads apply the same rules.
        public static Boolean CanCreateConstraint(BaseOccurrence master, BaseOccurrence slave)
        {
            return CanCreateConstraint(master, new List<BaseOccurrence> { slave });
        }

        // Null or empty input is refused at once; after that, any single failing slave makes the
        // whole call return false.
        public static Boolean CanCreateConstraint(BaseOccurrence master, IEnumerable<BaseOccurrence> slaves)
        {
            if (master == null || slaves == null || slaves.IsEmpty())
                return false;

            // From here on the master is handled only as its representative; CanCreateRelation
            // reassigns masterOcc on each pass, with the same value each time.
            var masterOcc = FlexBaseDesigner.GetParentConstraintRepresentativeOcc(master);
            BaseOccurrence slaveOcc = null;

            var masters = new List<BaseOccurrence>();
            // Starts with everything already constrained below the master representative, so an
            // existing chain blocks a second link to the same occurrence.
            var constraintees = GetAllConstrainedSlaves<BaseOccConstraint, BaseOccurrence>(masterOcc).ToList();

            // slave direction
            foreach (var item in slaves)
            {
                // Each slave is checked for self-reference and allowed types against the master.
                if (!CanCreateRelation(master, item, out masterOcc, out slaveOcc))
                    return false;
                // Despite the list's name, it gathers the slave representatives, and their
                // existing constrained chains are added as well.
                masters.Add(slaveOcc);
                constraintees.AddRange(GetAllConstrainedSlaves<BaseOccConstraint, BaseOccurrence>(slaveOcc));
            }
            // Removes duplicates, since several slaves can share one representative.
            masters = masters.Distinct().ToList();
            constraintees = constraintees.Distinct().ToList();

            // Refuses when the master representative belongs to a logical group of any slave
            // representative.
            foreach (var occ in masters)
            {
                var sourgeGroup = occ.GetLogicalGroup();
                if (sourgeGroup != null)
                {
                    foreach (var group in sourgeGroup)
                    {
                        if (masterOcc == group) return false;
                    }
                }
            }

            // master direction
            foreach (var occ in masters)
            {
                // Refuses when any slave representative lists the master representative among its
                // disallowed constraint partners.
                foreach (var allowedPartner in occ.GetDisallowedConstraintPartners())
                {
                    if (masterOcc == allowedPartner) return false;
                }
            }
            // Refuses when a slave representative, or the master itself, is already returned by
            // GetAllConstrainedSlaves for the master or a slave. For example, if A already
            // constrains B, then CanCreateConstraint(A, B) finds B in the list and returns false.
            foreach (var occ in masters)
            {
                foreach (var slave in constraintees)
                {
                    if (occ == slave || masterOcc == slave) return false;
                }
            }
            return true;
        }

        #region BuildConstraintGroup
        // A rigid group member is replaced by its group master before the walk, so every member of
        // that group yields the same set, keyed by occurrence ID.
        public static Dictionary<String, BaseOccurrence> BuildConstraintGroup(BaseOccurrence initialOccurrence)
        {
            var fullConstraints = new Dictionary<String, BaseOccurrence>();

            if (initialOccurrence.IsRigidGroupMember())
                BuildConstraintGroupWithCaching(initialOccurrence.GetRigidGroupMaster(), fullConstraints, false);
            else
                BuildConstraintGroupWithCaching(initialOccurrence, fullConstraints, false);

            return fullConstraints;
        }

        // The cache key joins the method, the flag and the start ID. A hit merges the cached list
        // into fullOccList. A miss builds into a fresh dictionary, so the cache stores only this
        // query's result and none of the entries the caller passed in. Without an organizer,
        // nothing is cached.
        public static void BuildConstraintGroupWithCaching(BaseOccurrence initialOccurrence,
            Dictionary<String, BaseOccurrence> fullOccList, Boolean ignoreVirtualGroups)
        {
            String queryID = "m:BaseOccConstraint.BuildConstraintGroup(),p:ignoreVirtualGroups=" +
                ignoreVirtualGroups.ToString() + ",id:" + initialOccurrence.ID;
            FlexBaseOrganizer org = initialOccurrence == null ? null : initialOccurrence.GetParentOrganizer();
            List<BaseOccurrence> cachedRes;
            if (org != null && org.QueryCacheOccOccRelation.TryGetQueryResult(queryID, out cachedRes))
            {
                foreach (var occ in cachedRes)
                    fullOccList[occ.ID] = occ;
            }
            else
            {
                var newList = new Dictionary<String, BaseOccurrence>();
                BuildConstraintGroup(initialOccurrence, newList, ignoreVirtualGroups);
                // Update the cache
                if (org != null)
                    org.QueryCacheOccOccRelation.AddQueryResult(queryID, newList.Values.Select(occ => occ).ToList());
                // Add to result
                foreach (var occ in newList.Values)
                    fullOccList[occ.ID] = occ;
            }
        }

        // Recursive walk in which fullOccList doubles as the visited set, which ends cycles.
        // ignoreVirtualGroups only applies at the current level: recursion passes false, except
        // into virtual group sub-objects, which inherit it.
        private static void BuildConstraintGroup(BaseOccurrence initialOccurrence,
            Dictionary<String, BaseOccurrence> fullOccList, Boolean ignoreVirtualGroups)
        {
            if (fullOccList == null)
                fullOccList = new Dictionary<String, BaseOccurrence>();

            // A virtual group master is added and expanded only when it is an OccComposedUnit not
            // yet in the list. Its graphical sub-objects are visited every time, and they do their
            // own visited checks.
            if (initialOccurrence is IDesignerVirtualOccGroupMaster)
            {

                if ((initialOccurrence is OccComposedUnit) && (fullOccList.ContainsKey(initialOccurrence.ID) == false))
                {
                    if ((fullOccList.ContainsKey(initialOccurrence.ID)) || (ignoreVirtualGroups))
                        return;
                    fullOccList[initialOccurrence.ID] = initialOccurrence;

                    foreach (var occ in GetAllConstrainedSlaves<BaseOccConstraint, BaseOccurrence>(initialOccurrence))
                        BuildConstraintGroup(occ, fullOccList, false);

                    foreach (var occ in initialOccurrence.GetGraphicalAccessories())
                        BuildConstraintGroup(occ, fullOccList, false);
                }
                foreach (var occ in ((IDesignerVirtualOccGroupMaster)initialOccurrence).GetAllGraphicalSuborderedObjects())
                    BuildConstraintGroup(occ, fullOccList, ignoreVirtualGroups);
            }
            else if (initialOccurrence is IRigidOccGroupMaster)
            {
                // A rigid group master adds itself, then walks its grouped members and its
                // constrained slaves.
                if ((fullOccList.ContainsKey(initialOccurrence.ID)) || (ignoreVirtualGroups))
                    return;
                fullOccList[initialOccurrence.ID] = initialOccurrence;

                foreach (var occ in ((IRigidOccGroupMaster)initialOccurrence).GroupedOccurrences())
                    BuildConstraintGroup(occ, fullOccList, false);
                foreach (var occ in GetAllConstrainedSlaves<BaseOccConstraint, BaseOccurrence>(initialOccurrence))
                    BuildConstraintGroup(occ, fullOccList, false);
            }
            else if (initialOccurrence.IsRigidGroupMember() && !fullOccList.ContainsKey(initialOccurrence.GetRigidGroupMaster().ID))
            {
                fullOccList[initialOccurrence.ID] = initialOccurrence;
                if (ignoreVirtualGroups) return;
                var master = initialOccurrence.GetRigidGroupMaster();
                if (fullOccList.ContainsKey(master.ID))
                    return;
                fullOccList[master.ID] = master;
                foreach (var occ in ((IRigidOccGroupMaster)master).GroupedOccurrences())
                    BuildConstraintGroup(occ, fullOccList, false);
                foreach (var occ in GetAllConstrainedSlaves<BaseOccConstraint, BaseOccurrence>(master))
                    BuildConstraintGroup(occ, fullOccList, false);
            }
            else
            {
                // A plain occurrence is added once, then its constrained slaves and graphical
                // accessories are walked.
                if ((fullOccList.ContainsKey(initialOccurrence.ID)) || (ignoreVirtualGroups))
                    return;
                fullOccList[initialOccurrence.ID] = initialOccurrence;

                foreach (var occ in GetAllConstrainedSlaves<BaseOccConstraint, BaseOccurrence>(initialOccurrence))
                    BuildConstraintGroup(occ, fullOccList, false);
                foreach (var occ in initialOccurrence.GetGraphicalAccessories())
                    BuildConstraintGroup(occ, fullOccList, false);
            }

        }
        #endregion
        #endregion
    }
}
