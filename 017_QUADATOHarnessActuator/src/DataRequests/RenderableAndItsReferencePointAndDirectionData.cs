/*
 * Extends the renderable-and-reference-point data with a direction, an offset and an axis-reversal
 * vector, and requests it through one of three graphics position operators chosen at construction.
 * ConvertToObject rebuilds the data from a recorded
 * RenderableAndItsReferencePointAndDirectionInput and looks the renderable up in the renderable
 * cache by type, name and ID. ConvertToInput flattens live data back into that input form.
 * IsValueAcceptable checks only the type, so any further validity is left to the data's own
 * IsValid.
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

namespace QUADATO.Harness.Actuator.DataRequests
{
    /// <summary>
    /// Data storage for renderable and its reference point.
    /// </summary>
    public class RenderableAndItsReferencePointAndDirectionData : RenderableAndItsReferencePointData
    {
        /// <summary>
        /// Reference direction in world coordinates.
        /// </summary>
        private Vector3 _referenceDirectionWorldCoordinates;

        /// <summary>
        /// Offset and axis reversal are not part of IsValid; they are copied through recording and
        /// replay as they are.
        /// </summary>
        private double _offset;
        private Vector3 _axisRversal;

        /// <summary>
        /// Reference direction in world coordinates.
        /// </summary>
        public Vector3 ReferenceDirectionWorldCoordinates
        {
            get => _referenceDirectionWorldCoordinates;
            set => _referenceDirectionWorldCoordinates = value;
        }

        public double Offset
        {
            get => _offset;
            set => _offset = value;
        }

        public Vector3 AxisReversal
        {
            get => _axisRversal;
            set => _axisRversal = value;
        }

        /// <summary>
        /// Checks whether data is valid.
        /// </summary>
        /// <returns>True if the data is valid, false otherwise.</returns>
        public override bool IsValid()
        {
            // Repeats the base conditions through the public properties and adds the direction.
            // Data missing any of the renderable, the point, the mouse position or the direction
            // is invalid.
            return (Renderable != null) && ReferencePointWorldCoordinates.IsValid() &&
                   MousePositionWorldCoordinates.IsValid() && ReferenceDirectionWorldCoordinates.IsValid();
        }
    }

    public class RenderableAndItsReferencePointAndDirectionRequest :
        BaseWithCameraRequest<RenderableAndItsReferencePointAndDirectionData>, IDataRequestConvertor
    {
        private readonly FlexBaseOrganizer _org;
        private OperatorType _operatorType;
        private bool _allowNormalFlipping;
        private bool _exposeActions;

        /// <summary>
        /// exposeActions turns on the command panel and is also passed to the coordinate-system
        /// operator, and graphics control is switched on here. The organizer is taken only from an
        /// Occ command; otherwise _org stays null and the operators receive null.
        /// </summary>
        public RenderableAndItsReferencePointAndDirectionRequest(IRecordableCommand requestor, string name,
            DataRequest<RenderableAndItsReferencePointAndDirectionData>.InputHandler callback,
            DataRequest<RenderableAndItsReferencePointAndDirectionData>.InputHandler immediateCallback = null,
            OperatorType operatorType = OperatorType.OpInputPositionEdge,
            bool allowNormalFlipping = false,
            bool exposeActions = false) : base(requestor, name, callback, immediateCallback)
        {
            _operatorType = operatorType;
            _allowNormalFlipping = allowNormalFlipping;
            _exposeActions = exposeActions;
            WithCommandPanel = _exposeActions;
            WithGraphicsControl = true;
            if (requestor is IRecordableOccCommand recordableOccCommand)
            {
                _org = recordableOccCommand.Organizer;
            }
        }

        public override IEnumerable<IUserInputOperator> CreateOperators()
        {
            if (WithGraphicsControl && Requestor is IRecordableGraphicsCommand recordableGraphicsCommand)
            {
                // Each operator type maps to one operator. Only the face operator gets the
                // flipping flag, and only the coordinate-system operator gets exposeActions. Any
                // other enum value yields no operator, and so does a requestor that is not a
                // graphics command.
                switch (_operatorType)
                {
                    case OperatorType.OpInputPositionEdge:
                        yield return
                            new OpInputPositionEdge(recordableGraphicsCommand, _org, true, ClipToXY);
                        break;
                    case OperatorType.OpInputPositionFace:
                        yield return
                            new OpInputPositionFace(recordableGraphicsCommand, _org, true, ClipToXY, _allowNormalFlipping);
                        break;
                    case OperatorType.OpInputPositionCoordinateSystem:
                        yield return new OpInputPositionCoordinateSystem(recordableGraphicsCommand, _org, true, ClipToXY, _exposeActions);
                        break;
                }
            }
        }

        public override bool IsValueAcceptable(object input)
        {
            return (input is RenderableAndItsReferencePointAndDirectionData);
        }

        public object ConvertToObject(Input input)
        {
            if (!(input is RenderableAndItsReferencePointAndDirectionInput rrpdDataIn))
            {
                return null;
            }

            var data = new RenderableAndItsReferencePointAndDirectionData();
            // Each geometric field is converted separately through InputConvertor and cast, so the
            // recorded values must convert to Point3 or Vector3 as shown.
            var point3D = (Point3) InputConvertor.ToObject(rrpdDataIn.MousePosition);
            data.MousePositionWorldCoordinates = point3D;
            point3D = (Point3) InputConvertor.ToObject(rrpdDataIn.PointPosition);
            data.ReferencePointWorldCoordinates = point3D;
            var vector = (Vector3) InputConvertor.ToObject(rrpdDataIn.Direction);
            data.ReferenceDirectionWorldCoordinates = vector;
            data.Offset = rrpdDataIn.Offset;
            var plane = (Vector3) InputConvertor.ToObject(rrpdDataIn.AxisReversal);
            data.AxisReversal = plane;

            // find object with ID:
            if (rrpdDataIn.Renderable == null)
            {
                return data;
            }
            
            // The lookup needs an exact runtime type match as well as equal Name and ID. A cached
            // item that matches but is not an ITransformRenderable, or no match at all, leaves
            // Renderable null.
            data.Renderable = RenderableConfig.RenderableCache.Enumerator()
                .FirstOrDefault(rnd =>
                    rnd.GetType() == BaseRenderable_New.GetTypeByName(rrpdDataIn.Renderable.Type) &&
                    rnd.Name == rrpdDataIn.Renderable.Name && rnd.ID == rrpdDataIn.Renderable.ID) as ITransformRenderable;
            return data;
        }

        public Input ConvertToInput(object data)
        {
            if (!(data is RenderableAndItsReferencePointAndDirectionData rrpdData))
            {
                return null;
            }

            // The renderable is recorded by name, runtime type name and ID, the same three keys
            // ConvertToObject matches on during replay.
            return new RenderableAndItsReferencePointAndDirectionInput(rrpdData.Renderable.Name, rrpdData.Renderable.GetType().Name, rrpdData.Renderable.ID,
                rrpdData.ReferencePointWorldCoordinates, rrpdData.MousePositionWorldCoordinates, rrpdData.ReferenceDirectionWorldCoordinates, rrpdData.AxisReversal, rrpdData.Offset);
        }
    }
}
