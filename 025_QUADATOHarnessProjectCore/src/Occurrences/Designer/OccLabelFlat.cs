/*
 * Implements the flat variant of the label, which acts as a point on a flat path. Its
 * R3DWireLabelFlat renderable is built only through the four-argument CreateRenderable, because
 * the radius-based override returns null. Orientation comes from the renderable's transform
 * applied to the default flat orientation, and path points are stored on the renderable. Scaling
 * is disabled and Radius is fixed at 0. A Remove signal from a flat cable produces a
 * ParentRemovedAsLocked command instead of base handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer {
    /// <summary>
    /// Plošný label
    /// </summary>
    [Serializable]
    [SerializedClass("o3_labelFl")]
    public class OccLabelFlat : OccLabel, ITypedGraphOcc<R3DWireLabelFlat>, IFlatPoint {

        /// <summary>
        /// Orientace textu
        /// </summary>
        [SerializedAttribute("dir")]
        protected Vector3Pair _dir;

        #region Constructors

        public OccLabelFlat() {
            // Both constructors disable the Scale action, since the flat label's size is set by
            // its parameters and not by a radius.
            _disabledActions = GetDefaultDisabledActions();
        }

        public OccLabelFlat(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion) {
            _disabledActions = GetDefaultDisabledActions();
        }


        #endregion

        #region Properties

        /// <summary>
        /// Vzhledem k tomu že plošný label má parametrický rozměr a nepoužívá se první poloměr,
        ///  tak provádetění operace Scale na ploschý label by mohlo vést k neočekávanému chování
        //Proto tuto operacu z ploších labelů zakazujeme.
        /// </summary>
        public override float Radius {
            // Always 0, and assignments are ignored.
            get { return 0; }
            set { }
        }
        #endregion

        #region Methods
        public override OccurrenceActionType GetDefaultDisabledActions() {
            return
              OccurrenceActionType.Scale;
        }

        protected override R3DControlPoint CreateRenderable(Point3 center, float radius) {
            // Returning null stops radius-based creation from making a renderable; flat
            // renderables come from the overload below.
            return null;
        }


        public R3DWireLabelFlat CreateRenderable(Point3 center, Vector3Pair orientation, float dimHeight, float dimWidth) {
            // The numeric width value sets the line width, and dimHeight and dimWidth set the
            // label's size.
            return new R3DWireLabelFlat(center, dimHeight, dimWidth, (float)Width_VH.NumVal, orientation, RndParams) { Color = Color };
        }


        public override void UpdateRndPathPoints(IEnumerable<IPoint3> pts) {
            var rpoints = ToTypedRenderable();
            if (rpoints != null) {
                // Only FlatPoint items are kept and other points are dropped; without a renderable
                // nothing is stored.
                rpoints.PathPoints = pts.OfType<FlatPoint>();
            }
        }

        public override IFlatPoint ToFlatPoint(Point3 center, Vector3Pair orientation, float width, float height) {
            // Already flat, so it returns itself and ignores the arguments.
            return this;
        }

        public R3DWireLabelFlat ToTypedRenderable() {
            return GetRenderable() as R3DWireLabelFlat;
        }
        #endregion


        #region Implementation of IFlatPoint

        /// <summary>
        /// Orientace
        /// </summary>
        public Vector3Pair BaseOrientation {
            get { return R3DFlatPoint.DEFAULT_ORIENTATION; }
        }

        public Vector3Pair OrientationRnd {
            // Requires an attached renderable, because it applies the renderable transform matrix
            // to the default orientation; OrientationIn and OrientationOut both return this value.
            get { return this.ToTypedRenderable().Transform.Matrix * BaseOrientation; }
        }

        public Point3 PathPoint {
            get { return Center; }
        }

        /// <summary>
        /// Vstupní orientace
        /// </summary>
        public Vector3Pair OrientationIn {
            get { return OrientationRnd; }
        }

        /// <summary>
        /// Výstupní orientace
        /// </summary>
        public Vector3Pair OrientationOut {
            get { return OrientationRnd; }
        }

        public IEnumerable<FlatPoint> FlatPoints {
            get {
                // Path points are read from the renderable, where UpdateRndPathPoints stores them.
                return ToTypedRenderable().PathPoints;
            }
        }
        /// <summary>
        /// Typ bodu
        /// </summary>
        public FoldType PointType {
            get { return FoldType.None; }
        }


        public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
            RelationAction action, RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData, bool useSnapshot) {
            // Every out value is set first so the early Remove return leaves them defined.
            outData = null;
            outAction = 0;
            outContinue = false;
            outForcedInvoker = null;

            List<DynamicCommandItem> ret = new List<DynamicCommandItem>();

            // Remove is never passed to the base; only a flat cable as previous invoker yields
            // ParentRemovedAsLocked and lets the signal go on with the same action, and any other
            // invoker gets an empty list and stops it.
            if (action == RelationAction.Remove) {

                if (prevInvoker is OccFlatCable) {
                    ret.Add(new DynamicCommandItem(this, DynamicCommands.ParentRemovedAsLocked, null));
                    outContinue = true;
                    outAction = action;
                }
                return ret;
            }

            return base.SendSignal(origInvoker, forcedInvoker, prevInvoker, action, relHolder, data, out outForcedInvoker, out outContinue, out outAction, out outData, useSnapshot);

        }



        #endregion

    }
}
