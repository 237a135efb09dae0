/*
 * Wraps a designer shared point, found by _ID, as a workdesk shared control point in the API, on
 * top of BaseWdEndPoint. Anchored, Position and Exportable3D pass through to shared Get/Set
 * helpers, and their setters hand the value to Validations.ValidateNonNullArguments before
 * applying it. HpdAccessBegin resolves the live OccSharedPoint and HpdAccessEnd copies its ID back
 * to _ID.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Occurrences.Interfaces;


using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;

using OccSharedPoint = QUADATO.Harness.ProjectCore.Occurrences.Designer.OccSharedPoint;
using HProject = QUADATO.Harness.ProjectCore;
using System.Linq.Expressions;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdSharedControlPoint : Workdesk.BaseWdEndPoint, IOccSharedPoint
    {

        /// <summary>
        /// UserDefinedProperties is the only setter in this class whose value is not passed to the
        /// non-null check.
        /// </summary>
        public override System.Collections.Generic.IList<Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }
        public BooleanProperty Anchored
        {
            
            get
            {
                return this.GetAnchored();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetAnchored(value);
            }
        }
        public TransformProperty<LengthProperty> Position
        {
            
            get
            {
                return this.GetPosition();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetPosition(value);
            }
        }
        public BooleanProperty Exportable3D
        {
            
            get
            {
                return this.GetExportable3D();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetExportable3D(value);
            }
        }
        /// <summary>
        /// Internal constructor; the given id is the key that HpdAccessBegin passes to
        /// SelfControler.FindInstance.
        /// </summary>
        internal OccWdSharedControlPoint(string id) : base(id)
        {
        }

        #region Legacy code

        /// <summary>
        /// Checks run in this order: the API is initialized, an object with this ID exists and is
        /// an OccSharedPoint, and it is still registered with its ParentOrganizer. The first
        /// failure throws HpdApiNotInitializedException, ObjectInvalidException or
        /// OccurrenceDeletedException respectively.
        /// </summary>
        internal OccSharedPoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != global::QUADATO.Harness.API.HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var hpdObject = global::QUADATO.Harness.ProjectCore.SelfControler<global::QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccSharedPoint;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }

        /// <summary>
        /// Keeps _ID in step with the shared point's ID after use; a null argument leaves _ID
        /// unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccSharedPoint hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
