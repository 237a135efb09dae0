/*
 * Exposes a cavity plug accessory occurrence through the API. It keeps only the string ID and
 * looks up the underlying OccCavityPlugEC object again on each access. CavitySize calls
 * HpdAccessBegin, which checks the API state, finds the object by ID and confirms it is still
 * registered with its organizer. It then wraps the raw size in a LengthProperty and calls
 * HpdAccessEnd, which copies the object's ID back into _ID. User-defined properties are passed to
 * base class helpers.
 */
using System;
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
    /// Represents a cavity plug accessory occurrence in the workdesk.
    /// </summary>
	public class OccWdCavityPlugAccessory : BaseWdAccessoryOccurrence, IOccCavityPlugAccessory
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

        /// <summary>
        /// Gets the cavity size of the occurrence.
        /// </summary>
        /// <value>Cavity size.</value>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty result;
                // Any exception, including those thrown by the checks in HpdAccessBegin, is passed
                // to ExceptionResolver.ResolveAllExceptions and the result is thrown. When
                // HpdAccessBegin fails, HpdAccessEnd is not reached and _ID stays unchanged.
                try
                {
                    OccCavityPlugEC hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObj.CavitySize);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

		internal OccWdCavityPlugAccessory(string id) : base(id)
		{
		}

        internal OccCavityPlugEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The state check comes first, so no lookup is attempted while the API is not
            // initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast gives null both when no instance has this ID and when the instance is
            // another occurrence type, so both cases end in the ObjectInvalidException below.
            OccCavityPlugEC dObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as ProjectCore.Occurrences.Designer.OccCavityPlugEC;
            if (dObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An object that is found may still have been deleted from its document, so its
            // registration with the parent organizer is checked as well.
            if (!dObj.ParentOrganizer.IsOccRegistered(dObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return dObj;
        }

        internal void HpdAccessEnd(OccCavityPlugEC hpdObject)
        {
            // Refreshes _ID from the object that was just read; a null argument leaves it as it
            // is.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
	}
}
