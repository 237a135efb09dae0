/*
 * Defines an abstract 2D symbol occurrence that takes its graphics from a library view, removes
 * connect and dimension points from loaded graphics, and handles the two rotate relation actions
 * itself. It keeps the last translation, rotation and scale read from its root renderable and
 * reports the change since the previous read as modify-signal data. Init and GetModifySignalData
 * share these three cached vectors. The first read after Init only records a starting point, so no
 * deltas are reported until a later call. Visibility from the parent occurrence is copied onto
 * this occurrence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.NonInclude;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard {
    // Exposes the class to the API under a separate name for each document selection, hides the
    // listed library properties, and redefines Rotation, Scale, Selectable and display
    // configuration as hidden, cached API properties.
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.SHRG, ApiName = "BaseNbPartSymbol")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.SHSG, ApiName = "BaseCdPartSymbol")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] {"LibraryName", "Supplier", "Manufacturer", "ERPNumber", "ManufacturingColor",
                       "LeadTime", "Temperature", "MinimumOrderQuantity", "CostPerItem", "CostPerUnit",
                       "WeightPerItem", "WeightPerUnit", "Width_VH", "Color"})]
    [ApiPropertyRedefine(HpdName = "AvoidApplyDisplayConfiguration", ApiName = "AvoidDisplayConfiguration",
                       DocumentationFile = "../../Documentation/docsOccProperties.xml",
                       DocumentationPath = "docs/members[@name='Properties']/AvoidDisplayConfiguration/*",
                       PropertyType = "BooleanProperty",
                       DerivationCase = MemberDerivationCase.Redefinition,
                       DataRequest = ApiDataReaderRequest.Cached,
                       Style = PropertyStyle.Hidden)]
    [ApiPropertyRedefine(ApiName = "Rotation",
                         DocumentationFile = "../../Documentation/docsOccProperties.xml",
                         DocumentationPath = "docs/members[@name='Properties']/Rotation2D/*",
                         PropertyType = "AngleProperty",

                         DerivationCase = MemberDerivationCase.Redefinition,
                         DataRequest = ApiDataReaderRequest.Cached,
                         HpdName = "Rotation_VH",
                         IsReadOnly = false,
                         Style = PropertyStyle.Hidden)]
    [ApiPropertyRedefine(ApiName = "Scale",
                         DocumentationFile = "../../Documentation/docsOccProperties.xml",
                         DocumentationPath = "docs/members[@name='Properties']/Scale/*",
                         PropertyType = "DecimalProperty",

                         DerivationCase = MemberDerivationCase.Redefinition,
                         DataRequest = ApiDataReaderRequest.Cached,
                         HpdName = "Scale_VH",
                         IsReadOnly = false,
                         Style = PropertyStyle.Hidden)]
    [ApiPropertyRedefine(ApiName = "Selectable",
                         DocumentationFile = "../../Documentation/docsOccProperties.xml",
                         DocumentationPath = "docs/members[@name='Properties']/Selectable/*",
                         PropertyType = "BooleanProperty",

                         DerivationCase = MemberDerivationCase.Redefinition,
                         DataRequest = ApiDataReaderRequest.Cached,
                         IsReadOnly = false,
                         HpdName = "Selectable",
                         Style = PropertyStyle.Hidden)]
    public abstract class OccBaseNailWorkSymbol : OccBaseNailWork, ICableDrawingOccurrence, IParentDependent {
        #region propreties
        // The Width, LinePattern and Color overrides only forward to the base members, so reading
        // or writing them behaves exactly as in the base class.
        public override ValueHolder Width_VH {
            get { return base.Width_VH; }
            set { base.Width_VH = value; }
        }
        public override LPattern LinePattern {
            get { return base.LinePattern; }
            set { base.LinePattern = value; }
        }
        public override FlexColor Color {
            get { return base.Color; }
            set { base.Color = value; }
        }

        // Adds Flip when the root symbol disables Rotate or Flip on itself or on its children. For
        // example, root Rotate with children None gives base | Flip. If the renderable is not an
        // R2DRootSymbol, or its DisabledActions is null, the base value is returned unchanged.
        public override OccurrenceActionType DisabledActions {
            get {
                var root = this.GetRenderable() as R2DRootSymbol;
                if (root?.DisabledActions != null && (((root.DisabledActions | root.DisabledActionsChildren) &
                                                       (RenderableActionType.Rotate |
                                                        RenderableActionType.Flip)) != 0)) {
                    return base.DisabledActions | OccurrenceActionType.Flip;
                }

                return base.DisabledActions;
            }
        }


        #endregion //propreties

        #region constructors
        // Both constructors call Init, so the cached transform vectors start as Invalid rather
        // than as zero vectors.
        public OccBaseNailWorkSymbol() {
            Init();
        }

        public OccBaseNailWorkSymbol(Flex2DDrawing drawing, string uidW, string nameW) : base(drawing, uidW, nameW, null) {
            Init();
        }
        #endregion //constructors


        #region [Privates]

        // Last translation, rotation and scale of the root renderable, as recorded by
        // GetModifySignalData. They are kept in memory only, and Invalid means no starting point
        // has been recorded yet.
        [NonSerialized]
        protected Vector3 _lastPos;
        [NonSerialized]
        protected Vector3 _lastRot;
        [NonSerialized]
        protected Vector3 _lastScal;

        private void Init() {
            _lastPos = Vector3.Invalid;
            _lastRot = Vector3.Invalid;
            _lastScal = Vector3.Invalid;
        }

        #endregion

        #region [Methods]

        // Clears _2DChunkID first and then sets it to the ID of the nailboard view found for the
        // library entity. When no view is found, the previous chunk ID is lost and the method
        // returns false. It returns true only when a non-empty ID results.
        public bool SetDefaultSymbol() {
            var lentity = GetLibEntity();
            _2DChunkID = string.Empty;

            var view = GetNailboardView(lentity, LibraryPool);
            
            if (view != null) _2DChunkID = view.ID;

            return !_2DChunkID.IsNullOrEmpty();
        }

        // The effective visibility is the AND of the occurrence's own _visible and the requested
        // value, so passing true cannot show pins on a hidden symbol. The document is marked dirty
        // before the renderable check, even when there are no graphics. OnVisibleChanged is raised
        // only if a root exists.
        protected void SetPins2DVisibility(bool visible) {
            var visibility = _visible && visible;

            SetDocumentDirty();

            var root = GetRenderable();
            if (root == null)
                return;

            // Only ungrouped children that are R2DSymbolPin are changed; every other renderable
            // keeps its visibility.
            foreach (var rnd in root.GetUngroupedChildren()) {
                if (rnd is R2DSymbolPin) {
                    SetRndrsVisibility(rnd, visibility);
                }
            }

            OnVisibleChanged();
        }

        #endregion

        #region Overriden

        // No actions are disabled by default, but the DisabledActions getter can still add Flip
        // from the renderable.
        public override OccurrenceActionType GetDefaultDisabledActions() {
            return OccurrenceActionType.None;
        }

        #region send singals

        // RotateRotation and RotateTranslation snapshots go to dedicated handlers, and every other
        // action goes to the base class. This dispatch matches the one in SendSignal, so both
        // paths treat the same actions specially.
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData) {
            if (action == RelationAction.RotateRotation) {
                InternalSnaphotRotateRotation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
            } else if (action == RelationAction.RotateTranslation) {
                InternalSnaphotRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
            } else {
                base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
            }
        }

        // Uses the same action dispatch as InternalSnaphotCreate, and also passes useSnapshot to
        // the rotate handlers.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction,
            out object outData, bool useSnapshot) {
            if (action == RelationAction.RotateRotation) {
                return SendSignalRotateRotation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            } else if (action == RelationAction.RotateTranslation) {
                return SendSignalRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            } else {
                return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
            }
        }

        // After the base processing, removes and disposes every R2DConnectPoint and
        // R2DDimensionPoint at any depth of the tree. ToList takes a copy of the matches first, so
        // removing them does not change the sequence being enumerated. The method returns null
        // instead of a list of renderables.
        protected override List<IRenderable> PostHandleLoadedGraphics(IRenderable root) {
            base.PostHandleLoadedGraphics(root);
            //remove 2d pin from rs root
            foreach (R2DConnectPoint rndr in root.ChildrenFlat().Where(r => r is R2DConnectPoint).ToList()) {
                root.Remove(rndr);
                rndr.Dispose();
            }
            foreach (R2DDimensionPoint rndr in root.ChildrenFlat().Where(r => r is R2DDimensionPoint).ToList()) {
                root.Remove(rndr);
                rndr.Dispose();
            }

            return null;
        }


        #region serializatin of renderable attributes
        // Scaling stays enabled for this symbol.
        protected override bool DisabledScale {
            get {
                return false;
            }
        }
        // With init true, the cached vectors are reset, so this call yields no Translate, Rotate
        // or Scale entries and only records a new starting point.
        public override object GetModifySignalData(bool init, object data) {
            var deltady = new Dictionary<string, ChangedItem>();
            if (init) {
                Init();
            }

            // If the renderable is not an R2DRootSymbol, the result is an empty dictionary and the
            // cached vectors are left as they were.
            var rootR = GetRenderable() as R2DRootSymbol;
            if (rootR != null) {

                // An entry is added only when both the stored and the current value are valid. For
                // example, after a translation T1 is recorded, a second call that reads T2 yields
                // Translate from T1 to T2.
                if (_lastPos.IsValid()) {
                    if (rootR.Translation.IsValid())
                        deltady["Translate"] = new ChangedItem(this, "Translation", _lastPos, rootR.Translation, false);
                }

                if (_lastRot.IsValid()) {
                    if (rootR.Rotation.IsValid())
                        deltady["Rotate"] = new ChangedItem(this, "Rotation", _lastRot, rootR.Rotation, false);
                }

                if (_lastScal.IsValid()) {
                    if (rootR.Scale.IsValid())
                        deltady["Scale"] = new ChangedItem(this, "Scale", _lastScal, rootR.Scale, false);
                }

                // Stores the current values as the starting point for the next call. These are
                // assigned even when invalid, which suppresses the next delta.
                _lastPos = rootR.Translation;
                _lastRot = rootR.Rotation;
                _lastScal = rootR.Scale;

                // Origin is added on every call where a root symbol exists, with null as its old
                // value.
                deltady["Origin"] = new ChangedItem(this, "Origin", null, rootR.Origin, false);
            }
            return deltady;
        }
        #endregion
        #endregion //Overriden


        #region ICableDrawingOccurrence
        // Does nothing when a graphic is attached to the parent.
        public void UpdateAfterGraphicAttached(BaseGraphOcc parent) {            }

        // Copies the parent's new visibility onto Visible and ignores oldValue.
        public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue) {
            Visible = newValue;
        }

        // Copies the parent's user visibility onto VisibleByUser and ignores oldValue.
        public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue) {
            VisibleByUser = newValue;
        }
        #endregion

        #endregion
    }
}
