/*
 * Models a sub-part occurrence that hangs below a part through the organizer's master/slave
 * relations and has no state of its own for harness, electrical options or import status. It finds
 * its owning OccPart by walking master relations upward, and reads or writes those values on that
 * part. Changes to selectability and visibility flow the other way, down to slaved sub-parts and
 * into the render tree. Relation signals and snapshots for undo, redo and parent transforms
 * continue only when they arrive from the sub-part's direct master. The nearest master and the top
 * part are cached on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(ApiName = "OccWsSubPart", DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram)]
    [ApiClass(ApiName = "OccWdSubPart", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Exportable3D", "Supplier", "Manufacturer", "InBom", "P8Exportable", "PG_Harness", "Anchored" })]
    [SerializedClass("o3_spart")]
    public class OccSubPart : OccPartBase,  ITransformRelatedObjects, IUVPDOccSubPart, IUVPDOccPart, IUVPOccurrence, IUVPLibProperties
    {
        // Nearest OccPartBase master, filled on first read by ParentPart and not reset anywhere in
        // this class.
        private OccPartBase __parentPart;
        // Cached result of GetTopPart; a null result is not stored, so the lookup repeats on later
        // calls.
        private OccPart __topPart;

        // The virtual GetDefaultDisabledActions resolves to this class's override, so a new
        // sub-part starts with no disabled actions; unlike the part types, no _type is set here.
        public OccSubPart()
            : base()
        {
            _disabledActions = GetDefaultDisabledActions();
            _independent = false;
            _inBom = false;
        }

        public OccSubPart(FlexBaseOrganizer workspace)
            : base(workspace)
        {
            _disabledActions = GetDefaultDisabledActions();

            _independent = false;
            _inBom = false;
        }


        // Import status comes from the owning OccPart found by walking masters; it is false when
        // none is reachable.
        protected override bool IsImportedPart => (this.GetParentPart() as OccPart)?.ImportedPart ?? false;
        public override bool TreeViewParentModifier => false;
        public override bool IsExportable => true;

        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            return OccurrenceActionType.None;
        }

        // Overrides only to attach read-only editor and API metadata; the value is still stored by
        // the base.
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DTranslationEditor, QUADATO.Harness.Designer", Name = "pgnTranslation", Description = "pgdTranslation", Category = "pgcPosition", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        [ApiProperty(ApiName = "Position", PropertyType = "TransformProperty<LengthProperty>", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Position/*", IsReadOnly = false, IsRpReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read)]
        public override ValueHolderList Translation_VH { get=>base.Translation_VH; set => base.Translation_VH = value; }

        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlD3DRotationEditor, QUADATO.Harness.Designer", Name = "pgnRotation", Description = "pgdRotation", Category = "pgcPosition", UnitClass = UNIT_CLASS.ANGLE, ReadOnly = true)]
        [ApiProperty(ApiName = "Rotation", PropertyType = "TransformProperty<AngleProperty>", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Rotation/*", IsReadOnly = false, IsRpReadOnly = true, Style = PropertyStyle.Default, DataRequest = ApiDataReaderRequest.Read)]
        public override ValueHolderList Rotation_VH { get=>base.Rotation_VH; set=>base.Rotation_VH = value; }

        [Editable(Name = "pgnSelectable", Description = "pgdSelectable", Category = "pgcGeneral")]
        public override bool Selectable
        {
            get => base.Selectable;
            // Direct slaved sub-parts are set first through this same setter, so the whole subtree
            // changes; the field is then written directly and the document marked dirty.
            set
            {
                foreach (var c in _organizer.GetSlavedOccs<OccSubPart, OccSubPart>(this))
                {
                    c.Selectable = value;
                }

                var ren = GetRenderable();
                if (ren != null)
                {
                    ren.Selectable = value;
                }
                _selectable = value;
                this.SetDocumentDirty();
            }
        }

        // Harness membership lives on the owning part; with no OccPart reachable, GetParentPart
        // returns null and this access fails.
        [Editable(Editor = "QUADATO.Harness.Designer.Controls.PropEditors.ctrlAddToHarness, QUADATO.Harness.Designer", Name = "pgnHarness", Description = "pgdHarness", Category = "pgcGeneral")]
        public override BaseOccurrence PG_Harness
        {
            get => GetParentPart().PG_Harness;
            set => GetParentPart().PG_Harness = value;
        }

        [ApiProperty(ApiName = "ElectricalOptions", PropertyType = "IList<ElectricalOption>", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/ElectricalOptions/*", DataRequest = ApiDataReaderRequest.Read, Style = PropertyStyle.Default)]
        [Editable(Editor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptions", Name = "pgnElOptions", Description = "pgdElOptions", Category = "pgcAdvanced")]
        public override ExchElOptions ElOptions
        {
            get => GetParentPart().ElOptions;
            set => GetParentPart().ElOptions = value;
        }

        public override QUADATO.Harness.Core.Props.ValueHolder Scale_VH { get => base.Scale_VH; set => base.Scale_VH = value; }
        // The getter reads the owning part's IDs, or a fresh empty list when there is none, while
        // the setter stores on this occurrence.
        public override List<String> ElOptionsIDs { get => GetParentPart()?.ElOptionsIDs ?? new List<String>(); set => base.ElOptionsIDs = value; }

        #region Hide and show handling
        public override bool Visible
        {
            get => base.Visible;
            // Without auto-propagation only this occurrence changes; otherwise the direct slaved
            // sub-parts are updated before this one.
            set
            {
                if (!AutoPropagateVisibility)
                {
                    base.Visible = value;
                    return;
                }

                var addOccs = GetSlavedParts();
                PropagateVisibility(addOccs, value);

                base.Visible = value;
            }
        }

        public override bool VisibleByUser
        {
            get => base.VisibleByUser;
            // Unlike Visible, this occurrence is updated before its direct slaved sub-parts, and
            // propagation does not depend on AutoPropagateVisibility.
            set
            {
                base.VisibleByUser = value;
                var addOccs = GetSlavedParts();
                PropagateVisibleByUser(addOccs, value);
            }
        }

        // Differs from GetParentPart: this returns the first OccPartBase master, which may itself
        // be a sub-part, not the top-level OccPart.
        private OccPartBase ParentPart
        {
            get  => __parentPart ?? (__parentPart = _organizer.GetMasterOccsIs<OccPartBase>(this).FirstOrDefault());
        }

        protected override void SetVisibility(bool visible)
        {
            // Does nothing when the value is unchanged; otherwise _visible is updated and the
            // change event raised even when no renderable exists.
            if (_visible != visible)
            {
                this.SetDocumentDirty();
                IRenderable masterOccRndr = GetRenderable();
                if (masterOccRndr != null)
                {
                    masterOccRndr.Visible = visible;
                    // With no slaved sub-parts, the whole renderable tree follows; otherwise only
                    // children flagged TransferSelection are cascaded and the other children keep
                    // their state.
                    if (_organizer.GetSlavedOccs<OccSubPart, BaseOccurrence>(this).Count() == 0)
                    {
                        SetRndrsVisibility(masterOccRndr, visible);
                    }
                    else
                    {
                        SetRndrsVisibilityWithTransferSelection(masterOccRndr, visible);
                    }
                }
                _visible = visible;
                OnVisibleChanged();
            }
        }

        private void SetRndrsVisibilityWithTransferSelection(IRenderable masterRndr, bool visible)
        {
            masterRndr.Visible = visible;
            foreach (IRenderable child in masterRndr.Children)
            {
                if (child.TransferSelection)
                {
                    SetRndrsVisibility(child, visible);
                }
            }
        }

        // Returns NotSpecified as soon as any descendant sub-part differs from this one. For
        // example, if this part is visible and one grandchild is hidden, the result is
        // NotSpecified; with no descendants it reflects this occurrence alone.
        public override VisibilityType CheckVisibilityComplex()
        {
            bool baseVisible = base.Visible;
            foreach (var slavedOcc in GetAllGraphicalSuborderedObjects())
            {
                // The cast holds because GetAllGraphicalSuborderedObjects only collects OccSubPart
                // instances.
                if (((OccSubPart)slavedOcc).Visible != baseVisible)
                {
                    return VisibilityType.NotSpecified;
                }
            }
            return baseVisible ? VisibilityType.Visible : VisibilityType.NotVisible;
        }

        public IEnumerable<BaseOccurrence> GetAllGraphicalSuborderedObjects()
        {
            var children = new List<BaseOccurrence>();
            children.AddRange(GetAllSlavedParts(this));
            return children;
        }
        #endregion //Hide and show handling

        // Records the renderable with its current parent in child_parent so that AttachGraphics
        // can re-add it, then removes it from the organizer.
        public override void DetachGraphics()
        {
            child_parent.Clear();
            var renderable = GetRenderable();
            if (renderable != null)
            {
                child_parent.Add(renderable, renderable.Parent);
                _organizer.RemoveRenderable(this, renderable);
            }
            _graphicsAttached = false;
        }

        public override void AttachGraphics(IRenderable parent = null)
        {
            // Stored renderables are re-added and child_parent is cleared only once graphics are
            // loaded; otherwise the stored pairs remain for a later call.
            if (_graphicLoaded)
            {
                foreach (var keyValuePair in child_parent)
                {
                    _graphicsAttached = true;
                    this.AddRenderable(keyValuePair.Key);
                }
                child_parent.Clear();
            }
            _graphicsAttached = true;
            // After attaching, each slaved graphic occurrence that implements IParentDependent is
            // told that its parent's graphics are back.
            foreach (BaseGraphOcc occ in _organizer.GetSlavedOccsIs<BaseGraphOcc, BaseGraphOcc>(this))
            {
                (occ as IParentDependent)?.UpdateAfterGraphicAttached(this);
            }
        }

        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot = false)
        {
            var resultCommands = new List<DynamicCommandItem>();
            outData = data;
            outContinue = true;

            // Undo, redo and snapshot signals continue only when they come from the direct master:
            // the first sub-part master, or the part master when there is none. For example, with
            // part P, sub-part A under P and B under A, a signal reaching B from A continues, but
            // one reaching B from P stops.
            if (action == RelationAction.UNDO || action == RelationAction.REDO || action == RelationAction.SNAPSHOT_BEFORE_CHANGES)
            {
                BaseOccurrence invoker = _organizer.GetMasterOccsFirst<OccSubPart>(this);
                if (invoker == null) invoker = _organizer.GetMasterOccsFirst<OccPart>(this);
                outContinue = invoker == prevInvoker;
            }

            outAction = action;
            outForcedInvoker = forcedInvoker;

            // Transforms relayed by constraints or encapsulated occurrences stop here and drop
            // their data.
            if (action == RelationAction.PARENT_TRANSFORMED)
            {
                if (origInvoker is BaseOccConstraint || prevInvoker is BaseOccConstraint || prevInvoker is BaseEncapsulatedOcc)
                {
                    outData = null;
                    outContinue = false;
                }
                else if (TraverseParentOcc(prevInvoker as BaseOccurrence) == TraverseParentOcc(this))
                {
                    BaseOccurrence invoker = _organizer.GetMasterOccsFirst<OccSubPart>(this);
                    if (invoker == null) invoker = _organizer.GetMasterOccsFirstIs<OccPart>(this);
                    outContinue = invoker == prevInvoker;

                    outData = null;

                    var command = new DynamicCommandItem(this, QUADATO.Harness.Core.DynamicCommands.UpdateDimensionals, null);
                    resultCommands.Add(command);
                }
            }
            return resultCommands;
        }

        // Before changes, stores translation, rotation, scale and matrix as the undo snapshot;
        // data and forced invoker are never passed on.
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            if (action == RelationAction.SNAPSHOT_BEFORE_CHANGES)
                _internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);

            outData = null;
            outAction = action;
            outForcedInvoker = null;
            outContinue = true;

            if (action == RelationAction.UNDO || action == RelationAction.REDO || action == RelationAction.SNAPSHOT_BEFORE_CHANGES)
            {
                BaseOccurrence invoker = _organizer.GetMasterOccsFirst<OccSubPart>(this);
                // As in SendSignal, a sub-part directly under a part falls back to its part master.
                if (invoker == null) invoker = _organizer.GetMasterOccsFirst<OccPart>(this);
                outContinue = invoker == prevInvoker;
            }
        }
        #region Overriden;

        public override bool ShowProperty(string name)
        {
            // The base class can veto any property; after that, the listed names are hidden and
            // every other name, ElOptions included, is shown.
            if (!base.ShowProperty(name)) return false;
            if (name == "PG_Harness") return false;
            if (name == "ElOptions")
                return true;
            if (name == "InBom") return false;
            if (name == "LibraryName") return false;
            if (name == "LibraryVariant") return false;
            if (name == "ERPNumber") return false;
            if (name == "PG_SupplierID")
                return false;
            if (name == "PG_ManufacturerID")
                return false;
            if ("CostPerUnit" == name)
                return false;
            if ("WeightPerUnit" == name)
                return false;
            if ("CostPerItem" == name)
                return false;
            if ("WeightPerItem" == name)
                return false;
            if ("LeadTime" == name)
                return false;
            if ("ManufacturingColor" == name)
                return false;
            if ("Temperature" == name)
                return false;
            if ("MinimumOrderQuantity" == name)
                return false;
            if ("LeadTime_RP" == name)
                return false;
            if ("Temperature_RP" == name)
                return false;
            if ("MinimumOrderQuantity_RP" == name)
                return false;
            if ("CostPerItem_RP" == name)
                return false;
            if ("WeightPerItem_RP" == name)
                return false;
            if (name == "Exportable3D")
                return false;
            return true;
        }

        public override OccPartBase GetTopPart()
        {
            // Climbs through nearest masters by recursion; the cast yields null when the top is
            // not an OccPart.
            return __topPart ?? (__topPart = ParentPart?.GetTopPart() as OccPart);
        }

        public override IEnumerable<BaseOccurrence> GetLogicalGroup()
        {
            // Returns null when no top part is found.
            return GetTopPart()?.GetLogicalGroup();
        }

        public override List<BaseOccurrence> GetDeletionVicariousOccs()
        {
            // Deletion is redirected to the owning OccPart, or to this sub-part when none is
            // reachable.
            BaseOccurrence occ = GetParentPart();
            return new List<BaseOccurrence>(new BaseOccurrence[]{occ ?? this});
        }

        public override void Dispose()
        {
            // A second call returns at once; _disposing is true only while Unregister runs, and
            // _organizer is already null by then.
            if (_disposed) return;
            _disposing = true;
            _organizer = null;
            Unregister();
            _disposing = false;
            _disposed = true;
        }
        #endregion
        #region methods IUVP

        public BaseOccurrence GetParentOccurence()
        {
            return GetParentPart();
        }

        // Yields the top-most part reached through the sub-part chain, then the direct parent. For
        // example, with C under B, B under A and A under part P, C yields P then B, and A yields
        // only P. The enumeration is lazy, so the organizer is queried only when it is iterated.
        public IEnumerable<BaseOccurrence> GetTransformableOccurrences()
        {
            var parentPart = ParentPart;
            if (parentPart is OccSubPart)
                yield return ((OccSubPart)parentPart).GetTransformableOccurrences().First();
            yield return parentPart;
        }
        #endregion

        public bool HasSubParts
        {
            get
            {
                // Checks direct slaved sub-parts only.
                return _organizer.HasSlavedOccs<OccSubPart>(this);
            }
        }

        public BaseOccurrence GetParentPart()
        {
            return TraverseParentOcc(this);
        }

        // Searches depth first through masters and returns the first OccPart found; it returns occ
        // itself when occ is already a part, and null when no branch reaches one.
        private BaseOccurrence TraverseParentOcc(BaseOccurrence occ)
        {
            if (occ is OccPart) return occ;
            BaseOccurrence parentOccFound;
            foreach(var associatedOcc in _organizer.GetMasterOccs(occ))
            {
                parentOccFound = TraverseParentOcc(associatedOcc);
                if(parentOccFound.ObjectIs<OccPart>()) return parentOccFound;
            }
            return null;
        }
        // Lists descendants in pre-order: each child, followed by all of its own descendants.
        private List<OccSubPart> GetAllSlavedParts(BaseOccurrence occ)
        {
            List<OccSubPart> result = new List<OccSubPart>();
            foreach (var occSubPart in _organizer.GetSlavedOccs<OccSubPart, OccSubPart>(occ))
            {
                result.Add(occSubPart);
                result.AddRange(GetAllSlavedParts(occSubPart));
            }
            return result;
        }

        // Lists direct slaved sub-parts only; visibility propagation relies on each child's setter
        // to recurse further.
        private List<OccSubPart> GetSlavedParts()
        {
            List<OccSubPart> result = new List<OccSubPart>();
            foreach (var occSubPart in _organizer.GetSlavedOccs<OccSubPart,OccSubPart>(this))
            {
                result.Add(occSubPart);
            }
            return result;
        }
    }
}
