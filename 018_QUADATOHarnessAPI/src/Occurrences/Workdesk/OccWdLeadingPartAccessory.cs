/*
 * Wraps a leading-part accessory from the core project model, offering user-defined properties and
 * the access pair used to reach the core OccLeadingPartEC. HpdAccessBegin validates API state,
 * existence and registration for the stored ID, and HpdAccessEnd copies the core ID back.
 */
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.API.Common;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    public class OccWdLeadingPartAccessory : BaseWdAccessoryOccurrence, IOccLeadingPartAccessory
    {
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

        internal OccWdLeadingPartAccessory(string id)
            : base(id)
        {
        }

        /// <summary>
        /// The as cast gives null for a missing ID and for an object of another type, and both are
        /// reported as ObjectInvalidException. This check comes before the ParentOrganizer call,
        /// and an unregistered object raises OccurrenceDeletedException.
        /// </summary>
        internal OccLeadingPartEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccLeadingPartEC;
            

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
        /// With a null argument, _ID stays as it was.
        /// </summary>
        internal void HpdAccessEnd(ProjectCore.Occurrences.Designer.OccLeadingPartEC hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
