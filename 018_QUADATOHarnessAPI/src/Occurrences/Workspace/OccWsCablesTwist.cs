using System;
using System.Collections.Generic;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using IControlPath = QUADATO.Harness.API.Occurrences.Interfaces.IControlPath;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Represents a Cables Twist object.
    /// <para>Applies to wires</para>
    /// </summary>
    public partial class OccWsCablesTwist : BaseWsOccurrence, IOccCablesTwist, ICableSublayer, IControlPathWithEnds, IReconnectable, IControlPath
    {
        internal OccWsCablesTwist(string id) : base(id) { }

        /// <summary>
        /// Checks run in this order: API state, then ID lookup, then registration. A missing object
        /// therefore reports ObjectInvalidException and a deleted one OccurrenceDeletedException.
        /// </summary>
        internal QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCablesTwistGraph HpdAccessBegin(ApiDataReaderRequest dataRequest = ApiDataReaderRequest.Common

        )
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The lookup is by the cached ID; an object of another type under that ID becomes null
            // and is reported as not existing.
            var requestedObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Designer.OccCablesTwistGraph;
            if (requestedObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object can still resolve by ID after removal, so registration with its organizer
            // is checked as well.
            if (!requestedObject.ParentOrganizer.IsOccRegistered(requestedObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return requestedObject;
        }

        internal void HpdAccessEnd(QUADATO.Harness.ProjectCore.Occurrences.Designer.OccCablesTwistGraph hpdObject)
        {
            if (hpdObject != null)
            {
                // The cached ID is refreshed from the live object after each access, so later
                // lookups use the object's current ID.
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Reconnects the specified pins of array of wires.
        /// </summary>
        public void Reconnect(IPinBase from, IPinBase to)
        {
            try
            {
                this.ReconnectTwist(from, to);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Returns all connected IPinBase objects to this object.
        /// </summary>
        public IEnumerable<IPinBase> GetConnectedPins()
        {
            List<IPinBase> apiPinList = new List<IPinBase>();

            try
            {
                // The Full request is passed here, while the property accessors use the Common
                // default.
                var obj = HpdAccessBegin(ApiDataReaderRequest.Full);
                foreach (var node in obj.GetNodes())
                {
                    // A node need not have a pin, so connectedPin and its API wrapper can be null;
                    // those entries are dropped at the return.
                    var connectedPin = node.GetConnectedIOccPin(false);

                    var connectedApiPin = (IPinBase)_occFactory.GetApiOccurrence(connectedPin as BaseOccurrence);
                    apiPinList.Add(connectedApiPin);
                }

                HpdAccessEnd(obj);

                // Null wrappers are removed here, so the result can hold fewer pins than there are
                // nodes and may be empty.
                return apiPinList.WhereNotNull();
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e);
            }
        }

        /// <summary>
        /// Gets a list of control points of this path
        /// </summary>
        /// <returns>List of ControlPoints</returns>
        public IList<IControlPoint> GetControlPoints()
        {
            // The call goes through the interface explicitly so the IControlPath extension runs
            // rather than this method calling itself.
            return ((IControlPath)this).GetControlPointsOfPath();
        }

        /// <summary>
        /// This property is showing if the Log is at the top level or not. This property is working just for WS.
        /// Return value: 
        /// if True - TopLevel
        /// if False - not TopLevel
        /// </summary>
        public bool IsTopLayer
        {
            get => OccControlPathExtension.IsLayerOnTop(this);
        }
    }
}
