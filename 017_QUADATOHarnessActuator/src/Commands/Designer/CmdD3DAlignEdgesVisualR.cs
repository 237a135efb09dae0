/*
 * Aligns an occurrence so that a source edge picked on it lies along a picked target edge and
 * passes through the target reference point. The first request captures the source edge, and
 * InitializeTransformation keeps its world point, its direction and the renderable.
 * ComputeTransformation, given the target edge, builds the node matrix and a ghost matrix, and
 * fails when no renderable was stored or either result is invalid. ApplyTransformCommand executes
 * a matrix through a transform command in a multi-command handler.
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
    public class CmdD3DAlignEdgesVisualR : CmdD3DAlignHelpersVisualR
    {
        /// <summary>
        /// The original point and direction come from the first pick; the translated point and
        /// rotated direction come from the target pick.
        /// </summary>
        private Point3 _originalReferencePointPosition;
        private Point3 _translatedReferencePointPosition;
        private Vector3 _originalReferenceDirection;
        private Vector3 _rotatedReferenceDirection;

        public CmdD3DAlignEdgesVisualR() { }

        public CmdD3DAlignEdgesVisualR(FlexBaseDesigner org) : base(org)
        {
            _translatedReferencePointPosition = Point3.Invalid;
            _originalReferencePointPosition = Point3.Invalid;
            _rotatedReferenceDirection = Vector3.Invalid;
            _originalReferenceDirection = Vector3.Invalid;
        }

        protected CmdD3DAlignEdgesVisualR(IGraphicsControl ctrl) : base(ctrl) { }

        protected override string DescriptionKey
        {
            get { return "Edge2Edge"; }
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new RenderableAndItsReferencePointAndDirectionRequest(this, "EdgeSource",
                FirstPhaseCallback,
                null,
                OperatorType.OpInputPositionEdge)
            { DescriptionLRSKey = DescriptionKey + 1 };

            // This is the target pick, with an immediate callback; unlike the coordinate-system
            // command, it passes no extra flags.
            yield return new RenderableAndItsReferencePointAndDirectionRequest(
                this,
                "EdgeTarget",
                SecondPhaseCallback,
                SecondPhaseImmediateCallback,
                OperatorType.OpInputPositionEdge)
            {
                DescriptionLRSKey = DescriptionKey + 2
            };
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DAlignEdgesVisualR((FlexBaseDesigner)_org);
        }


        protected override void InitializeTransformation(object inputData)
        {
            RenderableAndItsReferencePointAndDirectionData renRefPosDir = inputData as RenderableAndItsReferencePointAndDirectionData;
            _masterOfSelectedRenderable = renRefPosDir.Renderable;
            _originalReferencePointPosition = renRefPosDir.ReferencePointWorldCoordinates;
            _originalReferenceDirection = renRefPosDir.ReferenceDirectionWorldCoordinates;

            base.InitializeTransformation(inputData);
        }

        protected override void ApplyTransformCommand(Matrix4 transformation)
        {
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

            _translatedReferencePointPosition = renRefPosDir.ReferencePointWorldCoordinates;
            _rotatedReferenceDirection = renRefPosDir.ReferenceDirectionWorldCoordinates;

            // FromRotation with two directions turns the source edge direction onto the target
            // one, and it is applied after the node's current orientation.
            _finalTransformation = Matrix4.FromRotation(_originalReferenceDirection, _rotatedReferenceDirection)  *
                Matrix4.FromRotation(endSceneNode.Orientation);

            // The ghost instead starts from the rotation of _originalGhostNodeTransformation, so
            // it is turned from its own stored pose.
            _finalGhostNodeTransformation = Matrix4.FromRotation(_originalReferenceDirection, _rotatedReferenceDirection)  *
                Matrix4.FromRotation(_originalGhostNodeTransformation.Rotation);

            Matrix4 parentWorldMatrix = endSceneNode.Parent.NetMatrix;
            Matrix4 scaleMatrix = Matrix4.FromScale(endSceneNode.Scale);
            Matrix4 actualTransformationInParentCoords = endSceneNode.Matrix;
            actualTransformationInParentCoords *= scaleMatrix.Inverse();

            // This becomes the node's world matrix without scale; its inverse takes the world
            // source point into the node's unscaled local frame.
            actualTransformationInParentCoords = parentWorldMatrix * actualTransformationInParentCoords;

            // The translation makes that local source point land on the target point in parent
            // coordinates. The scale is appended afterwards, on the right, so it acts first.
            _finalTransformation.Translation = parentWorldMatrix.Inverse() * _translatedReferencePointPosition - _finalTransformation *
                actualTransformationInParentCoords.Inverse() * _originalReferencePointPosition;

            _finalTransformation *= scaleMatrix;

            // The ghost translation is in world space. Example: equal directions and an identity
            // original ghost matrix with source (0,0,0) and target (2,0,1) give translation
            // (2,0,1).
            _finalGhostNodeTransformation.Translation = _translatedReferencePointPosition - _finalGhostNodeTransformation *
                _originalGhostNodeTransformation.Inverse() * _originalReferencePointPosition;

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
