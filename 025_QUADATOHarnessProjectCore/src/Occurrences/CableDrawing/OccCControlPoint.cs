using QUADATO.Harness.Graphics.Renderables.CableDrawing.ControlPathPoints;
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing.SettingItems;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.CodeGenAttributes;

using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.Core.Attributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    /// <summary>
    /// Serialized under the "occctrlpnt" tag, so renaming that tag would break loading of saved
    /// drawings; the API hides supplier data and, for this class only, the Selectable flag.
    /// </summary>
    [Serializable]
    [SerializedClass("occctrlpnt")]
    [ApiClass(ApiName = "OccCdControlPoint", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Manufacturer", "Supplier" })]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "Selectable" }, InheritThisAttribute = false)]
    public class OccCControlPoint : OccCPoint
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public OccCControlPoint() : base()
        {

        }

        /// <summary>
        /// standard constructor 
        /// </summary>
        public OccCControlPoint(FlexCableDrawing organizer)
            : base(organizer)
        {

        }

        // Reports the control path end symbol that owns this point as the BOM annotation parent,
        // so annotations follow that symbol; without one the base rule applies.
        public override IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            IDrawingGraphicalOccurrence pathEndOcc = Drawing.GetMasterOccsFirstIs<OccCControlPathEndSymbol>(this) as IDrawingGraphicalOccurrence;

            return pathEndOcc != null ? 
                new List<IDrawingGraphicalOccurrence>() { pathEndOcc } : 
                base.GetBOMAnnParentOccs();
        }

        #region override IOccCLibEntity

        // Library data is never taken for a control point: each listed property returns false, and
        // null for any other name passes the decision back to the caller's default.
        protected override bool? IsMyLibraryProperty(string propertyName)
        {
            switch (propertyName)
            {
                case nameof(OccCPoint.LibraryName):
                    return false;
                case nameof(OccCPoint.LibraryVariant):
                    return false;
                case "Supplier":
                    return false;
                case "Manufacturer":
                    return false;
                case nameof(OccCPoint.LeadTime):
                    return false;
                case nameof(OccCPoint.Temperature):
                    return false;
                case nameof(OccCPoint.ManufacturingColor):
                    return false;
                case nameof(OccCPoint.MinimumOrderQuantity):
                    return false;
                case nameof(OccCPoint.ERPNumber):
                    return false;
                case nameof(OccCPoint.WeightPerUnit):
                    return false;
                case nameof(OccCPoint.CostPerUnit):
                    return false;
                case nameof(OccCPoint.WeightPerItem):
                    return false;
                case nameof(OccCPoint.CostPerItem):
                    return false;
            }
            
            return null;
        }

        #endregion

        #region override IBaseObject

        /// <summary>
        /// Stores a transform snapshot of this control point when a translation is propagated to it.
        /// </summary>
        /// <param name="origInvoker">Refresh invoker.</param>
        /// <param name="forcedInvoker">Invoker of forced siblings (for internal use only).</param>
        /// <param name="prevInvoker">Invoker from predecessor.</param>
        /// <param name="action">Refresh invocation reason (delete, change property, ...).</param>
        /// <param name="relHolder">Relation through which the signal was propagated.</param>
        /// <param name="data">User data accompanying the signal.</param>
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Every out value gets a default first, so each early return below leaves propagation
            // stopped and data and action passed through unchanged.
            outData = data;
            outAction = action;

            outForcedInvoker = null;

            outContinue = false;

            if (action == RelationAction.Translation) 
            {
                // Pin moves never snapshot this point, because real wire ends rather than control
                // points drive the harness view; propagation stops here.
                if (origInvoker is OccCPin)
                {
                    // control point should not create a snapshot (used for undo) when any pin 
                    // is moved - real wire ends are used instead of control points to drive
                    // harness visualization (it would be cleaner to filter it at relation level,
                    // but it would disconnect leading parts from control points, that is not desired)
                    outContinue = false;
                    return;
                }

                // A path end symbol tied to a different connectable object has nothing to do with
                // this point, so the translation is ignored.
                if (origInvoker is OccCControlPathEndSymbol && HasConnectableObject && (origInvoker as OccCControlPathEndSymbol).ConnectableObject != ConnectableObject)
                    return;

                // A neighbouring control point whose connectable object hides wires is snapshotted
                // and propagated at once, before any layout graph check.
                if (prevInvoker is OccCControlPoint)
                {
                    // special case: leading part point translation with move with WIRES = true from pin
                    // but leading part snapshot with wires == false
                    if (((OccCControlPoint)prevInvoker).HasConnectableObject && !((OccCControlPoint)prevInvoker).ConnectableObject.ShowWires)
                    {
                        _internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, this.Transform.Matrix);
                        outContinue = true;
                        return;
                    }
                }

                // Control point or path end triggers, and pins not sitting on this point's
                // connectable object, go through the layout graph test; other path end and pin
                // cases take the else branch.
                if (origInvoker is OccCControlPoint && !(origInvoker is OccCPin) ||
                    (origInvoker is OccCControlPathEndSymbol && (!HasConnectableObject || (ConnectableObject.Point != this)) || //if is control point or path end point => snapshot it
                    (origInvoker is OccCPin && (!HasConnectableObject || (ConnectableObject.Point != this)))))
                {
                    // The connectable object's ID stands for this point in the layout graph when
                    // one exists, since graph nodes are keyed by that ID.
                    string thisOccID = HasConnectableObject ? ConnectableObject.ID : ID;
                    string tiggerOccID = (origInvoker as BaseOccurrence)?.ID;
                    // Without a layout graph or an invoker ID nothing is snapshotted and
                    // propagation stays stopped.
                    if (_layoutGraph.Value != null && tiggerOccID != null)
                        if (_layoutGraph.Value.AreOnSameBranchNew(thisOccID, tiggerOccID))
                        {
                            // Leading parts and their associated control points that are further from center are not refreshed and they also don't create snapshots for undo.
                            // Leading parts only matter for visualization of harness topology and they are positioned base
                            // on endpoint object that is calculated, so any pin shifting shouldn't affect connected
                            // leading parts or their associated control points.
                            if (_layoutGraph.Value.IsFurtherFromCenter(thisOccID, (origInvoker as BaseOccurrence).ID, ParentOrganizer as FlexCableDrawing) 
                                && _layoutGraph.Value.IsPartOfRoutesEndingOnSameNode(SelfControler<BaseOccurrence>.FindInstance(thisOccID), origInvoker as BaseOccurrence))
                            {
                                // Ignore control points, that are shared by leading parts on the path that belongs to leading part invoking relation translation 
                                // They will be refreshed by given leading part
                                foreach (CuLayoutGraphNode node in _layoutGraph.Value.FindRoute(_layoutGraph.Value.GetNodeByID(thisOccID), _layoutGraph.Value.GetNodeByID((origInvoker as BaseOccurrence).ID)))
                                    if (SelfControler<BaseOccurrence>.FindInstance(node.ID) is OccCLeadingPartBase)
                                    {
                                        // A leading part on the route will refresh this point
                                        // itself, so it is neither snapshotted nor propagated from
                                        // here.
                                        outContinue = false;
                                        return;
                                    }

                                // Only points further from the center on routes ending at the same
                                // node as the invoker reach this snapshot, and only when no
                                // leading part lies between them.
                                _internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, Transform.Matrix);
                                outContinue = true;
                                return;
                            }
                        }
                }
                else if (origInvoker is OccCControlPathEndSymbol || origInvoker is OccCPin) //if is leading part and there is some control point => snapshot it
                {
                    // Path end or pin triggers that skipped the graph branch, such as a pin on
                    // this point's own connectable object, always snapshot and continue.
                    _internalCustomStorage = new TransformSnapshot(Translation, Rotation, Scale, this.Transform.Matrix);
                    outContinue = true;
                }
            }
        }

        // Must mirror InternalSnaphotCreate case for case: a point that moves without a snapshot,
        // or is snapshotted and not moved, would break undo.
        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot)
        {
            outData = data;
            outAction = action;

            outForcedInvoker = null;

            outContinue = false;

            if (action == RelationAction.Translation)
            {
                // Pin moves never move this point; an empty command list means no change.
                if (origInvoker is OccCPin)
                {
                    // control point should not create a snapshot (used for undo) when any pin 
                    // is moved - real wire ends are used instead of control points to drive
                    // harness visualization (it would be cleaner to filter it at relation level,
                    // but it would disconnect leading parts from control points, that is not desired)
                    outContinue = false;
                    return new List<DynamicCommandItem>();
                }

                if (origInvoker is OccCControlPathEndSymbol && HasConnectableObject 
                    && (origInvoker as OccCControlPathEndSymbol).ConnectableObject != ConnectableObject)
                    return new List<DynamicCommandItem>();

                if (prevInvoker is OccCControlPoint)
                {
                    // special case: leading part point translation with move with WIRES = true from pin
                    // but leading part snapshot with wires == false
                    if (((OccCControlPoint)prevInvoker).HasConnectableObject && !((OccCControlPoint)prevInvoker).ConnectableObject.ShowWires)
                        return SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action, 
                            relHolder, data, out outForcedInvoker, out outContinue, 
                            out outAction, out outData, useSnapshot);
                }

                if (origInvoker is OccCControlPoint && !(origInvoker is OccCPin) ||
                    (origInvoker is OccCControlPathEndSymbol && (!HasConnectableObject || (ConnectableObject.Point != this)) ||
                    (origInvoker is OccCPin && (!HasConnectableObject || (ConnectableObject.Point != this))))) //if is control point or path end point or pin whose connectable object point is not THIS
                {
                    string thisOccID = HasConnectableObject ? ConnectableObject.ID : ID;
                    string tiggerOccID = (origInvoker as BaseOccurrence)?.ID;
                    if (_layoutGraph.Value != null && tiggerOccID != null)
                        if (_layoutGraph.Value.AreOnSameBranchNew(thisOccID, tiggerOccID))
                        {
                            // Control points further from center shouldn't move in pair when signal is sent - only pair of leading part and control point that is first encountered on the path to center
                            // Leading parts only matter for visualization of harness topology and they are positioned base
                            // on endpoint object that is calculated, so any pin shifting shouldn't affect connected
                            // leading parts or their associated control points.
                            if (_layoutGraph.Value.IsFurtherFromCenter(thisOccID, (origInvoker as BaseOccurrence).ID, ParentOrganizer as FlexCableDrawing) 
                                && _layoutGraph.Value.IsPartOfRoutesEndingOnSameNode(SelfControler<BaseOccurrence>.FindInstance(thisOccID), origInvoker as BaseOccurrence))
                            {
                                // Ignore control points, that are shared by leading parts before the invoker occ
                                foreach (CuLayoutGraphNode node in _layoutGraph.Value.FindRoute(_layoutGraph.Value.GetNodeByID(thisOccID),
                                     _layoutGraph.Value.GetNodeByID((origInvoker as BaseOccurrence).ID)))
                                    if (SelfControler<BaseOccurrence>.FindInstance(node.ID) is OccCLeadingPartBase)
                                    {
                                        outContinue = false;
                                        return new List<DynamicCommandItem>();
                                    }

                                // Only the first point on the path to the center moves with its
                                // leading part; further points sharing a leading part on the route
                                // were filtered out above.
                                return SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action, 
                                    relHolder, data, out outForcedInvoker, out outContinue, 
                                    out outAction, out outData, useSnapshot);
                            }
                        }
                }
                else if (origInvoker is OccCControlPathEndSymbol || origInvoker is OccCPin) //if is leading part and there is some control point => snapshot it
                    return SendSignalTranslationHandlerCableDrawing(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, 
                        out outForcedInvoker, out outContinue, 
                        out outAction, out outData, useSnapshot);
            }

            // Every non-translate action and every filtered translation ends here with no commands
            // and propagation stopped.
            return new List<DynamicCommandItem>();
        }

        // A point with no own _IDW is represented in derived drawings by its master occurrence,
        // which may be null when none matches.
        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
        {
            if (string.IsNullOrEmpty(_IDW))
                return _organizer.GetMasterOccsFirstIs<IDerivedDrawingOccurrence>(this) as IDerivedDrawingOccurrence;
            else
                return this;
        }

        protected override void ApplyDisplayConfiguration(DisplayConfiguration style)
        {
            base.ApplyDisplayConfiguration(style);

            // With no configuration or no control point settings the base styling is kept
            // unchanged.
            if (style == null || style.AsCableDrawingDisplayConfiguration.ControlPoint == null)
                return;

            ControlPointSettingItem init = style.AsCableDrawingDisplayConfiguration.ControlPoint;
            this.Color = init.Color;
            this.Size_VH = init.Size;
            this.LineW_VH = init.LineWidth;
            this.LinePattern = init.Pattern;
        }

        public override IRenderable CreateRenderable(IRenderable parent, ZOrderManager zorderMan)
        {
            R2DCControlPoint rndr = new R2DCControlPoint();
            rndr.Register();

            // Fallback size used when no Size_VH is set, so the symbol still renders.
            rndr.Size = 0.002f;

            if (this.Size_VH != null)
                rndr.Size = (float)Size_VH.NumVal;

            // Renderable is added and attached before the transform sync and layer assignment,
            // which act on the attached graphics.
            AddRenderable(rndr, parent);

            AttachGraphics(parent);

            SyncTransformationToRnd();

            AssignLayer(zorderMan);

            return rndr;
        }

        // Selectable and ElOptions are never shown for control points, matching the API ignore
        // attribute above.
        public override bool ShowProperty(string propertyName)
        {
            if (propertyName == "Selectable")
                return false;

            if (propertyName == "ElOptions")
                return false;

            return base.ShowProperty(propertyName);
        }

        #endregion
    }
}
