/*
 * Exposes a cavity seal accessory occurrence through the API, holding only its string ID and
 * looking up the OccCavitySealEC object again on every property read. CavitySize and Diameter
 * follow the same sequence: HpdAccessBegin validates the API state, the ID lookup and the
 * registration. The raw value is then wrapped in a LengthProperty, and HpdAccessEnd copies the
 * object's ID back to _ID. Each read is an independent lookup, so reading both properties in a row
 * fetches the object twice and can see different states if the document changes in between.
 * User-defined properties are delegated to base class helpers.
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
    /// Represents a cavity seal accessory occurrence in the workdesk.
    /// </summary>
    public class OccWdCavitySealAccessory : BaseWdAccessoryOccurrence, IOccCavitySealAccessory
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
                // Failures from the lookup or the read are passed to
                // ExceptionResolver.ResolveAllExceptions, and the exception it returns is thrown
                // instead.
                try
                {
                    OccCavitySealEC hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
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

        /// <summary>
        /// Gets the diameter interval of the occurrence.
        /// </summary>
        /// <value>Diameter interval.</value>
        public LengthProperty Diameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    // Diameter is read from the object's DiameterInterval value and wrapped as a
                    // single LengthProperty.
                    OccCavitySealEC hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObj.DiameterInterval);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

		internal OccWdCavitySealAccessory(string id) : base(id)
		{
		}

        internal OccCavitySealEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Throws before any lookup if the API is not initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An ID that names an occurrence of another type casts to null and is reported the
            // same way as an ID that is not found.
            OccCavitySealEC dObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as ProjectCore.Occurrences.Designer.OccCavitySealEC;
            if (dObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // A found object that is no longer registered with its organizer has been deleted from
            // the document and gets OccurrenceDeletedException.
            if (!dObj.ParentOrganizer.IsOccRegistered(dObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return dObj;
        }

        internal void HpdAccessEnd(OccCavitySealEC hpdObject)
        {
            // The ID is copied back only for a non-null object.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
	}
}
