using System;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence for In-Line super-pins.
    /// The actual geometry retrieved by the load-3d-library-item-method is a R3DFlatSuperPin.
    /// </summary>
    [Serializable]
    [SerializedClass("o3_cspin")]
    public class OccInLineSuperPin : OccFlatSuperPin, IUVPDOccSuperPin
    {

        /// <summary>
        /// Empty constructor for serialization.
        /// </summary>
        public OccInLineSuperPin() { }

        /// <summary>
        /// Constructor setting the organizer.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        public OccInLineSuperPin(FlexBaseOrganizer organizer)
            : base(organizer)
        {
        }

        /// <summary>
        /// Gets the base orientation.
        /// </summary>
        public override Vector3Pair BaseOrientation
        {
            // In-line pins use a different base pair than flat pins, which changes every derived
            // orientation and the rotation in ComputeTransform.
            get { return Vector3Pair.UnitYZ; }
        }

        /// <summary>
        /// The orientation vectors into the pin.
        /// By default this is the inverse of the output-vectors, so it must be overridden if not.
        /// </summary>
        public override Vector3Pair OrientationIn
        {
            // In-line pins enter along the transformed base orientation itself, not its reverse,
            // so entry and exit point the same way.
            get { return OrientationRnd; }
        }

        /// <summary>
        /// Shows the property.
        /// </summary>
        /// <param name="name">The name.</param>
        public override bool ShowProperty(string name)
        {
            // Returning false for "EditSuperpin" keeps that property from being shown for in-line
            // pins; all other names go to the base rule.
            if (name == "EditSuperpin")
                return false;

            return base.ShowProperty(name);
        }
        
        /// <summary>
        /// Gets the point type.
        /// </summary>
        public override FoldType PointType
        {
            get { return FoldType.Line; }
        }

        /// <summary>
        /// Calculates the transform matrix to transform the occ in the correct position.
        /// This allows for correct adding on a CAD-plug.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="pos">The position.</param>
        /// <param name="orient">The orientation.</param>
        public static Matrix4 ComputeTransform(IFlatPoint point, Point3 pos, Vector3Pair orient)
        {

            // Identity is returned when the point is not a control point or when the position or
            // orientation is invalid, so callers get a no-op transform instead of an exception.
            if (!point.ObjectIs<OccControlPoint>() || !pos.IsValid() || !orient.IsValid())
                return Matrix4.Identity;

            OccControlPoint occCp = (OccControlPoint)point;

            /// cp netTransform
            Matrix4 cpTransform = (occCp.GetRenderable() as ITransformRenderable).GetNetTransform();

            /// cp path-point is in ct local-transform
            ITransformRenderable r3DOccCp = occCp.GetSpecialRenderable() as ITransformRenderable;

            /// ct netTransform
            Matrix4 ctTransform = r3DOccCp.GetNetTransform();

            /// ct to cp transform
            Matrix4 localTransform = cpTransform.Inverse() * ctTransform;

            //// shift
            Matrix4 shift = Matrix4.FromTranslation(new Vector3(0, 0, 0.75f));

            // Rotates the point's base orientation onto the requested orientation.
            Matrix4 rotateM = Matrix4.FromRotation(point.BaseOrientation, orient);

            Matrix4 positionM = Matrix4.FromTranslation(pos.ToVector3());
            Matrix4 scaleM = Matrix4.FromScale(r3DOccCp.Scale);
            // The inverse of the control-point-to-part local transform combined with the 0.75 z
            // shift takes the part back to the control point's frame. This shift and offset are
            // undone before scaling, rotating and translating to the position; the order of the
            // product matters.
            Matrix4 localT = (localTransform * shift).Inverse();
            return positionM * rotateM * scaleM * localT;
        }
    }

}
