/*
 * Wraps a Workdesk 3D surface protection occurrence by ID and resolves the OccSurfaceProtection
 * core object on demand. HpdAccessBegin checks API state, existence, type and registration before
 * returning the object, and HpdAccessEnd copies the core ID back into the wrapper. User-defined
 * properties go through the shared extension.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.ApiProperties;
using System.Collections.Generic;
using QUADATO.Harness.API.Occurrences.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a 3D surface protection occurrence.
    /// </summary>
    public class OccWdSurfaceProtection : BaseWdSurfaceProtection
    {
        /// <summary>
        /// Gets or sets the collection of user-defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return Common.UserDefinedPropertiesExtension.GetUserDefinedProperties(this); }
            set { Common.UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value); }
        }


        internal OccWdSurfaceProtection(string id) :
            base(id)
        {

        }

        /// <summary>
        /// Same guard order as the other wrappers. The as cast turns an occurrence of another core
        /// type into null, reported as ObjectInvalidException, and the null check has to come
        /// before ParentOrganizer is used.
        /// </summary>
        internal OccSurfaceProtection HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            OccSurfaceProtection hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccSurfaceProtection;
            if (hpdObject == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdObject;
        }

        /// <summary>
        /// A null argument leaves _ID unchanged; otherwise the wrapper adopts the core object's
        /// current ID.
        /// </summary>
        internal void HpdAccessEnd(OccSurfaceProtection hpdObject)
        {
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
