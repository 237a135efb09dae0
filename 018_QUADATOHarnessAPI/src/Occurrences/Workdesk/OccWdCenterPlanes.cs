/*
 * Exposes a center planes occurrence through the API by its string ID. It resolves the
 * OccCenterPlanes object on each access through HpdAccessBegin and writes its ID back through
 * HpdAccessEnd. Size can be read and written; a write sets the underlying property by reflection
 * and then reports the old and new values to InvokePropertyStorageCommand. User-defined properties
 * do not exist for this occurrence type, so both of their accessors throw.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a center planes occurrence in the workdesk.
    /// </summary>
    public class OccWdCenterPlanes : BaseWdOccurrence, IOccCenterPlanes
    {
        /// <summary>
        /// Gets or sets the user-defined properties of the occurrence.
        /// </summary>
        /// <value>List of user-defined properties.</value>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Always throws without touching the underlying object, passing a
                // PropertyDoesNotExistException and its type to
                // ExceptionResolver.ResolveAllExceptions.
                throw ExceptionResolver.ResolveAllExceptions(new PropertyDoesNotExistException("Property does not exist for this occurrence."), typeof(PropertyDoesNotExistException));
            }

            set
            {
                throw ExceptionResolver.ResolveAllExceptions(new PropertyDoesNotExistException("Property does not exist for this occurrence."), typeof(PropertyDoesNotExistException));
            }
        }

        /// <summary>
        /// Gets or sets the size of the occurrence.
        /// </summary>
        /// <value>Size.</value>
        public LengthProperty Size
        {
            get
            {
                LengthProperty result;
                // Any failure is converted through ExceptionResolver.ResolveAllExceptions;
                // HpdAccessEnd only runs after a successful read.
                try
                {
                    OccCenterPlanes hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObj.Size);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return result;
            }

            set
            {
                try
                {
                    // A null value is rejected before the object is looked up.
                    Validations.ValidateNonNullArguments(() => new[] { value });

                    OccCenterPlanes hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before the assignment below; reading it afterwards
                    // would return the new value.
                    ValueHolder oldValue = hpdObj.Size;
                    ValueHolder newValue = value.GetValueHolder();

                    // The property is set through its PropertyInfo so the same PropertyInfo can
                    // supply the name and attributes used below.
                    System.Reflection.PropertyInfo hpdPropertyInfo = hpdObj.GetType().GetProperty("Size");
                    hpdPropertyInfo.SetValue(hpdObj, newValue);

                    // When the property has no EditorAttribute, inherited ones included, an empty
                    // string is passed as the last argument instead of the property name.
                    object[] hpdAttributeArray = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string hpdPropName = hpdPropertyInfo.Name;
                    if (hpdAttributeArray == null || hpdAttributeArray.Length == 0)
                    {
                        hpdPropName = string.Empty;
                    }

                    // The storage command receives the property name, the old and new ValueHolder
                    // values, and the name chosen by the attribute check. It runs after the value
                    // is already set on the object.
                    this.InvokePropertyStorageCommand(hpdObj, hpdPropertyInfo.Name, oldValue, newValue, hpdPropName);
                    this.HpdAccessEnd(hpdObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal OccWdCenterPlanes(string id) : base(id)
        {
        }

        /// <summary>
        /// Fails in this order: the API is not initialized, no OccCenterPlanes exists with this ID,
        /// or the object is no longer registered with its organizer.
        /// </summary>
        internal OccCenterPlanes HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccCenterPlanes dObj = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as ProjectCore.Occurrences.Designer.OccCenterPlanes;
            if (dObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            if (!dObj.ParentOrganizer.IsOccRegistered(dObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return dObj;
        }

        internal void HpdAccessEnd(OccCenterPlanes hpdObject)
        {
            // Refreshes _ID from the object when one is given.
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
