/*
 * Defines an abstract assembly occurrence that has no geometry of its own and takes its position,
 * pins, visibility and structure from the occurrences the organizer reports as slaved to it.
 * Translation and rotation come from the first slaved graphical occurrence, measured against that
 * occurrence's original library transformation. Setters for visibility, export flag, harness and
 * electrical options push the new value down to the slaved occurrences before storing it locally.
 * Anchoring adds translate and rotate to the disabled actions, and SendSignal decides which new
 * relations queue an update command on this assembly.
 */
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Organization.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;


namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing, ApiName = "BaseWsAssembly")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Drawing, ApiName = "BaseWdAssembly")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Supplier", "Manufacturer", "InBom" })]
    public abstract class BaseAssemblyOcc : BaseNonGraphOcc, IHarnessSeparator, ILibraryPart, IOccurrence, IIndentifiableByHarnessProDGuid, IPlatformIdentifiable, IManagedByObjectLoader, IPlatformSynchronizable, IIDentifiable, IConnectablePart, I3DExportableMaster, IRigidOccGroupMaster, IVirtualOccGroupMaster, IOccRapidPrototypeable, IUVPDBaseAssemblyOcc
    {
        // When true, ShowProperty hides the supplier, manufacturer and InBom properties.
        [Serialized("exPNr")]
        protected Boolean _expandPartNr = false;

        // Read and written through Anchored, whose setter keeps _disabledActions in step with this
        // flag.
        [Serialized("anchored")]
        protected Boolean _anchored = false;
        [Serialized("hidSep")]
        protected Boolean _harnessIDSeparation = false;

        [Serialized("useDraw")]
        protected Boolean _useDrawingNBCD = false;
        [Serialized("actCmp")]
        protected String _activeCompositionID = string.Empty;

        // Sets type, independence and selectability, and starts with the default disabled actions;
        // GetDefaultDisabledActions is virtual, so a derived override runs here before the derived
        // constructor body.
        public BaseAssemblyOcc()
        {
            _independent = true;
            _type = OCC_TYPE.wASSEMBLY;
            _selectable = true;
            _disabledActions = GetDefaultDisabledActions();
        }

        // Chains to the library constructor with an empty library ID and version 0, so everything
        // set there also applies here.
        public BaseAssemblyOcc(FlexBaseOrganizer organizer) : this(organizer, "", 0)
        {
            this.AddRemovedField("drvsngpc", typeof(bool));
        }

        // These assignments run after the base constructor, so their values replace any the base
        // set for the same fields.
        public BaseAssemblyOcc(FlexBaseOrganizer organizer, string libID, int libVersion) : base(organizer, libID, libVersion, false)
        {
            _independent = true;
            _type = OCC_TYPE.wASSEMBLY;
            _selectable = true;
            _disabledActions = GetDefaultDisabledActions();

            this.AddRemovedField("drvsngpc", typeof(bool));
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.AnchorEdit", Name = "pgnAnchored", Description = "pgdAnchored", Category = "pgcPosition", ReadOnly = false)]
        [ForceLoad]
        public override Boolean Anchored
        {
            get
            {
                return _anchored;
            }
            set
            {
                // The field is stored before the anchor helpers and the notifications run, so
                // handlers already see the new state.
                _anchored = value;
                // True adds Translate and Rotate to the disabled actions; false resets them to the
                // defaults, which also drops any other bits set elsewhere.
                if (value == true)
                    SetAchor();
                else
                    UnSetAchor();
                // Command availability depends on the anchor state, so the organizer is told to
                // re-evaluate it; this is skipped when there is no parent organizer.
                if (ParentOrganizer != null)
                    ParentOrganizer.OnUpdateCommandAvailability();
                OnAnchorChanged();
                SetDocumentDirty();
            }
        }

        [ApiProperty(ApiName = "BreakUpInBillOfMaterials", PropertyType = "BooleanProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/BreakUpInBillOfMaterials/*", DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnExpandPartNr", Description = "pgdExpandPartNr", Category = "pgcAdvanced", ReadOnly = false, UnitClass = UNIT_CLASS.ENUM)]
        [ForceLoad]
        public bool ExpandPartNr
        {
            get
            {
                return _expandPartNr;
            }
            set
            {
                // Resetting the tree view name after the change lets the displayed name reflect
                // the new value.
                _expandPartNr = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }
        }

        // Null when the library entity is missing or is not an Assembly.
        public Composition Composition
        {
            get
            {
                var assembly = GetLibEntity() as Assembly;

                return assembly?.Composition;
            }
        }

        [ApiProperty(ApiName = "WireHarnessSeparator", PropertyType = "BooleanProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/WireHarnessSeparator/*", DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnHarnessIDSeparation", Description = "pgdHarnessIDSeparation", Category = "pgcAdvanced", ReadOnly = false, UnitClass = UNIT_CLASS.ENUM)]
        [ForceLoad]
        public Boolean HarnessIDSeparation
        {
            get
            {
                return _harnessIDSeparation;
            }
            set
            {
                _harnessIDSeparation = value;
                SetDocumentDirty();
                ResetTreeViewName();
            }

        }

        // The setter ignores the assigned value; each read recomputes the position from the first
        // slaved graphical occurrence.
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DTranslationEditor, QUADATO.Harness.Designer", Name = "pgnTranslation", Description = "pgdTranslation", Category = "pgcPosition", ReadOnly = false, UnitClass = UNIT_CLASS.LENGTH)]
        public virtual ValueHolderList Translation_VH
        {
            get
            {
                return GetTranslation();
            }
            set
            {
            }
        }

        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DRotationEditor, QUADATO.Harness.Designer", Name = "pgnRotation", Description = "pgdRotation", Category = "pgcPosition", ReadOnly = false, UnitClass = UNIT_CLASS.ANGLE)]
        public virtual ValueHolderList Rotation_VH
        {
            get
            {
                return GetRotation();
            }
            set
            {
            }
        }

        // Read-only twin of Translation_VH; ShowProperty shows only one of the two, depending on
        // ShouldShowPropertyPositionReadOnly.
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DTranslationEditor, QUADATO.Harness.Designer", Name = "pgnTranslation", Description = "pgdTranslation", Category = "pgcPosition", ReadOnly = true, UnitClass = UNIT_CLASS.LENGTH)]
        public ValueHolderList Translation_VH_R
        {
            get
            {
                return GetTranslation();
            }
        }

        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DRotationEditor, QUADATO.Harness.Designer", Name = "pgnRotation", Description = "pgdRotation", Category = "pgcPosition", ReadOnly = true, UnitClass = UNIT_CLASS.ANGLE)]
        public ValueHolderList Rotation_VH_R
        {
            get
            {
                return GetRotation();
            }
        }

        // Converts GetOrigin into three values in the default length unit, in X, Y, Z order; with
        // no slaved graphical occurrence the components of Point3.Invalid are used unchanged.
        protected ValueHolderList GetTranslation()
        {
            var tmpPoint3 = GetOrigin();
            var retval = new ValueHolderList();

            retval.Add(new ValueHolder(tmpPoint3.X, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));
            retval.Add(new ValueHolder(tmpPoint3.Y, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));
            retval.Add(new ValueHolder(tmpPoint3.Z, Settings.GetUnits().GetDefaultUnit(UNIT_CLASS.LENGTH)));

            return retval;
        }

        // Starts from a zero vector and copies the rotation only when it is valid, so an assembly
        // without graphical children shows 0, 0, 0 in the angle unit.
        protected ValueHolderList GetRotation()
        {
            var retval = new ValueHolderLightVector(0f, 0f, 0f);
            if (Rotation().IsValid())
                retval.SetFrom(Rotation(), Settings.GetUnits().Angle);
            return (ValueHolderList)retval;
        }

        public Vector3 Translation()
        {
            return (Vector3)GetOrigin();
        }

        public Vector3 Rotation()
        {
            return GetRotationFromSubOccs();
        }

        // Only the first slaved graphical occurrence is used, so the assembly's rotation is that
        // child's rotation.
        public Vector3 GetRotationFromSubOccs()
        {
            BaseGraphOccWsp firstOcc = _organizer.GetSlavedOccsIs<BaseGraphOccWsp, BaseGraphOccWsp>(this).FirstOrDefault();
            if (firstOcc == null)
                return Vector3.Invalid;
            // A zero matrix would make the inverse below meaningless, so it is replaced by
            // identity; this writes back to the child occurrence.
            if (firstOcc.OriginalLibTransformation == Matrix4.Zero)
                firstOcc.OriginalLibTransformation = Matrix4.Identity;

            // Multiplying by the inverse of the original library transformation removes the
            // orientation the part already had in the library, leaving only the rotation applied
            // in the design.
            var tmp = firstOcc.Transform.Matrix * firstOcc.OriginalLibTransformation.Inverse();
            return tmp.Rotation;
        }

        // Subtracts the library translation from the first child's translation, e.g. a child at
        // (100, 50, 0) with library translation (10, 0, 0) gives an origin of (90, 50, 0).
        public Point3 GetOrigin()
        {
            List<BaseGraphOccWsp> subOccs = _organizer.GetSlavedOccsIs<BaseGraphOccWsp, BaseGraphOccWsp>(this);

            BaseGraphOccWsp firstOcc = subOccs.FirstOrDefault();
            if (firstOcc == null)
                return Point3.Invalid;

            // Same zero-to-identity substitution as in GetRotationFromSubOccs, so both read the
            // same baseline.
            if (firstOcc.OriginalLibTransformation == Matrix4.Zero)
                firstOcc.OriginalLibTransformation = Matrix4.Identity;

            return (Point3)(firstOcc.Translation - firstOcc.OriginalLibTransformation.Translation);
        }

        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced", ReadOnly = false)]
        public override ExchElOptions ElOptions
        {
            get
            {
                return base.ElOptions;
            }
            set
            {
                // Propagation to slaved occurrences happens only when the workspace setting allows
                // it, and before the assembly stores its own value.
                if (Workspace.Settings.AutoPropagetElOptions)
                    PropagateElOptions(_organizer.GetSlavedOccsIs<BaseOccurrence, BaseOccurrence>(this), value);
                base.ElOptions = value;
            }
        }

        // Returns the union of the assembly's IDs and those of its slaved occurrences, skipping
        // connection pins and keeping first-seen order, e.g. own [A] and children [A, B], [C] give
        // [A, B, C].
        public override List<string> ElOptionsIDs
        {
            get
            {
                var allIds = new List<string>(base.ElOptionsIDs);
                foreach (var occ in _organizer.GetSlavedOccsIs<BaseOccurrence, BaseOccurrence>(this))
                {
                    if (occ is OccConnectionPin)
                        continue;

                    var ids = occ.ElOptionsIDs;
                    // If any child reports null, the result is an empty list, not even the
                    // assembly's own IDs.
                    if (ids == null) return new List<string>();
                    foreach (var id in ids)
                    {
                        if (!allIds.Contains(id)) allIds.Add(id);
                    }
                }
                return allIds;
            }
            set
            {
                base.ElOptionsIDs = value;
            }

        }


        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer", Name = "pgnHarness", Description = "pgdHarness", Category = "pgcGeneral", ReadOnly = false)]
        public override BaseOccurrence PG_Harness
        {
            get
            {
                return base.PG_Harness;
            }
            set
            {

                // The harness relation is created for every mounting-space child; a value that is
                // not an OccHarness is passed on as null by the cast.
                RelationsContructor.CreateHarnessRelation(this.GetSuborderdOccurrences(), value as OccHarness);
                base.PG_Harness = value;
            }
        }

        // These typed accessors query the organizer on each read, so results reflect the current
        // relations rather than a cached list.
        public IEnumerable<OccConnector> Connectors
        {
            get
            {
                return GetSlavedOccs<OccConnector>();
            }
        }

        public IEnumerable<OccLeadingPart> LeadingParts
        {
            get
            {
                return GetSlavedOccs<OccLeadingPart>();
            }
        }

        public IEnumerable<OccPart> Parts
        {
            get
            {
                return GetSlavedOccs<OccPart>();
            }
        }
        public IEnumerable<BaseNonGraphOcc> PartsNonGraphical
        {
            get
            {
                return GetSlavedOccs<BaseNonGraphOcc>();
            }
        }

        public IEnumerable<OccConnectionPin> ConnectionPins
        {
            get
            {
                return GetSlavedOccs<OccConnectionPin>();
            }
        }

        private IEnumerable<T> GetSlavedOccs<T>() where T : BaseOccurrence
        {
            return _organizer.GetSlavedOccsIs<T, T>(this);
        }

        // Flattens the pins associated with every connection pin and keeps only those that are
        // IOccPin.
        public List<IOccPin> Pins
        {
            get
            {
                return ConnectionPins.SelectMany(cpin => cpin.GetAssociatedPins()).OfType<IOccPin>().ToList();
            }
        }

        [ApiProperty(ApiName = "PreferAssemblyDeviceDrawing", PropertyType = "BooleanProperty", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PreferAssemblyDeviceDrawing/*", DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnASMDeviceDrawing", Description = "pgdASMDeviceDrawing", Category = "pgcAdvanced", ReadOnly = false, UnitClass = UNIT_CLASS.ENUM)]
        public Boolean UseDrawingInNBCD
        {
            get
            {
                return _useDrawingNBCD;
            }
            set
            {
                _useDrawingNBCD = value;
                SetDocumentDirty();
            }
        }

        // Assemblies disable no actions by default; UnSetAchor returns to this value.
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.None;
        }

        public virtual IEnumerable<BaseGraphOccWsp> GetExportableChildren()
        {
            return new List<BaseGraphOccWsp>();
        }

        // Grouping, transformation and highlighting all work on the same set of mounting-space
        // children that are graphical.
        public IEnumerable<BaseOccurrence> GroupedOccurrences()
        {
            return GetAllGraphicalSuborderedObjects();
        }

        public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            // Filters mounting-space children to BaseGraphOccWsp, so non-graphical parts are left
            // out.
            return _organizer.GetSlavedOccs(this, RelationType.MOUNTING_SPACE).OfType<BaseGraphOccWsp>();
        }

        public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
        {
            return GetAllGraphicalSuborderedObjects();
        }

        // Returns an empty sequence whatever the assembly holds.
        public IEnumerable<BaseOccurrence> GetAllOccurrences()
        {
            return Enumerable.Empty<BaseOccurrence>();
        }

        public BaseGraphOccWsp GetFirstGraphicalSuborderedObject()
        {
            return GetAllGraphicalSuborderedObjects().OfType<BaseGraphOccWsp>().FirstOrDefault();
        }

        // Unlike GetAllGraphicalSuborderedObjects, this keeps non-graphical mounting-space
        // children too.
        public IEnumerable<BaseOccurrence> GetSuborderdOccurrences()
        {
            return _organizer.GetSlavedOccs(this, RelationType.MOUNTING_SPACE);
        }

        // Returns the first slaved connection pin, or null when the cast fails.
        public OccConnectionPin GetConnectionPin()
        {
            return _organizer.GetSlavedOccsFirstIs<OccConnectionPin>(this) as OccConnectionPin;
        }

        // Gathers pin designations from children that are both connectable and pin carriers, then
        // keeps those matching the given pin ID.
        public IEnumerable<IOccPin> FindMatchingPins(PinID pin)
        {
            var pins = GetSuborderdOccurrences().
                Where(occ => occ is IConnectablePart && occ is IPinCarrier).
                OfType<IPinCarrier>().
                SelectMany(part => part.GetPins()).OfType<IPinDesignation>().ToList();
            // Returns null rather than an empty sequence when no child carries pins, so callers
            // must check for null.
            if (!pins.Any())
            {
                return null;
            }
            // The match is evaluated lazily; each pin is tested with its own pin type if it is an
            // IOccPin, otherwise with the assembly's type (Input).
            return
                pins
                    .Where(
                        p =>
                            p.HasMatchingPin(pin,
                                p is IOccPin ? (p as IOccPin).GetPinType() : GetPinType())).Select(w => (IOccPin)w);
        }

        public PinType GetPinType()
        {
            return PinType.Input;
        }

        [Editable(Name = "pgnP8Exportable", Description = "pgdP8Exportable", Category = "pgcAdvanced", ReadOnly = false)]
        public override Boolean P8Exportable
        {
            get
            {
                return base.P8Exportable;
            }
            set
            {
                // Only children that are platform-synchronizable get the new flag, and they get it
                // before the assembly's own value is stored.
                GetSuborderdOccurrences().Where((BaseOccurrence o) => o is IPlatformSynchronizable).ForEach(delegate (BaseOccurrence o)
                {
                    o.P8Exportable = value;
                });
                base.P8Exportable = value;
            }
        }

        public override Boolean Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                // The old value is kept so that OnVisibleChanged fires only on a real change,
                // while the children receive the value even when it is unchanged.
                var tmp = _visible;
                PropagateVisibility(GetAllGraphicalSuborderedObjects(), value);
                _visible = value;
                if (tmp != _visible)
                    OnVisibleChanged();
            }
        }

        public override Boolean VisibleByUser
        {
            get
            {
                return _visibleByUser;
            }
            set
            {
                // Children get the user visibility first; unlike Visible, no change event is
                // raised here.
                PropagateVisibleByUser(GetAllGraphicalSuborderedObjects(), value);
                _visibleByUser = value;
            }
        }

        // Reports Visible or NotVisible when every graphical child matches base.Visible, and
        // NotSpecified as soon as one differs; with no graphical children the assembly's own state
        // decides.
        public override VisibilityType CheckVisibilityComplex()
        {
            var currVisib = base.Visible;
            var list = new List<BaseOccurrence>();
            list.AddRange(GetAllGraphicalSuborderedObjects());
            foreach (var occ in list)
            {
                if (occ.Visible != currVisib) return VisibilityType.NotSpecified;
            }

            return currVisib == true ? VisibilityType.Visible : VisibilityType.NotVisible;
        }

        // Position properties appear only if at least one graphical child exists, and then either
        // the editable or the read-only pair is shown, never both.
        public override bool ShowProperty(string name)
        {
            if (name == "Anchored")
                return true;
            if (name == "ConstraintsRelations")
                return true;
            if (name == "PG_SupplierID")
                return !_expandPartNr;
            if (name == "PG_ManufacturerID")
                return !_expandPartNr;
            if (name == "Translation_VH")
            {
                if (_organizer.GetSlavedOccsIs<BaseGraphOccWsp, BaseGraphOccWsp>(this).Count == 0)
                    return false;
                return !ShouldShowPropertyPositionReadOnly();
            }
            if (name == "Rotation_VH")
            {
                if (_organizer.GetSlavedOccsIs<BaseGraphOccWsp, BaseGraphOccWsp>(this).Count == 0)
                    return false;
                return !ShouldShowPropertyPositionReadOnly();
            }
            if (name == "Translation_VH_R")
            {
                if (_organizer.GetSlavedOccsIs<BaseGraphOccWsp, BaseGraphOccWsp>(this).Count == 0)
                    return false;
                return ShouldShowPropertyPositionReadOnly();
            }
            if (name == "Rotation_VH_R")
            {
                if (_organizer.GetSlavedOccsIs<BaseGraphOccWsp, BaseGraphOccWsp>(this).Count == 0)
                    return false;
                return ShouldShowPropertyPositionReadOnly();
            }
            // InBom follows the same rule as supplier and manufacturer: hidden while the part
            // number is expanded.
            if (name == "InBom")
                return !_expandPartNr;    
            // Cost and weight per unit are never shown for assemblies.
            if (name == "CostPerUnit")
                return false;
            if (name == "WeightPerUnit")
                return false;

            return base.ShowProperty(name);
        }

        // Ends snapshot propagation at the assembly: outContinue is false and the incoming action
        // is passed back unchanged.
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action,
                        RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            outContinue = false;
            outAction = action;
            outForcedInvoker = null;
            outData = null;
        }

        // Reacts only to RELATION_NEW; any other action returns an empty list with propagation
        // stopped and the action set to OTHER_DATA.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action,
                      RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            outData = null;
            outAction = RelationAction.OTHER_DATA;
            outContinue = false;
            outForcedInvoker = null;
            var retVal = new List<DynamicCommandItem>();

            if (action == RelationAction.RELATION_NEW)
            {
                // Relations that start from or pass through a constraint stop here without queuing
                // anything.
                if (origInvoker is BaseOccConstraint || prevInvoker is BaseOccConstraint)
                {
                    outData = null;
                    outContinue = false;
                }
                else if (this.GetMasterPattern() == prevInvoker && !(origInvoker is OccSupportPattern) ||
                    (origInvoker as BaseOccurrence).GetMasterAssembly() == this)
                {
                    // A part already attached to the assembly does not queue another update, which
                    // avoids repeated updates for the same relation.
                    if (this.GetAttachedParts().Contains(origInvoker as BaseOccurrence) == false)
                    {
                        retVal.Add(new DynamicCommandItem(this, DynamicCommands.UpdateCommand));
                        outContinue = true;
                        outAction = RelationAction.RELATION_NEW;
                        outData = null;
                    }
                }
                else if (this.IsGraphicalAccessory() && prevInvoker == _organizer.GetMasterOccsFirst(this, RelationType.GRAPHICAL_ACCESORY))
                {
                    retVal.Add(new DynamicCommandItem(this, DynamicCommands.UpdateCommand));
                    outContinue = true;
                    outAction = RelationAction.RELATION_NEW;
                    outData = null;
                }
            }

            return retVal;
        }

        // Builds a fresh snapshot of the assembly's children grouped by kind, together with
        // coordinate systems, linked structure and constraints.
        public override SortedOccurrences GetStructure()
        {
            return new SortedOccsAssembly
            {
                Occurrence = this,

                Connectors = GetSuborderedStructure<OccConnector, SortedOccsConnector>(),
                LeadingParts = GetSuborderedStructure<OccLeadingPart, SortedOccsLeadingPart>(),
                Parts = GetSuborderedStructure<OccPart, SortedOccsPart>(),
                NonGraphicalParts = GetSuborderedStructure<BaseNonGraphOcc>(),
                ConnectionPins = GetSuborderedStructure<OccConnectionPin, SortedOccsConnectionPin>(),
                CoordinateSystems = _organizer.GetSlavedOccsIs<OccCoordinateSystemBase>(this).ToList(),
                Linked = GetLinkedStructure(),
                Constraints = GetConstraints().ToList(),
            };
        }

        // Highlighting covers the graphical children and the graphical accessories as well.
        protected override IEnumerable<BaseOccurrence> GetOccurrencesForHighlight()
        {
            return GetAllGraphicalSuborderedObjects().Concat(GetGraphicalAccessories());
        }

        public override void PropagateCableUnit(OccCableUnit cu)
        {
            // Children receive the cable unit before the assembly handles it itself through the
            // base call.
            foreach (var occ in _organizer.GetSlavedOccs(this, RelationType.MOUNTING_SPACE))
            {
                occ.PropagateCableUnit(cu);
            }
            base.PropagateCableUnit(cu);
        }

        // ORs the bits in, so actions disabled for other reasons stay disabled while the assembly
        // is anchored.
        void SetAchor()
        {
            _disabledActions |= OccurrenceActionType.Translate | OccurrenceActionType.Rotate;
        }

        // Replaces the whole set with the defaults rather than clearing only the Translate and
        // Rotate bits.
        void UnSetAchor()
        {
            _disabledActions = GetDefaultDisabledActions();
        }
    }
}
