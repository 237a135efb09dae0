/*
 * Base for nailboard occurrences that reroute rotation relation signals. When a snapshot or signal
 * arrives with Rotation or RotateReverse, the subclass's GetRelAction picks how this occurrence
 * reacts. A Translation result goes to the rotate-translation helpers and a Rotation result to the
 * rotate-rotation helpers. Any other result stops propagation. All other actions go to the base
 * class unchanged. InternalSnaphotCreate and SendSignal share the same dispatch, so one subclass
 * mapping governs both the snapshot and the later signal. The two Fill methods store a
 * TransformSnapshot of the current transform in _internalCustomStorage.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Core;
    using QUADATO.Harness.Core.Common;
    using QUADATO.Harness.Core.Extensions;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.Library.Interfaces;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Lib2D;
    using QUADATO.Harness.Graphics.Renderables.Nailboard;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.ProjectCore;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
    using System;
    using System.Collections.Generic;
    /// <summary>
    /// Twelve library, supplier, cost and weight property names are listed for API exclusion on
    /// this type.
    /// </summary>
    [Serializable]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames=new string[0xc] {
        "LibraryName",
        "Supplier",
        "Manufacturer",
        "ERPNumber",
        "ManufacturingColor",
        "LeadTime",
        "Temperature",
        "MinimumOrderQuantity",
        "CostPerItem",
        "CostPerUnit",
        "WeightPerItem",
        "WeightPerUnit"
    })]
    public abstract class OccBaseNailEntity : OccBaseNailboard, IDrawingFreeObject, ICableDrawingOccurrence
    {
        // Receives the incoming Rotation or RotateReverse action and returns what this occurrence
        // should do. Only Translation and Rotation results are acted on; anything else ends
        // propagation in both dispatchers below.
        protected abstract RelationAction GetRelAction(RelationAction origRelAct);

        public OccBaseNailEntity() {}
        public OccBaseNailEntity(Flex2DDrawing drawing) : base(drawing)
        {
        }
        public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative() { return null; }
        // Replaces any earlier stored snapshot with translation, rotation, scale and the full
        // transform matrix.
        public void FillInternalCustomStorage() { _internalCustomStorage = new TransformSnapshot(this.Translation, this.Rotation, this.Scale, this.Transform.Matrix); }
        // Records translation only; rotation and scale are passed as Point3.Invalid rather than
        // their current values.
        public void FillInternalCustomStorageWithTranslation() { _internalCustomStorage = new TransformSnapshot(this.Translation, Point3.Invalid, Point3.Invalid); }
        public override OccurrenceActionType GetDefaultDisabledActions()
        {
            // Entity occurrences start with no disabled actions, unlike the static and work-bunch
            // bases, which disable moving, rotating, scaling, deleting and flipping.
            return OccurrenceActionType.None;
        }
        public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, 
                out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
        {
            // Only rotation-type actions are remapped here; every other action uses the base
            // snapshot logic.
            if ((action == RelationAction.Rotation)||(action == RelationAction.RotateReverse))
            {
                RelationAction relAction = this.GetRelAction(action);
                switch(relAction)
                {
                    case RelationAction.Translation: 
                        this.InternalSnaphotRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
                        break;
                    case RelationAction.Rotation:
                        this.InternalSnaphotRotateRotation(data, out outForcedInvoker, out outContinue, out outAction, out outData);
                        break;
                    // Any other mapped action, for example Nothing, clears every out value and
                    // sets outContinue to false so the relation chain stops at this occurrence.
                    default:
                        outContinue = false;
                        outData = null;
                        outForcedInvoker = null;
                        outAction = RelationAction.Nothing;
                        break;
                }
            }
            else base.InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData);
        }
        public override List<Core.Relations.DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker, RelationAction action, RelationHolder2 relHolder, object data, 
                    out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData,
                        bool useSnapshot)
        {
            // Same branch as in InternalSnaphotCreate, so a subclass mapping affects signals and
            // snapshots alike; useSnapshot is forwarded to the chosen helper.
            if ((action == RelationAction.Rotation)||(action == RelationAction.RotateReverse))
            {
                RelationAction relAction = this.GetRelAction(action);
                switch(relAction)
                {
                    case RelationAction.Translation: 
                        return this.SendSignalRotateTranslation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
                    case RelationAction.Rotation:
                        return this.SendSignalRotateRotation(data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
                    default:
                        outContinue = false;
                        outData = null;
                        outForcedInvoker = null;
                        outAction = RelationAction.Nothing;
                        // Returns no dynamic command items when propagation stops.
                        return null;
                }
            }
            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }
    }
}
