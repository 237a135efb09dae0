/*
 * Places an occurrence upon a target face: the picked source face is turned to point against the
 * target face's direction and moved onto the target point, shifted by an offset along that new
 * direction. InitializeTransformation stores the source data together with the renderable.
 * ComputeTransformation, given the target pick, builds the node matrix in parent coordinates and a
 * world-space ghost matrix, and reports false when data is missing or either matrix is invalid.
 * ApplyTransformCommand runs a matrix as a transform command in a multi-command handler.
 */
using System.Collections.Generic;

using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;


namespace QUADATO.Harness.Actuator.Commands.Designer
{
    public class CmdD3DAlignFacesVisualR : CmdD3DAlignHelpersVisualR
    {
        /// <summary>
        /// The original point and normal come from the first pick; the translated point and the
        /// reversed target normal come from the second.
        /// </summary>
        private Point3 _originalReferencePointPosition;
        private Point3 _translatedReferencePointPosition;
        private Vector3 _originalReferenceDirection;
        private Vector3 _rotatedReferenceDirection;

        public CmdD3DAlignFacesVisualR() { }

        public CmdD3DAlignFacesVisualR(FlexBaseDesigner org) : base(org)
        {
            _translatedReferencePointPosition = Point3.Invalid;
            _originalReferencePointPosition = Point3.Invalid;
            _rotatedReferenceDirection = Vector3.Invalid;
            _originalReferenceDirection = Vector3.Invalid;
        }

        protected CmdD3DAlignFacesVisualR(IGraphicsControl ctrl) : base(ctrl) { }

        protected override string DescriptionKey
        {
            get { return "FaceToFaceWYSIWYG"; }
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            yield return new RenderableAndItsReferencePointAndDirectionRequest(this, "SurfaceSource", 
                FirstPhaseCallback, 
                null,  
                OperatorType.OpInputPositionFace)
            { DescriptionLRSKey = DescriptionKey + 1 };

            // Description is set directly instead of DescriptionLRSKey. The localized text for key
            // "FaceToFaceWYSIWYG2", with its built-in default, is formatted with the shortcut text
            // of the key bound to ReverseDirectionWhileAligning_Wsp.
            yield return new RenderableAndItsReferencePointAndDirectionRequest(
                this,
                "SurfaceTarget",
                SecondPhaseCallback,
                SecondPhaseImmediateCallback, 
                OperatorType.OpInputPositionFace, true)
            {
                Description = string.Format(LRS.Instance["Commands", DescriptionKey + 2, "Select target object (to be placed upon). Use \"N\" key to flip normal direction."],
                    LRS.Instance.ShortCut(StudioSettings.Instance.KeyMap[Core.MappableAction.ReverseDirectionWhileAligning_Wsp])) 
            };
        }

        protected override BaseRecordableCommand CreateClone()
        {
            return new CmdD3DAlignFacesVisualR((FlexBaseDesigner)_org);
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
            _rotatedReferenceDirection = -renRefPosDir.ReferenceDirectionWorldCoordinates; // we want to point inside the existing renderable

            // Turns the source normal onto the reversed target normal after the node's current
            // orientation; the ghost below uses its own stored rotation instead.
            _finalTransformation = Matrix4.FromRotation(_originalReferenceDirection, _rotatedReferenceDirection) * 
                Matrix4.FromRotation(endSceneNode.Orientation);

            _finalGhostNodeTransformation = Matrix4.FromRotation(_originalReferenceDirection, _rotatedReferenceDirection) * 
                Matrix4.FromRotation(_originalGhostNodeTransformation.Rotation);

            Matrix4 parentWorldMatrix = endSceneNode.Parent.NetMatrix;
            Matrix4 scaleMatrix = Matrix4.FromScale(endSceneNode.Scale);
            Matrix4 actualTransformationInParentCoords = endSceneNode.Matrix;
            actualTransformationInParentCoords *= scaleMatrix.Inverse();

            // This is the node's world matrix with scale removed; its inverse takes the world
            // source point into the node's unscaled local frame.
            actualTransformationInParentCoords = parentWorldMatrix * actualTransformationInParentCoords;

            // The target point is shifted by Offset along _rotatedReferenceDirection before it is
            // taken into parent coordinates. Example: Offset 2 and direction (0,0,-1) move target
            // (0,0,5) to (0,0,3).
            _finalTransformation.Translation = parentWorldMatrix.Inverse() * (_translatedReferencePointPosition + (float)renRefPosDir.Offset * _rotatedReferenceDirection) - _finalTransformation * 
                actualTransformationInParentCoords.Inverse() * _originalReferencePointPosition;

            // Scale is appended on the right so it is applied first, leaving the rotation and
            // translation in unscaled units.
            _finalTransformation *= scaleMatrix;

            // The ghost uses the same shifted target in world space, measured against the source
            // point seen through the inverse of the original ghost matrix.
            _finalGhostNodeTransformation.Translation = _translatedReferencePointPosition + (float)renRefPosDir.Offset * _rotatedReferenceDirection -
                _finalGhostNodeTransformation * _originalGhostNodeTransformation.Inverse() * _originalReferencePointPosition;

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
