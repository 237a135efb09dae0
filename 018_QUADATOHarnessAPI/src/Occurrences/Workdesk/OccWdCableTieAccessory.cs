/*
 * Exposes a cable tie accessory occurrence from the project core as read-only API properties. Each
 * getter resolves the core OccTieEC object from _ID through HpdAccessBegin, wraps one field
 * (Width_VH, Color or MaxDiameter_VH) in a LengthProperty or ColorProperty, and calls HpdAccessEnd
 * to store the object's ID back into _ID. Exceptions from any step pass through
 * ExceptionResolver.ResolveAllExceptions. Only the user-defined properties, which are delegated to
 * UserDefinedPropertiesExtension, can be written.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// This is to override the summary message in IntelliSense.
#pragma warning disable 1591

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System.Linq.Expressions;
    using Common;
    using Exceptions;
    using ApiProperties;
    using Common.Enums;
    using Interfaces;
    using LibraryParts;
    using ProjectCore.Occurrences.Designer;

    /// <summary>
    /// Instance of a cable tie (Cable Binder/Cable Strap - tie or clip) accessory (hardware/fitting) placed somewhere in the workdesk.
    /// </summary>
    /// <seealso cref="IOccCableTieAccessory"/>
    public class OccWdCableTieAccessory : BaseWdAccessoryOccurrence, IOccCableTieAccessory
    {
        /// <summary>
        /// <see cref="BaseOccurrence.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        /// <summary>
        /// <see cref="IOccCableTieAccessory.Width"/>
        /// </summary>
        public LengthProperty Width
        {
            get
            {
                try
                {
                    // Throws before anything is read if the API is not initialized or if the ID
                    // does not resolve to a registered OccTieEC.
                    OccTieEC hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    LengthProperty value = new LengthProperty(hpdOccObj.Width_VH);
                    // Skipped when the read above throws, which leaves _ID unchanged.
                    HpdAccessEnd(hpdOccObj);
                    return value;
                }
                catch (Exception ex)
                {
                    // The caller gets the resolver's exception instead of the raw one, and this
                    // holds for lookup failures as well.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <see cref="IOccCableTieAccessory.Color"/>
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    OccTieEC hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // This type reads the core field Color directly, while the cable accessory
                    // reads PG_Color.
                    ColorProperty value = new ColorProperty(hpdOccObj.Color);
                    HpdAccessEnd(hpdOccObj);
                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <see cref="IOccCableTieAccessory.MaximalDiameter"/>
        /// </summary>
        public LengthProperty MaximalDiameter
        {
            get
            {
                try
                {
                    OccTieEC hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    LengthProperty value = new LengthProperty(hpdOccObj.MaxDiameter_VH);
                    HpdAccessEnd(hpdOccObj);
                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal OccWdCableTieAccessory(string id) : base(id)
        {
        }

        /// <summary>
        /// Same checks as in the cable accessory, but the as-cast targets OccTieEC. An ID that
        /// belongs to another kind of core occurrence gives ObjectInvalidException, just as an
        /// unknown ID does.
        /// </summary>
        internal OccTieEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccTieEC hpdOccObj =
            ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccTieEC;

            if (hpdOccObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // A found object that its ParentOrganizer no longer holds as registered is reported
            // with OccurrenceDeletedException.
            if (!hpdOccObj.ParentOrganizer.IsOccRegistered(hpdOccObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccObj;
        }

        /// <summary>
        /// A null argument leaves _ID as it is; otherwise _ID takes the core object's current ID.
        /// </summary>
        internal void HpdAccessEnd(OccTieEC hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
