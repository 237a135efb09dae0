/*
 * Exposes a label occurrence through the API, passing its user defined properties and cable unit
 * to shared helpers. HpdAccessBegin checks that the API is initialized, that _ID resolves to a
 * core OccLabel and that the label is still registered, and throws a distinct exception for each
 * failure.
 */
namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System.Collections.Generic;
    using System.Linq;

    using QUADATO.Harness.API.ApiProperties;
    using QUADATO.Harness.API.Common;
    using QUADATO.Harness.API.Common.Enums;
    using QUADATO.Harness.API.Exceptions;
    using QUADATO.Harness.API.LibraryParts;
    using QUADATO.Harness.API.Occurrences.Interfaces;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;

    /// <summary>Represents label</summary>
    public class OccWdLabel : BaseWdLabel, IOccLabel
    {
        /// <summary>Gets user defined properties of this occurrence</summary>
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
        /// Gets the cable-unit which uses the occurrence.
        /// </summary>
        /// <returns>
        /// CableUnit which uses the occurrence.
        /// </returns>
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }
        
        /// <summary>
        /// Internal constructor; the id goes to BaseWdLabel and is the _ID used by HpdAccessBegin.
        /// </summary>
        internal OccWdLabel(string id) : base(id)
        {
        }

        internal OccLabel HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The `as` cast turns an ID that resolves to a non-label occurrence into the same
            // ObjectInvalidException as an unknown ID.
            var hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccLabel;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }
    }
}
