using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence for flat super-pins.
    /// The actual geometry retrieved by the load-3d-library-item-method is a R3DFlatSuperPin.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWsRibbonPin")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdRibbonPin")]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Exportable3D" })]
    [ApiPropertyRedefine(
        ApiName = "RefDes",
        DocumentationFile = "../../Documentation/docsOccProperties.xml",
        DocumentationPath = "docs/members[@name='Properties']/RefDesRO/*",
        PropertyType = "TextProperty",
        IsReadOnly = true,
        DataRequest = ApiDataReaderRequest.Read,
        HpdName = "ParentRefDes")]
    [SerializedClass("o3_fspin")]
    public class OccFlatSuperPin : OccSuperPin, IFlatPoint, ITypedGraphOcc<R3DFlatSuperPin>
    {
        /// <summary>
        /// Empty constructor for serialization.
        /// </summary>
        public OccFlatSuperPin()
        {
            // The serialization constructor sets the type itself, so an instance built without an
            // organizer still reports itself as a flat super-pin.
            _type = OCC_TYPE.wFLATSUPER_PIN;
        }

        /// <summary>
        /// Constructor setting the organizer.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        public OccFlatSuperPin(FlexBaseOrganizer organizer)
            : base(organizer)
        {
            _type = OCC_TYPE.wFLATSUPER_PIN;
        }

        /// <summary>
        /// Gets the base orientation.
        /// </summary>
        public virtual Vector3Pair BaseOrientation
        {
            get { return Vector3Pair.UnitZNegY; }
        }

        /// <summary>
        /// Gets the orientation rnd.
        /// </summary>
        public Vector3Pair OrientationRnd
        {
            get { return RndTransform * BaseOrientation; }
        }

        /// <summary>
        /// Gets the rnd transform.
        /// </summary>
        private Matrix4 RndTransform
        {
            get
            {
                R3DFlatSuperPin r3D = this.ToTypedRenderable();
                // Without a loaded renderable there is no geometry to place, so the identity is
                // used and orientations fall back to the untransformed base orientation.
                if (r3D != null)
                {
                    /// apply local-transform identical to ct path point
                    Vector3 scale = r3D.Scale;
                    // The net transform includes the renderable's scale; multiplying by the
                    // reciprocal scale removes it, so directions and path points are placed
                    // without size distortion. A scale of (2, 2, 2) gives a factor of 0.5 on each
                    // axis. A zero scale component gives an infinite factor.
                    Matrix4 scaleMatrix = Matrix4.FromScale(new Vector3(1 / scale.x, 1 / scale.y, 1 / scale.z));

                    Matrix4 rndTransform = r3D.GetNetTransform() * scaleMatrix;
                    return rndTransform;
                }

                return Matrix4.Identity;
            }
        }

        /// <summary>
        /// Gets the path-point.
        /// </summary>
        public Point3 PathPoint
        {
            get
            {
                R3DFlatSuperPin r3D = this.ToTypedRenderable();
                if (r3D != null)
                {
                    Matrix4 rndTransform = RndTransform;
                    // The renderable's path point is local, so it is mapped through the same
                    // unscaled transform as the orientation to keep point and direction
                    // consistent.
                    return rndTransform * r3D.PathPoint;
                }

                // Callers must check for an invalid point when no renderable is loaded.
                return Point3.Invalid;
            }
        }
        
        /// <summary>
        /// The orientation vectors into the pin.
        /// By default this is the inverse of the output-vectors, so it must be overridden if not.
        /// </summary>
        public virtual Vector3Pair OrientationIn
        {
            // Scaling both vectors of the pair by -1 reverses the direction, so the entry
            // orientation is the exit orientation flipped.
            get { return -1.0f * OrientationOut; }
        }

        /// <summary>
        /// The orientation vectors out of the pin.
        /// By default this is the transformed base-orientation, so it must be overridden if not.
        /// </summary>
        public Vector3Pair OrientationOut
        {
            get { return OrientationRnd; }
        }

        /// <summary>
        /// Returns null, because the point is not part of a core
        /// </summary>
        public IEnumerable<FlatPoint> FlatPoints
        {
            // Callers iterating flat points must handle null here, not an empty sequence.
            get { return null; }
        }

        /// <summary>
        /// Gets the point type.
        /// </summary>
        public virtual FoldType PointType
        {
            get { return FoldType.None; }
        }

        /// <summary>
        /// Converts the specified occurrence to its renderable type.
        /// </summary>
        public R3DFlatSuperPin ToTypedRenderable()
        {
            return this.GetSpecialRenderable() as R3DFlatSuperPin;
        }

        /// <summary>
        /// Gets all wires
        /// </summary>
        public override List<IOccWire> GetAllWires()
        {
            List<IOccWire> li = new List<IOccWire>();

            // The pin itself is listed with its virtual pins, so wires on the main pin and on each
            // virtual pin are collected together. A wire attached to more than one of them appears
            // once per attachment.
            List<BaseOccurrence> l = new List<BaseOccurrence> { this };
            l.AddRange(GetVirtualPins());
            foreach (BaseOccurrence occSpin in l)
            {
                foreach (var occRope in _organizer.GetSlavedOccsIs<OccNode>(occSpin))
                {
                    li.Add(occRope.GetWire());
                }
            }

            return li;
        }

        /// <summary>
        /// After full loaded.
        /// </summary>
        public override void AfterFullLoaded(bool graphicsLoaded)
        {
            base.AfterFullLoaded(graphicsLoaded);
            // The type is set again after loading, after the base step has run, so the flat
            // super-pin type is what remains once loading completes.
            _type = OCC_TYPE.wFLATSUPER_PIN;
        }
    }
}
