/*
 * Exposes a cable accessory occurrence from the project core through the public API. Each property
 * getter looks up the core OccCableForkedEC object by the stored ID through HpdAccessBegin, wraps
 * one of its fields in an API property type, and then calls HpdAccessEnd to copy the object's ID
 * back into _ID. Apart from the user-defined properties, Length is the only writable property; its
 * setter changes Length_VH by reflection and then passes the old and new values to
 * InvokePropertyStorageCommand. Every accessor sends any exception through
 * ExceptionResolver.ResolveAllExceptions before rethrowing it, so callers see the resolver's
 * exception types rather than the raw ones.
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
    /// Instance of a cable accessory (hardware/fitting) placed somewhere in the workdesk.
    /// </summary>
    /// <seealso cref="IOccCableAccessory"/>
    public class OccWdCableAccessory : BaseWdAccessoryOccurrence, IOccCableAccessory
    {
        /// <summary>
        /// <see cref="BaseOccurrence.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Delegates to the shared extension, passing this occurrence; nothing is cached
                // here, so each get goes through the extension again.
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        /// <summary>
        /// <see cref="IOccCableAccessory.OutsideDiameter"/>
        /// </summary>
        public LengthProperty OutsideDiameter
        {
            get
            {
                try
                {
                    // The lookup throws if the API is not initialized, if the ID is unknown or
                    // belongs to another core type, or if the occurrence is no longer registered;
                    // see HpdAccessBegin.
                    OccCableForkedEC hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    LengthProperty value = new LengthProperty(hpdOccObj.OutsideDiameter);
                    // Reached only when the lookup and the wrapping succeed; if either throws,
                    // HpdAccessEnd is skipped and _ID keeps its previous value.
                    HpdAccessEnd(hpdOccObj);
                    return value;
                }
                catch (Exception ex)
                {
                    // Any exception is replaced by whatever the resolver returns, including the
                    // API-state and lookup exceptions thrown by HpdAccessBegin.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <see cref="IOccCableAccessory.ManufacturedLength"/>
        /// </summary>
        public LengthProperty ManufacturedLength
        {
            get
            {
                try
                {
                    OccCableForkedEC hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The manufactured length comes from the core field ProducedLength, not from
                    // Length_VH, which backs the Length property below.
                    LengthProperty value = new LengthProperty(hpdOccObj.ProducedLength);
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
        /// <see cref="IOccCableAccessory.Color"/>
        /// </summary>
        public ColorProperty Color
        {
            get
            {
                try
                {
                    OccCableForkedEC hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ColorProperty value = new ColorProperty(hpdOccObj.PG_Color);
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
        /// <see cref="IOccCableAccessory.Length"/>
        /// </summary>
        public LengthProperty Length
        {
            get
            {
                try
                {
                    OccCableForkedEC hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    LengthProperty value = new LengthProperty(hpdOccObj.Length_VH);
                    HpdAccessEnd(hpdOccObj);
                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Only the LengthProperty wrapper is checked for null; its content is turned
                    // into a ValueHolder by GetValueHolder below.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCableForkedEC hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old ValueHolder is captured before the write so that the storage command
                    // receives both the previous value and the new one.
                    Core.Props.ValueHolder oldValue = hpdOccObj.Length_VH;
                    Core.Props.ValueHolder newValue = value.GetValueHolder();
                    // The property is looked up by name on the runtime type; if no public property
                    // of that name exists, GetProperty returns null and SetValue throws, and the
                    // catch passes that exception to the resolver.
                    var property = hpdOccObj.GetType().GetProperty("Length_VH");
                    property.SetValue(hpdOccObj, newValue);
                    // Inherited EditorAttribute instances count too, because inherit is true. When
                    // none is found, componentName is the empty string; otherwise it is the
                    // property name, here Length_VH.
                    var propertyAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var componentName = property.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                    {
                        componentName = string.Empty;
                    }
                    // Called after the value is already set on the core object, with the property
                    // name, both values and the component name.
                    InvokePropertyStorageCommand(hpdOccObj, property.Name, oldValue, newValue, componentName);
                    HpdAccessEnd(hpdOccObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <see cref="IOccCableAccessory.MinBendingRadiusFactor"/>
        /// </summary>
        public DecimalProperty MinBendingRadiusFactor
        {
            get
            {
                try
                {
                    OccCableForkedEC hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The factor is read from MinBendRadius_VH and wrapped as a DecimalProperty,
                    // not as a length.
                    DecimalProperty value = new DecimalProperty(hpdOccObj.MinBendRadius_VH);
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
        /// <see cref="IOccCableAccessory.MaxVoltage"/>
        /// </summary>
        public VoltageProperty MaxVoltage
        {
            get
            {
                try
                {
                    OccCableForkedEC hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    VoltageProperty value = new VoltageProperty(hpdOccObj.MaxVoltage);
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
        /// Internal, so only code in this assembly creates these wrappers; the id is handed to the
        /// base constructor.
        /// </summary>
        internal OccWdCableAccessory(string id) : base(id)
        {
        }

        /// <summary>
        /// Checks run in a fixed order: API state first, then existence and type, then
        /// registration. The as-cast yields null both for an unknown ID and for an object that is
        /// not an OccCableForkedEC, so both cases give ObjectInvalidException.
        /// </summary>
        internal OccCableForkedEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccCableForkedEC hpdOccObj =
            ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCableForkedEC;

            if (hpdOccObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // A found object that is no longer registered with its ParentOrganizer is reported as
            // deleted rather than returned.
            if (!hpdOccObj.ParentOrganizer.IsOccRegistered(hpdOccObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccObj;
        }

        /// <summary>
        /// Copies the core object's ID into _ID so that later lookups use the ID the object
        /// currently has; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccCableForkedEC hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
