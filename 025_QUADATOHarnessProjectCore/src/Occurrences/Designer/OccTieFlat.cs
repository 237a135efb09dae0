/*
 * Represents a cable tie in a flattened layout as a flat point. Its renderable is an R3DTieFlat
 * box sized by height and width instead of a radius. OccTie.ToFlatPoint creates it and calls the
 * four-argument CreateRenderable, while the radius-based overload returns null and Radius stays at
 * zero. Orientation and path points are read back from the renderable, and SendSignal turns
 * execution signals coming from flat cables into point moves.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.PlatformCore.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
#nullable enable
    [Serializable]
    [SerializedClass("o3_tieFl")]
    public class OccTieFlat : OccTie, ITypedGraphOcc<R3DTieFlat>, IFlatPoint, IDesignerOccurrence, IOccurrence, IRelationTarget, ICloneable, ISelectableHl<BaseOccurrence>, ISelectable<BaseOccurrence>, ITreeEntityDescriptor<BaseOccurrence>, ITreeEntity<BaseOccurrence>, IIDentifiable, IParentOf<BaseOccurrence>, IChildOf<BaseOccurrence>, INameable, IManagedByObjectLoader, IOccRapidPrototypeable, IPlatformIdentifiable, IIndentifiableByHarnessProDGuid, IUVPDOccOccTie, IUVPOccurrence, IUVPLibProperties
    {
        public OccTieFlat()
        {
        }

        public OccTieFlat(FlexBaseOrganizer organizer, string libID, int libVersion)
          : base(organizer, libID, libVersion)
        {
        }

        public override float Radius
        {
            // Always zero, and the setter ignores values, because the flat tie's size comes from
            // its height and width.
            get => 0.0f;
            set
            {
            }
        }

        /// <summary>
        /// No circular renderable is produced, so the flat renderable must come from the overload
        /// below.
        /// </summary>
        protected override R3DControlPoint CreateRenderable(Point3 center, float radius) => null;

        public R3DTieFlat CreateRenderable(
          Point3 center,
          Vector3Pair orientation,
          float dimHeight,
          float dimWidth)
        {
            return new R3DTieFlat(center, dimHeight, dimWidth, orientation, this.RndParams)
            {
                Color = this.Color
            };
        }

        public override void UpdateRndPathPoints(IEnumerable<IPoint3> pts)
        {
            // Only FlatPoint items are kept; other IPoint3 values are dropped silently. Nothing
            // happens when the renderable is not an R3DFlexibleFlatPoint.
            if (!(this.ToTypedRenderable() is R3DFlexibleFlatPoint renderable))
                return;
            renderable.PathPoints = pts.OfType<FlatPoint>();
        }

        public override IFlatPoint ToFlatPoint(
          Point3 center,
          Vector3Pair orientation,
          float width,
          float height)
        {
            // The object is already flat, so it returns itself and ignores the arguments.
            return this;
        }

        public R3DTieFlat? ToTypedRenderable() => this.GetRenderable() as R3DTieFlat;

        public Vector3Pair BaseOrientation => R3DFlatPoint.DEFAULT_ORIENTATION;

        /// <summary>
        /// Applies the renderable's transform matrix to the default orientation, so it needs an
        /// R3DTieFlat renderable to be present. Both the incoming and the outgoing orientation
        /// return this same value.
        /// </summary>
        public Vector3Pair OrientationRnd => this.ToTypedRenderable().Transform.Matrix * this.BaseOrientation;

        public Point3 PathPoint => this.Center;

        public Vector3Pair OrientationIn => this.OrientationRnd;

        public Vector3Pair OrientationOut => this.OrientationRnd;

        /// <summary>
        /// Reads straight from the renderable, so it also requires one to exist.
        /// </summary>
        public System.Collections.Generic.IEnumerable<FlatPoint>? FlatPoints => this.ToTypedRenderable().PathPoints;

        public FoldType PointType => default(FoldType);

        public override List<DynamicCommandItem> SendSignal(
          object origInvoker,
          object forcedInvoker,
          object prevInvoker,
          RelationAction action,
          RelationHolder2 relHolder,
          object data,
          out object outForcedInvoker,
          out bool outContinue,
          out RelationAction outAction,
          out object outData,
          bool useSnapshot)
        {
            outData = null;
            outAction = RelationAction.Nothing;
            outContinue = false;
            outForcedInvoker = null;
            List<DynamicCommandItem> commandItems = new List<DynamicCommandItem>();
            // An Execute signal arriving from an OccFlatCable queues a MovePoint for this tie and
            // passes the signal on unchanged. An Execute from any other source returns an empty
            // list and stops propagation. Every other action goes to the base handler.
            if (action == RelationAction.Execute)
            {
                if (prevInvoker is OccFlatCable)
                {
                    commandItems.Add(new DynamicCommandItem(this, DynamicCommands.MovePoint, null));
                    outContinue = true;
                    outAction = action;
                }
                return commandItems;
            }
            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);
        }
    }
}
