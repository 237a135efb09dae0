/*
 * Exposes a clip point occurrence through the API by its string ID, resolving the underlying
 * object as an OccPointLeadingPart rather than a clip-specific type. The fill ratio and the
 * minimum and maximum diameters are read-only. Each is fetched by a fresh HpdAccessBegin, wrapped
 * in a PercentProperty or LengthProperty, and followed by HpdAccessEnd, which writes the object's
 * ID back to _ID. Anchored and the user-defined properties are delegated to base class helpers.
 * Every failure inside the read-only getters passes through ExceptionResolver.ResolveAllExceptions
 * before being thrown.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using HPD = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a clip point occurrence in the workdesk.
    /// </summary>
    public class OccWdClipPoint : BaseWdControlPoint, IOccClipPoint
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
        /// Gets or sets a value indicating whether the clip point is anchored.
        /// </summary>
        /// <value>True if the clip point is anchored, false otherwise.</value>
        public BooleanProperty Anchored
        {
            get
            {
                // Reading Anchored is left entirely to the base class helper GetAnchored.
                return this.GetAnchored();
            }

            set
            {
                // The null check runs here, outside any try block, so a null value is rejected
                // before SetAnchored is called.
                Validations.ValidateNonNullArguments(() => new[] { value });
                this.SetAnchored(value);
            }
        }

        /// <summary>
        /// Gets the currently filled percentage of the clip point.
        /// </summary>
        /// <value>Percentage value.</value>
        public PercentProperty CurrentlyFilled
        {
            get
            {
                PercentProperty result;
                // HpdAccessEnd is skipped when the lookup or the read throws, leaving _ID as it
                // was.
                try
                {
                    OccPointLeadingPart hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // CurrentlyFilled is the object's FillRatio wrapped as a percentage.
                    result = new PercentProperty(hpdObj.FillRatio);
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
        /// Gets the minimum diameter of the clip point.
        /// </summary>
        /// <value>Minimum diameter.</value>
        public LengthProperty MinDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccPointLeadingPart hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The minimum and maximum diameters come from the object's separate
                    // MinDiameter_VH and MaxDiameter_VH values, and each getter does its own
                    // lookup.
                    result = new LengthProperty(hpdObj.MinDiameter_VH);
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
        /// Gets the maximum diameter of the clip point.
        /// </summary>
        /// <value>Maximum diameter.</value>
        public LengthProperty MaxDiameter
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccPointLeadingPart hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObj.MaxDiameter_VH);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }
        }

		internal OccWdClipPoint(string id) : base(id)
		{
		}

        internal OccPointLeadingPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Any object that casts to OccPointLeadingPart passes this check. A missing ID or an
            // object of another type gives null and ObjectInvalidException.
            OccPointLeadingPart dObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as ProjectCore.Occurrences.Designer.OccPointLeadingPart;
            if (dObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // A found object that is no longer registered with its organizer is treated as
            // deleted.
            if (!dObj.ParentOrganizer.IsOccRegistered(dObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return dObj;
        }

        internal void HpdAccessEnd(OccPointLeadingPart hpdObject)
        {
            // Only a non-null object updates _ID.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
	}
}
