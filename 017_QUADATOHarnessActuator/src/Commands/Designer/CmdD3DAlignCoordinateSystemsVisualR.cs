/*
 * Aligns a chosen occurrence so that a coordinate system picked on it lands on a picked target
 * coordinate system. CreateDataRequests asks first for the source pick and then for the target
 * pick. InitializeTransformation stores the source world point, the source direction and the
 * selected renderable. ComputeTransformation, given target data, builds a scene-node matrix and a
 * world-space ghost matrix, and returns false when no renderable is stored or either matrix is
 * invalid. ApplyTransformCommand then runs a matrix as a transform command inside a multi-command
 * handler.
 */
using System.Collections.Generic;

using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;



namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DAlignCoordinateSystemsVisualR : CmdD3DAlignHelpersVisualR
    {
        /// <summary>
        /// The original pair holds the source point and direction in world coordinates from the
        /// first pick; the final pair holds the target pick.
        /// </summary>
        private Point3 _originalDisplacementWithRespectToOrigin;
        private Point3 _finalDisplacementWithRespectToOrigin;

        private Vector3 _originalOrientation;
        private Vector3 _finalOrientation;

        public CmdD3DAlignCoordinateSystemsVisualR() { }

        public CmdD3DAlignCoordinateSystemsVisualR(FlexBaseDesigner org) : base(org)
        {
            _finalDisplacementWithRespectToOrigin = Point3.Invalid;
            _originalDisplacementWithRespectToOrigin = Point3.Invalid;
            _finalOrientation = Vector3.Invalid;
            _originalOrientation = Vector3.Invalid;
        }

        protected CmdD3DAlignCoordinateSystemsVisualR(IGraphicsControl ctrl) : base(ctrl) { }

        protected override string DescriptionKey
        {
            get { return "CS2CS"; }
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // This is the source pick, which has no immediate callback. String concatenation makes
            // its key "CS2CS1" and the target's key "CS2CS2".
            yield return new RenderableAndItsReferencePointAndDirectionRequest(this, "CSSource",
                FirstPhaseCallback,
                null,
                OperatorType.OpInputPositionCoordinateSystem)
                { DescriptionLRSKey = DescriptionKey + 1 };

            yield return new RenderableAndItsReferencePointAndDirectionRequest(this, "CSTarget",
                SecondPhaseCallback,
                SecondPhaseImmediateCallback,
                OperatorType.OpInputPositionCoordinateSystem,
                false, // even if you point at the same thing, this IS meaningful here
                true) // it automatically lead to alignment => so this is a last DataRequest
                { DescriptionLRSKey = DescriptionKey + 2 };
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DAlignCoordinateSystemsVisualR((FlexBaseDesigner)_org);
        }

        protected override void InitializeTransformation(object inputData)
        {
            // Expects the source pick's data. Its world point and direction are stored before the
            // base initialization runs with the same input.
            RenderableAndItsReferencePointAndDirectionData renRefPosDir = inputData as RenderableAndItsReferencePointAndDirectionData;
            _masterOfSelectedRenderable = renRefPosDir.Renderable;
            _originalDisplacementWithRespectToOrigin = renRefPosDir.ReferencePointWorldCoordinates;
            _originalOrientation = renRefPosDir.ReferenceDirectionWorldCoordinates;

            base.InitializeTransformation(inputData);
        }

        protected override void ApplyTransformCommand(Matrix4 transformation)
        {
            // Wraps one CmdD3DTransform on _occurrenceToAlign in a new multi-command handler with
            // tree view updating on, and executes it at once.
            _multiCommandHandler = new CmdOccMultiCmdHandler(_org, true, true, false)
            {
                HandleTreeviewUpdate = true,
            };
            CmdD3DTransform transformCmd = new CmdD3DTransform(_org, _occurrenceToAlign, new Matrix4Transform(transformation), false, false, false)
            {
                SelectCommandPanelOnStart = false
            };
            _multiCommandHandler.AddCommand(transformCmd, true);
            _multiCommandHandler.Execute();
        }

        protected override bool ComputeTransformation(object inputData)
        {
            RenderableAndItsReferencePointAndDirectionData renRefPosDir = inputData as RenderableAndItsReferencePointAndDirectionData;

            if (renRefPosDir == null || _masterOfSelectedRenderable == null)
            {
                return false;
            }

            Graphics.Geometrics.SceneNode endSceneNode = _masterOfSelectedRenderable.Node;

            _finalDisplacementWithRespectToOrigin = renRefPosDir.ReferencePointWorldCoordinates;
            _finalOrientation = renRefPosDir.ReferenceDirectionWorldCoordinates;

            // Despite its name, actualTransformationInParentCoords ends up as the node's world
            // matrix with its own scale divided out: the local matrix times the inverse scale,
            // premultiplied by the parent's world matrix.
            Matrix4 parentWorldMatrix = endSceneNode.Parent.NetMatrix;
            Matrix4 scaleMatrix = Matrix4.FromScale(endSceneNode.Scale);
            Matrix4 actualTransformationInParentCoords = endSceneNode.Matrix;
            actualTransformationInParentCoords *= scaleMatrix.Inverse();

            actualTransformationInParentCoords = parentWorldMatrix * actualTransformationInParentCoords;

            // Builds a diagonal matrix that scales each world axis by the matching AxisReversal
            // component; a component of -1 would mirror that axis.
            Matrix4 axisReversalMatrix = Matrix4.Identity;
            axisReversalMatrix[0, 0] = renRefPosDir.AxisReversal.x;
            axisReversalMatrix[1, 1] = renRefPosDir.AxisReversal.y;
            axisReversalMatrix[2, 2] = renRefPosDir.AxisReversal.z;
            // The node's current orientation is applied first, then the source orientation is
            // undone, then the target orientation is applied, and the axis reversal comes last.
            _finalTransformation = axisReversalMatrix * (Matrix4.FromRotation(_finalOrientation) *
                Matrix4.FromRotation(_originalOrientation).Inverse() * Matrix4.FromRotation(endSceneNode.Orientation));

            // The translation makes the source point, taken into the node's unscaled local frame,
            // land on the target point expressed in parent coordinates.
            _finalTransformation.Translation = parentWorldMatrix.Inverse() * _finalDisplacementWithRespectToOrigin -
                _finalTransformation * actualTransformationInParentCoords.Inverse() * _originalDisplacementWithRespectToOrigin;

            // Scale goes on the right, so the node's own scale acts first in local space and the
            // rotation and translation above stay unscaled.
            _finalTransformation *= scaleMatrix;

            // The ghost matrix works wholly in world space, without the node's orientation.
            // Example: equal orientations and AxisReversal (1,1,1) give an identity rotation, so
            // source (1,0,0) and target (4,2,0) yield translation (3,2,0).
            _finalGhostNodeTransformation = axisReversalMatrix * (Matrix4.FromRotation(_finalOrientation) *
                Matrix4.FromRotation(_originalOrientation).Inverse());

            _finalGhostNodeTransformation.Translation = _finalDisplacementWithRespectToOrigin -
                _finalGhostNodeTransformation * _originalDisplacementWithRespectToOrigin;

            if (_finalTransformation.IsValid() && _finalGhostNodeTransformation.IsValid())
            {
                return true;
            }
            else
            {
                return false;
            } 
        }
    }
}
