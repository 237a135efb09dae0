/*
 * Requests a snapped placement, which is a transformation with an optional master occurrence and
 * reference plane, through a panel position operator and a meta-geometry operator on the graphics
 * view. The bounding box, grip handles and matching mounting points come from callbacks that are
 * invoked each time CreateOperators runs, so they reflect the command's state at that moment.
 * ConvertToObject rebuilds the data from a recorded SnappedPositionInput by finding the occurrence
 * in the organizer.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Actuator.Commands.Designer;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Actuator.Operators.InputOperators.ActionPanel;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.Interfaces;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.Actuator.DataRequests
{
    public class SnappedPositionRequest : BaseWithCameraRequest<SnappedPositionData>, IDataRequestConvertor
    {
        private readonly FlexBaseOrganizer _org;
        /// <summary>
        /// getBB is invoked whenever the graphics operator is built. The handle and mounting-point
        /// callbacks may be null, and defaults are then used instead.
        /// </summary>
        private readonly Func<Box> _getBB;
        private readonly Func<IEnumerable<GripPointInfo>> _getHandles;
        private readonly Func<string[]> _matchingMountingPoints;

        public float Offset { get; set; }
        public bool AllowRotation { get; set; }
        public bool AllowPanelXYZ { get; set; }

        public SnappedPositionRequest(IRecordableCommand requestor, string name,
            DataRequest<SnappedPositionData>.InputHandler callback, Func<Box> getBB,
            Func<IEnumerable<GripPointInfo>> getHandleTrans,
            DataRequest<SnappedPositionData>.InputHandler immediateCallback = null, Func<string[]> matchingMountingPoints = null) : base(requestor, name, callback, immediateCallback)
        {
            _getBB = getBB;
            _getHandles = getHandleTrans;
            _matchingMountingPoints = matchingMountingPoints;
            // Rotation and the panel XYZ operator are enabled by default. They can be switched off
            // through the properties before the operators are created.
            WithCommandPanel = true; //needed for OpInputPosition
            WithGraphicsControl = true;
            AllowRotation = true;
            AllowPanelXYZ = true;
            // A requestor that is not an Occ command returns here and leaves _org null. Offset
            // then keeps its default of zero, the same value that is set below.
            if (!(requestor is IRecordableOccCommand recordableOccCommand))
            {
                return;
            }

            _org = recordableOccCommand.Organizer;
            //Default values:
            Offset = 0.0f;
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            var cmdGraph = Requestor as IRecordableGraphicsCommand;
            if (WithCommandPanel && AllowPanelXYZ) //This option can be used for accessing OpInputPosition - click
            {
                yield return new Operators.InputOperators.ActionPanel.OpInputPosition(Requestor, !ClipToXY); //see also OpFixture1
            }

            if (WithGraphicsControl && cmdGraph != null)
            {
                // Without a handle callback the origin handle is the only grip, and without a
                // mounting-point callback an empty array is passed. Camera, offset and rotation
                // settings are copied at creation, so later property changes affect only newly
                // created operators.
                yield return new OpInputPositionMetaGeometry(cmdGraph, _org, _getBB(),
                    ClipToXY, _getHandles != null ? _getHandles() : new[] {GripPointInfo.OriginHandle}, _matchingMountingPoints?.Invoke() ?? new string[0])
                    {HandleCamera = HandleCamera, OrbitOnShift = OrbitOnShift, Offset = Offset, AllowRotation = AllowRotation};
            }
        }

        public override bool IsValueAcceptable(object input)
        {
            // Accepts only data whose transformation is valid; the occurrence and the plane are
            // optional.
            return input is SnappedPositionData data && data.Transformation.IsValid();
        }

        public object ConvertToObject(Input input)
        {
            if (!(input is SnappedPositionInput solidSpace))
            {
                return null;
            }

            var data = new SnappedPositionData
            {
                Transformation = solidSpace.Position.TransformationMatrix,
                MasterOccurrence = OccurrenceRequest.FindOccurrence(solidSpace.MasterOccurrence, _org)
            };

            // The plane, point and offset are restored only when the occurrence was found and a
            // reference plane was recorded. Otherwise only the transformation and the occurrence
            // are set.
            if (data.MasterOccurrence == null || solidSpace.MasterRefPlane == null)
            {
                return data;
            }

            var point3D = (Point3) InputConvertor.ToObject(solidSpace.MasterRefPlane.PlanePoint);
            // The normal is recorded as a point and converted to a vector before the plane is
            // built from the normal and the point.
            var normal = ((Point3) InputConvertor.ToObject(solidSpace.MasterRefPlane.PlaneNormal))
                .ToVector3();
            data.Plane = new Plane(normal, point3D);
            data.PlanePoint = point3D;
            data.Offset = (float) solidSpace.MasterRefPlane.Offset;
            return data;
        }

        public Input ConvertToInput(object data)
        {
            var snappedPosData = data as SnappedPositionData;

            return snappedPosData == null
                ? null
                : RecordableCommandsUtil.GetSnappedPositionInput(snappedPosData.MasterOccurrence,
                    snappedPosData.Plane,
                    snappedPosData.PlanePoint, snappedPosData.Offset, snappedPosData.Transformation);
        }
    }
}
