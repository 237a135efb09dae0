/*
 * Holds a picked renderable together with a reference point and the mouse position in world
 * coordinates, and requests them through a key-point position operator on the command's graphics
 * view. Both points start as Point3.Invalid, so IsValid fails until an operator or a replayed
 * input supplies a renderable and both points. ConvertToObject and ConvertToInput move the data to
 * and from the recorded RenderableAndItsReferencePointInput, with the renderable identified by
 * name, type name and ID.
 */
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Operators.InputOperators.GraphicsControl;
using QUADATO.Harness.Graphics.Interfaces;
using DataRequest = QUADATO.Harness.Core.Commands.Recordable.DataRequest<QUADATO.Harness.Actuator.DataRequests.RenderableAndItsReferencePointData>;

namespace QUADATO.Harness.Actuator.DataRequests
{
    /// <summary>
    /// Data storage for renderable and its reference point.
    /// </summary>
    public class RenderableAndItsReferencePointData
    {
        #region Private Fields

        /// <summary>
        /// Stores the renderable.
        /// </summary>
        private ITransformRenderable _renderable;

        /// <summary>
        /// Reference point in world coordinates.
        /// </summary>
        private Point3 _referencePointWorldCoordinates = Point3.Invalid;

        /// <summary>
        /// Mouse position in world coordinates.
        /// </summary>
        private Point3 _mousePositionWorldCoordinates = Point3.Invalid;

        #endregion

        #region Public Methods

        public RenderableAndItsReferencePointData()
        {
        }

        /// <summary>
        /// Renderable for which the reference point is configured.
        /// </summary>
        public ITransformRenderable Renderable
        {
            get => _renderable;
            set => _renderable = value;
        }

        /// <summary>
        /// Reference point in world coordinates.
        /// </summary>
        public Point3 ReferencePointWorldCoordinates
        {
            get => _referencePointWorldCoordinates;
            set => _referencePointWorldCoordinates = value;
        }

        /// <summary>
        /// Mouse position in world coordinates.
        /// </summary>
        public Point3 MousePositionWorldCoordinates
        {
            get => _mousePositionWorldCoordinates;
            set => _mousePositionWorldCoordinates = value;
        }

        /// <summary>
        /// Checks whether data is valid.
        /// </summary>
        /// <returns>True if the data is valid, false otherwise.</returns>
        public virtual bool IsValid()
        {
            // Uses the backing fields directly. The direction subclass overrides this and reads
            // the same values through the properties instead.
            return (_renderable != null) && _referencePointWorldCoordinates.IsValid() &&
                    _mousePositionWorldCoordinates.IsValid();
        }

        #endregion
    }

    public class RenderableAndItsReferencePointRequest :
        BaseWithCameraRequest<RenderableAndItsReferencePointData>, IDataRequestConvertor
    {
        private readonly FlexBaseOrganizer _org;
        /// <summary>
        /// The organizer is taken only from an Occ command. For other requestors _org stays null
        /// and is passed to the operator as null.
        /// </summary>
        public RenderableAndItsReferencePointRequest(IRecordableCommand requestor, string name,
            DataRequest.InputHandler callback,
            DataRequest.InputHandler immediateCallback = null) : base(requestor, name, callback, immediateCallback)
        {
            WithGraphicsControl = true;
            if (requestor is IRecordableOccCommand recordableOccCommand)
            {
                _org = recordableOccCommand.Organizer;
            }
        }

        public Matrix4 Transformation { get; set; }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            // No operator is produced when graphics control is off or the requestor is not a
            // graphics command; the sequence is then empty.
            if (WithGraphicsControl && Requestor is IRecordableGraphicsCommand recordableGraphicsCommand)
            {
                yield return
                    new OpInputPositionKeyPoint(recordableGraphicsCommand,
                        _org, true, ClipToXY);
            }
        }

        public override bool IsValueAcceptable(object input)
        {
            // Only the type is checked, so a value whose renderable or points are missing is still
            // accepted.
            return (input is RenderableAndItsReferencePointData);
        }

        public object ConvertToObject(Input input)
        {
            if (!(input is RenderableAndItsReferencePointInput rrpDataIn))
            {
                return null;
            }

            var data = new RenderableAndItsReferencePointData();
            // The mouse position and the reference point are each converted through InputConvertor
            // and cast, so each cast needs a Point3 result.
            var point3D = (Point3) InputConvertor.ToObject(rrpDataIn.MousePosition);
            data.MousePositionWorldCoordinates = point3D;
            point3D = (Point3) InputConvertor.ToObject(rrpDataIn.PointPosition);
            data.ReferencePointWorldCoordinates = point3D;
            // find object with ID:
            if (rrpDataIn.Renderable == null)
            {
                return data;
            }

            // Cache entries are matched on the exact runtime type resolved from the recorded type
            // name, plus Name and ID. The first hit is kept, and a hit that is not an
            // ITransformRenderable becomes null.
            data.Renderable = RenderableConfig.RenderableCache.Enumerator()
                .FirstOrDefault(rnd =>
                    rnd.GetType() == BaseRenderable_New.GetTypeByName(rrpDataIn.Renderable.Type) &&
                    rnd.Name == rrpDataIn.Renderable.Name && rnd.ID == rrpDataIn.Renderable.ID) as ITransformRenderable;
            return data;
        }

        public Input ConvertToInput(object data)
        {
            if (!(data is RenderableAndItsReferencePointData rrpData))
            {
                return null;
            }

            // Records the renderable by name, runtime type name and ID, together with both points,
            // so ConvertToObject can find it again in the cache.
            return new RenderableAndItsReferencePointInput(rrpData.Renderable.Name, rrpData.Renderable.GetType().Name,
                rrpData.Renderable.ID,
                rrpData.ReferencePointWorldCoordinates, rrpData.MousePositionWorldCoordinates);
        }
    }
}
