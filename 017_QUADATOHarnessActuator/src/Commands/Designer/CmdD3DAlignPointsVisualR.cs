/*
 * Moves one keypoint onto another and shows a ghost of the moved parts while the target is chosen.
 * The first request takes the source renderable and its reference point, and the second takes the
 * target point, with an immediate callback that moves the ghost as the pointer moves.
 * ComputeTransformation adds the offset between the two reference points to the starting matrices
 * of both the occurrence and the ghost. ApplyTransformCommand then runs a translation through a
 * new multi-command handler.
 */
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.DataRequests;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Auxiliary;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Common.Extensions;
using System.Linq;

namespace QUADATO.Harness.Actuator.Commands.Designer
{
	/// <summary>
	/// Aligns two keypoints, puting first one on top of the second one. Highlights ghost construction lines and keypoints during the process.
	/// </summary>
	public class CmdD3DAlignPointsVisualR : CmdD3DAlignHelpersVisualR
	{
		/// <summary>
		/// World position of the source reference point, taken in the first phase; all offsets are
		/// measured from it.
		/// </summary>
		private Point3 _originalReferencePointPosition;

		/// <summary>
		/// Latest target reference point, overwritten on every pointer update and on the final
		/// pick.
		/// </summary>
		private Point3 _translatedReferencePointPosition;

		#region Constructors
		/// <summary>
		/// Empty constructor needed for the creation of a clone.
		/// </summary>
		public CmdD3DAlignPointsVisualR()
		{ }

		/// <summary>
		/// Usual constructor.
		/// </summary>
		/// <param name="org">Designer organizer.</param>
		public CmdD3DAlignPointsVisualR(FlexBaseDesigner org) : base(org)
		{
			_translatedReferencePointPosition = Point3.Invalid;
			_originalReferencePointPosition = Point3.Invalid;
		}

		/// <summary>
		/// Usual constructor.
		/// </summary>
		/// <param name="ctrl">Graphic control.</param>
		protected CmdD3DAlignPointsVisualR(IGraphicsControl ctrl) : base(ctrl)
		{
		}
        #endregion

        #region Descriptions

        /// <summary>
        /// Description key for the designed keypoint in LRS-format.
        /// </summary>
        protected override string DescriptionKey => "csdKpt2Ktp";
        #endregion

        /// <summary>
        /// Overrides the base second-phase set, so the support lines are highlighted instead of the
        /// control points.
        /// </summary>
        protected override void AddToHighlightFilterForTheSecondPhase()
        {
            // get front end organizer
            _toFilter.AddRange(Organizer.GetOrganizerOccurrences().OfType<OccSupportLine>().SelectMany(scp => scp.GetRenderable().ChildrenFlat().Prepend(scp.GetRenderable())));
        }

        protected override IEnumerable<DataRequest> CreateDataRequests()
        {
            // Request keys are the description key followed by the phase number, "1" for the
            // source and "2" for the target.
            yield return new RenderableAndItsReferencePointRequest(this, "KeypointSource", FirstPhaseCallback, null) { DescriptionLRSKey = DescriptionKey + 1 };
            yield return new RenderableAndItsReferencePointRequest(this, "KeypointTarget", SecondPhaseCallback, SecondPhaseImmediateCallback) { DescriptionLRSKey = DescriptionKey + 2, };

        }

        protected override BaseRecordableCommand CreateClone()
        {
            // Built through the usual constructor, so the clone starts again at phase zero with
            // invalid positions.
            return new CmdD3DAlignPointsVisualR((FlexBaseDesigner)_org);
        }

        /// <summary>
        /// The renderable must be stored before the base call, because the base method looks up the
        /// occurrence and the original matrix from it.
        /// </summary>
        protected override void InitializeTransformation(object inputData)
        {
            var inData = inputData as RenderableAndItsReferencePointData;
            _masterOfSelectedRenderable = inData.Renderable;
            _originalReferencePointPosition = inData.ReferencePointWorldCoordinates;

            base.InitializeTransformation(inputData);
        }

        protected override void ApplyTransformCommand(Matrix4 transformation)
        {
            // create command
            _multiCommandHandler = new CmdOccMultiCmdHandler(_org,true,true,false) { HandleTreeviewUpdate = true };
            // Only the translation part of the matrix is used, so any rotation in it is dropped.
            CmdD3DTransform cmd = new CmdD3DTransform(_org, _occurrenceToAlign, transformation.Translation, TransformTypeDesigner.Translation, false, false, true) { SelectCommandPanelOnStart = false };
            _multiCommandHandler.AddCommand(cmd, true);

            _multiCommandHandler.Execute();
        }

        protected override bool ComputeTransformation(object inputData)
        {
            var data = inputData as RenderableAndItsReferencePointData;
            if (data == null || _masterOfSelectedRenderable == null)
                return false;

            _translatedReferencePointPosition = data.ReferencePointWorldCoordinates;

            // For example, a source at (1,2,0) and a target at (4,2,0) give an offset of (3,0,0).
            Vector3 difference = _translatedReferencePointPosition - _originalReferencePointPosition;

            // Both results start from the saved matrices, so repeated pointer updates never add
            // up.
            _finalTransformation = _originalTransformation;
            _finalTransformation.Translation += difference;

            _finalGhostNodeTransformation = _originalGhostNodeTransformation;
            _finalGhostNodeTransformation.Translation += difference;

            // When this returns false, the immediate callback hides the construction graphics and
            // puts the ghost back, and the final callback applies nothing.
            if (_finalTransformation.IsValid() && _finalGhostNodeTransformation.IsValid())
                return true;
            else
                return false;
        }
    }
}
