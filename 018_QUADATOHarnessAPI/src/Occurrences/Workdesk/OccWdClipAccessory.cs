/*
 * Exposes a clip accessory occurrence through the API by its string ID. It adds no properties
 * beyond user-defined properties, which go to base class helpers. HpdAccessBegin resolves the ID
 * to an OccClipEC object after checking the API state and confirming the object is still
 * registered. HpdAccessEnd copies that object's ID back to _ID.
 */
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
    /// Represents a clip accessory occurrence in the workdesk.
    /// </summary>
	public class OccWdClipAccessory : BaseWdAccessoryOccurrence, IOccClipAccessory
    {
        /// <summary>
        /// Gets or sets the user-defined properties of the occurrence.
        /// </summary>
        /// <value>List of user-defined properties.</value>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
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

		internal OccWdClipAccessory(string id) : base(id)
		{
		}

        internal OccClipEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast yields null for a missing ID or for an object of another type, and both
            // cases give ObjectInvalidException.
            OccClipEC dObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as ProjectCore.Occurrences.Designer.OccClipEC;
            if (dObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // A found object that is no longer registered with its organizer has been deleted from
            // the document.
            if (!dObj.ParentOrganizer.IsOccRegistered(dObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return dObj;
        }

        internal void HpdAccessEnd(OccClipEC hpdObject)
        {
            // A null argument leaves _ID unchanged.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
	}
}
