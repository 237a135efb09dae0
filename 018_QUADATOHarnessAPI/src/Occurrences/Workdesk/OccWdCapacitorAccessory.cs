/*
 * Exposes a capacitor accessory occurrence from the harness core model through API property
 * wrappers, finding the core OccCapacitorEC object again by its identifier on every access instead
 * of holding it. Each getter calls HpdAccessBegin, which checks API state, the ID lookup and
 * registration with the parent organizer. It then wraps one core value and calls HpdAccessEnd,
 * which copies the core object's ID back into _ID. RefDes is the only model property with a
 * setter: it writes the core property by reflection and then reports old and new values through
 * InvokePropertyStorageCommand. Every failure is passed through ResolveAllExceptions and the
 * result is thrown.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Collections.Generic;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Declares no fields of its own; every model member works from the inherited _ID and the core
    /// object found for it.
    /// </summary>
    public class OccWdCapacitorAccessory : BaseWdAccessoryOccurrence, IOccCapacitorAccessory
    {
        
        /// <summary>
        /// Gets or sets a collection of custom properties associated with this occurrence.
        /// </summary>
        public override IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors delegate to base-class helpers, so no core lookup or exception
            // wrapping happens here, unlike the model properties below.
            get
            {
                return this.GetUserDefinedProperties();
            }
            set
            {
                this.SetUserDefinedProperties(value);
            }
        }

    #region MODEL_ACCESS
        /// <summary>
        /// Text property mapped onto the core RefDes property, and the only model property in this
        /// class that can be written.
        /// </summary>
        public API.ApiProperties.TextProperty RefDes
        {
            get
            {
                API.ApiProperties.TextProperty value;
                try
                {
                    // Throws before any read if the API is not initialized or the occurrence is
                    // missing or deleted, so value is only assigned on success.
                    OccCapacitorEC hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new API.ApiProperties.TextProperty(hpdOccurrence.RefDes);
                    // Reached only when the read succeeded; on an exception the catch rethrows and
                    // _ID is not refreshed.
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    // Any exception, including those raised by HpdAccessBegin, goes through
                    // ResolveAllExceptions, and whatever that returns is thrown in place of the
                    // original.
                    throw e.ResolveAllExceptions();
                }
                return value;
            }
            set
            {
                try
                {
                    // Runs before the core lookup, so a null TextProperty is rejected without
                    // touching the model.
                    Validations.ValidateNonNullArguments(() => value);
                    OccCapacitorEC hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value has to be read before SetValue below; read afterwards, both
                    // values passed to InvokePropertyStorageCommand would be the new one.
                    var oldValue = hpdOccurrence.RefDes;
                    // The cast accepts a null Value but throws InvalidCastException if Value holds
                    // anything other than a string, which the catch then resolves.
                    var newValue = (string)value.Value;
                    // Looked up by name on the runtime type of the core object; if that type has
                    // no public RefDes property, GetProperty returns null and the SetValue call
                    // fails inside the try.
                    var propertyInfo = hpdOccurrence.GetType().GetProperty("RefDes");
                    propertyInfo.SetValue(hpdOccurrence, newValue);
                    // Inherited attributes count as well (second argument true). Example: if
                    // RefDes carries an EditorAttribute, customFunction stays "RefDes"; if it
                    // carries none, customFunction becomes an empty string.
                    var propertyMetadata = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var customFunction = propertyInfo.Name;
                    if (propertyMetadata == null || propertyMetadata.Length == 0)
                        customFunction = String.Empty;
                    // Called after the core value has already changed, with the property name, the
                    // captured old value, the new value and the custom-function name chosen above.
                    this.InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, customFunction);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Gets the size (VH)
        /// </summary>
        public API.ApiProperties.LengthProperty Size
        {
            get
            {
                API.ApiProperties.LengthProperty value;
                try
                {
                    OccCapacitorEC hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read from the core Size_VH property; a new wrapper is built from the current
                    // core value on every read.
                    value = new API.ApiProperties.LengthProperty(hpdOccurrence.Size_VH);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return value;
            }
        }

        /// <summary>
        /// based on BaseOccBaseEC.AddOnLength - FixedExtraLength property
        /// </summary>
        public API.ApiProperties.LengthProperty FixedExtraLength
        {
            get
            {
                API.ApiProperties.LengthProperty value;
                try
                {
                    OccCapacitorEC hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new API.ApiProperties.LengthProperty(hpdOccurrence.AddOnLength);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return value;
            }
        }

        /// <summary>
        /// Read-only text wrapper around the core PreferedPlating property, so the API name and the
        /// core name differ.
        /// </summary>
        public API.ApiProperties.TextProperty PreferredCoating
        {
            get
            {
                API.ApiProperties.TextProperty value;
                try
                {
                    OccCapacitorEC hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new API.ApiProperties.TextProperty(hpdOccurrence.PreferedPlating);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return value;
            }
        }

        /// <summary>
        /// Based on BaseOccBaseEC.StripLength - StrippingLength property.
        /// </summary>
        public API.ApiProperties.LengthProperty StrippingLength
        {
            get
            {
                API.ApiProperties.LengthProperty value;
                try
                {
                    OccCapacitorEC hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new API.ApiProperties.LengthProperty(hpdOccurrence.StripLength);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return value;
            }
        }

        /// <summary>
        /// Read-only length wrapper around the core CavitySize property, fetched with the same
        /// begin/end access pair as the other getters.
        /// </summary>
        public API.ApiProperties.LengthProperty CavitySize
        {
            get
            {
                API.ApiProperties.LengthProperty value;
                try
                {
                    OccCapacitorEC hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new API.ApiProperties.LengthProperty(hpdOccurrence.CavitySize);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return value;
            }
        }

        /// <summary>
        /// Gets the max. voltage
        /// </summary>
        public API.ApiProperties.VoltageProperty MaxVoltage
        {
            get
            {
                API.ApiProperties.VoltageProperty value;
                try
                {
                    OccCapacitorEC hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new API.ApiProperties.VoltageProperty(hpdOccurrence.MaxVoltage);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return value;
            }
        }

        /// <summary>
        /// Gets the capacitance
        /// </summary>
        public API.ApiProperties.CapacitanceProperty Capacity
        {
            // Wraps the core Capacity value in a CapacitanceProperty; as with every getter here, a
            // failed lookup surfaces as a resolved exception rather than a default value.
            get
            {
                API.ApiProperties.CapacitanceProperty value;
                try
                {
                    OccCapacitorEC hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new API.ApiProperties.CapacitanceProperty(hpdOccurrence.Capacity);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return value;
            }
        }


    #endregion
        /// <summary>
        /// Internal, so instances are created only inside this assembly; the id goes to the base
        /// class, and HpdAccessBegin later looks it up as _ID.
        /// </summary>
        internal OccWdCapacitorAccessory(string id) : base(id)
        {

        }


        #region DATA_ACCESS

        /// <summary>
        /// Start access to relevant distinct hpd occurrence
        /// </summary>
        internal OccCapacitorEC HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Checked first, so no core lookup is attempted while the API is in any state other
            // than Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as-cast gives null both when no instance has this ID and when the instance found
            // is not an OccCapacitorEC; either case raises ObjectInvalidException below.
            OccCapacitorEC hpdobj = OccCapacitorEC.FindInstance(_ID) as OccCapacitorEC;
            if (hpdobj == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // Finding the object by ID is not enough: it must also still be registered with its
            // parent organizer, or OccurrenceDeletedException is raised instead of returning it.
            if (!hpdobj.ParentOrganizer.IsOccRegistered(hpdobj))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdobj;
        }

        /// <summary>
        /// Finish access to relevant distinct hpd occurrence.
        /// </summary>
        internal void HpdAccessEnd(OccCapacitorEC hpdObject)
        {
            // A null argument leaves _ID unchanged; otherwise _ID takes the core object's current
            // ID, which the next HpdAccessBegin call looks up.
            if (hpdObject != null )
                _ID = hpdObject.ID;

         }

        #endregion
    }
}
