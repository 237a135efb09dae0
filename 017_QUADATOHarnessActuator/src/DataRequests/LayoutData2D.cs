/*
 * Computes where a placed item snaps against a highlighted face and defines two data requests that
 * run symbol derivation operators. SnappedPositionData holds a master occurrence, a plane and
 * point local to that master, an offset along the face normal and a world transformation. The
 * organizer overload of FromHighlightedItem takes the selected highlighted renderable and its
 * occurrence and passes them to the view-based overload; ToConstraintArgs then copies the fields
 * into point-on-face constraint arguments. Each request yields one operator built from the
 * requestor and a derivator.
 */
using QUADATO.Harness.Actuator.Commands.Lib2D;
using QUADATO.Harness.Actuator.Operators.InputOperators.Dialog;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.ProjectCore.Occurrences.Constraints;
using System.Collections.Generic;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class SnappedPositionData
    {
        /// <summary>
        /// An invalid data with unit transformation.
        /// </summary>
        public static readonly SnappedPositionData Invalid = new SnappedPositionData() { Transformation = Matrix4.Invalid };

        /// <summary>
        /// Plane and PlanePoint start invalid, so Constrainable stays false until
        /// FromHighlightedItem fills them; Transformation is not set here.
        /// </summary>
        public SnappedPositionData()
        {
            Plane = Plane.Invalid;
            PlanePoint = Point3.Invalid;
            Offset = 0;
        }

        /// <summary>
        /// Position-only snap: Transformation is a pure translation, so Position returns pos, but
        /// with no master and an invalid plane the result is not Constrainable.
        /// </summary>
        public SnappedPositionData(Point3 pos) : this()
        {
            Transformation = Matrix4.FromTranslation((Vector3)pos);
        }

        public BaseOccurrence MasterOccurrence { get; set; }
        public Plane Plane { get; set; }
        public Point3 PlanePoint { get; set; }
        /// <summary>
        /// Distance along the face normal; TransformationOffset applies it along the local Z axis
        /// after Transformation, so an Offset of 2 moves the point 2 units along the transformed Z.
        /// </summary>
        public float Offset { get; set; }
        public Matrix4 Transformation { get; set; }

        /// <summary>
        /// Returns the Assembled Transformation including an eventual Offset.
        /// </summary>
        public Matrix4 TransformationOffset => Transformation * Matrix4.FromTranslation((this.Offset * Vector3.UnitZ));

        /// <summary>
        /// Gets the Position from Transform.
        /// </summary>
        public Point3 Position => this.Transformation * Point3.Zero;

        /// <summary>
        /// Only the transformation is checked, so a position-only snap counts as valid even when it
        /// is not Constrainable.
        /// </summary>
        public bool IsValid()
        {
            return Transformation.IsValid();
        }

        /// <summary>
        /// Gets whether these data are sufficient to create a valid constraint.
        /// </summary>
        public bool Constrainable =>
            MasterOccurrence != default(BaseOccurrence) &&
            Plane.IsValid() &&
            PlanePoint.IsValid() &&
            Offset.IsValid();

        /// <summary>
        /// Slave is null when no slave occurrence is given; the other fields are copied unchanged,
        /// so Plane and PlanePoint stay in the master's local frame.
        /// </summary>
        public ConstraintFactory.PointOnFaceArgs ToConstraintArgs(BaseOccurrence slaveOcc = null)
        {
            var optArgs = new ConstraintFactory.PointOnFaceArgs();
            optArgs.Master = MasterOccurrence;
            optArgs.Slave = slaveOcc;
            optArgs.Plane = Plane;
            optArgs.PlanePoint = PlanePoint;
            optArgs.Offset = Offset;
            return optArgs;
        }

        public static SnappedPositionData FromHighlightedItem(IGraphicsControl view, BaseOccurrence masterOcc, IRenderable hlItem, float offset)
        {
            // Returns null rather than Invalid when nothing usable is highlighted, so callers must
            // check for null.
            if (masterOcc == null || hlItem == null || hlItem.SubEntity == null)
                return null;

            // The normal is normalized before camera alignment so that normal * offset below moves
            // exactly offset units.
            var normal = hlItem.SubEntity.Plane.Normal;
            normal.Normalize();
            normal = view.Camera.AlignVector(normal);

            var hlItemCenter = hlItem.SubEntity.Center;
            // The default frame for mapping the plane into occurrence-local coordinates is the
            // inverse of the renderable's net transform; a valid constraint transform of the
            // master replaces it.
            var invNetTransform = hlItem.GetNetTransform(true).Inverse();

            // Support control points snap to their own translation only, ignoring the face and
            // offset, so the result has no plane and is not Constrainable.
            if (masterOcc is OccSupportControlPoint vMarker)
            {
                return new SnappedPositionData()
                {
                    MasterOccurrence = masterOcc,
                    Transformation = Matrix4.FromTranslation((vMarker.Translation))
                };
            }

            var transform = BaseOccConstraint.GetTransform(masterOcc);
            if (transform.IsValid())
            {
                invNetTransform = transform.Inverse();
            }

            // The transformation combines a rotation taking the unit Z axis onto the normal with a
            // translation to the face center shifted along the normal, so an offset of 5 puts the
            // origin 5 units from the center.
            return new SnappedPositionData()
            {
                MasterOccurrence = masterOcc,
                Plane = invNetTransform * hlItem.SubEntity.Plane,
                PlanePoint = invNetTransform * hlItemCenter,
                Offset = offset,
                Transformation =
                    Matrix4.FromTranslation((Vector3)(hlItemCenter + normal * offset)) *
                    Matrix4.FromRotation(
                        Vector3.UnitZ,
                        normal)
            };
        }

        public static SnappedPositionData FromHighlightedItem(FlexBaseOrganizer org, float offset)
        {
            // Null when there is no organizer or view, or nothing is highlighted.
            if (org == null ||
                org.CurrentView == null ||
                org.CurrentView.HighLightSet.Count == 0)
                return null;

            var hlItem = org.CurrentView.HighLightSet.SelectedItem;
            // masterOcc may be null if the renderable maps to no occurrence; the other overload
            // then returns null.
            var masterOcc = org.GetOccurrenceByRndr(hlItem);
            return FromHighlightedItem(org.CurrentView, masterOcc, hlItem, offset);
        }
    }

    /// <summary>
    /// Uses DummyData because this request carries no value and only runs the derivation
    /// computation operator.
    /// </summary>
    public class SymbolDerivationComputationRequest : DataRequest<DummyData>
    {
        private readonly Derivator _derivator;

        public SymbolDerivationComputationRequest(
            IRecordableCommand requestor,
            Derivator derivator,
            InputHandler callback,
            InputHandler immediateCallback = null) : base(requestor, "2DDerivationCompute", callback, immediateCallback)
        {
            this._derivator = derivator;
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            yield return new OpInputSymbolDerivationComputation(Requestor, this._derivator);
        }
    }

    public class SymbolDerivationRequest : DataRequest<SymbolDerivationData>, IDataRequestConvertor
    {
        private readonly Derivator _derivator;

        public SymbolDerivationRequest(
            IRecordableCommand requestor,
            Derivator derivator,
            InputHandler callback,
            InputHandler immediateCallback = null) : base(requestor, "2DDerivationParams", callback, immediateCallback)
        {
            _derivator = derivator;
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            yield return new OpInputSymbolDerivation(Requestor, _derivator);
        }

        /// <summary>
        /// Any input other than SymbolDerivationData is rejected.
        /// </summary>
        public override bool IsValueAcceptable(object input)
        {
            return input is SymbolDerivationData;
        }

        /// <summary>
        /// Both conversions pass null straight through without calling InputConvertor.
        /// </summary>
        public object ConvertToObject(Input input) => input == null ? null : InputConvertor.ToObject(input, true);

        public Input ConvertToInput(object data) => data == null ? null : InputConvertor.ToInput(data, true);
    }
}
