using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// This class wraps the occurrence of a leading part endpoint in the workdesk part of the project. 
    /// </summary>
    public class OccWdLeadingPartEndPoint : BaseWdEndPoint, IOccLeadingPartEndPoint
    {
        /// <summary>
        /// The collection of all user defined properties associated with this occurrence in the workdesk.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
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

        /// <summary>
        /// Indicates whether this object remains unchanged when you drag the leading part.
        /// </summary>
        public BooleanProperty Anchored
        {
            get
            {
                return this.GetAnchored();
            }
            set
            {
                // A null value is rejected here, before the setter runs, so a missing property
                // never reaches the stored occurrence.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetAnchored(value);
            }
        }

        /// <summary>
        /// Indicates whether it is considered for 3D export or not.
        /// </summary>
        public BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }
        }

        /// <summary>
        /// Only the ID is kept. Every access looks the occurrence up again by this ID, so the
        /// wrapper never holds a stale reference.
        /// </summary>
        internal OccWdLeadingPartEndPoint(string id) : base(id)
        {
        }

        /// <summary>
        /// Checks run in order: API state, then lookup, then registration. Each failure has its own
        /// exception type, so callers can tell a project that is not loaded from an unknown ID or a
        /// deleted part.
        /// </summary>
        internal OccEndPointLeadingPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
            }
            // The cast gives null when the ID belongs to a different occurrence type. That case is
            // then reported the same way as an unknown ID.
            OccEndPointLeadingPart occEndPointLeadingPart = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccEndPointLeadingPart;
            if (occEndPointLeadingPart == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.", null);
            }
            // An occurrence can still be found by ID after it has been removed from its organizer.
            // This check stops the wrapper from reading or writing a deleted part.
            if (!occEndPointLeadingPart.ParentOrganizer.IsOccRegistered(occEndPointLeadingPart))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.", null);
            }
            return occEndPointLeadingPart;
        }

        /// <summary>
        /// The ID is copied back from the object because it may differ from the one used for the
        /// lookup. Later accesses then use the current ID.
        /// </summary>
        internal void HpdAccessEnd(OccEndPointLeadingPart hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
