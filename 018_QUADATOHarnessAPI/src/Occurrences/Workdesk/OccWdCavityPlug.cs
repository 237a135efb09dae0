/*
 * Exposes a cavity plug occurrence from the harness core model to API callers. Part numbers, wire
 * harness, cable unit, electrical options and user-defined properties go through base-class
 * helpers, while InBom, QuadatoExport and CavitySize read the core OccCavityPlug directly. Those
 * direct members find the core object through HpdAccessBegin, which checks API state, the ID
 * lookup and registration, and finish with HpdAccessEnd, which copies the core ID back into _ID.
 * The two setters change a core property by reflection and then report old and new values through
 * InvokePropertyStorageCommand. Every failure in them is rethrown through ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using IOccCavityPlug = QUADATO.Harness.API.Occurrences.Interfaces.IOccCavityPlug;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Derives from BaseWdOccurrence and declares no fields; each model access looks up its core
    /// object again by _ID.
    /// </summary>
    public class OccWdCavityPlug : BaseWdOccurrence, IOccCavityPlug
    {
        
        /// <summary>
        /// Gets or sets a collection of custom properties associated with this occurrence.
        /// </summary>
        public override IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Both accessors hand off to base-class helpers without a core lookup or exception
            // wrapping in this class.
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
        /// Gets or sets wireharness instance from harness which helps to manage different kinds of occurrences. This property is used to
        /// connect an occurrence to wireharness.
        /// </summary>
        public IOccWireHarness WireHarness
        {
            // Both accessors delegate directly to the base-class helpers.
            set { this.SetWireHarness(value); }
            get { return this.GetWireHarness(); }
        }

        public DataStructures.LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set
            {
                // Null is rejected here before the base helper sees the value; Manufacturer and
                // ElectricalOptions apply the same rule.
                Validations.ValidateNonNullArguments(() => value);
                this.SetSupplier(value);
            }
        }
        
        public DataStructures.LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetManufacturer(value);
            }
        }

        public IList<ElectricalOption> ElectricalOptions
        {
            get
            {
                return this.GetElectricalOptions();
            }
            set
            {
                Validations.ValidateNonNullArguments(() => value);
                this.SetElectricalOptions(value);
            }
        }
        
        /// <summary>
        /// Gets or sets, InBom property of an occurrence.
        /// </summary>
        /// <remarks> If property value is true, then the occurrence will be exported to Bom list; if false then not be exported.</remarks>
        public BooleanProperty InBom
        {
            get
            {
                BooleanProperty inBom;
                try
                {
                    // Throws if the API is not initialized or the plug no longer resolves or is
                    // deleted; the catch then rethrows through ResolveAllExceptions.
                    OccCavityPlug hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    inBom = new BooleanProperty(hpdOccurrence.InBom);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return inBom;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccCavityPlug hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Captured before the reflective write, so the storage command receives the
                    // previous value and not the one just set.
                    var oldValue = hpdOccurrence.InBom;
                    // Unboxing cast: a null Value throws NullReferenceException and a non-bool
                    // Value throws InvalidCastException, both before the core object is changed.
                    var newValue = (bool)value.Value;
                    var propertyInfo = hpdOccurrence.GetType().GetProperty("InBom");
                    propertyInfo.SetValue(hpdOccurrence, newValue);
                    // Example: with an EditorAttribute on InBom (inherited ones count),
                    // customFunction stays "InBom"; without one it becomes an empty string.
                    var propertyMetadata = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var customFunction = propertyInfo.Name;
                    if (propertyMetadata == null || propertyMetadata.Length == 0)
                        customFunction = String.Empty;
                    // Runs only after SetValue has succeeded; if SetValue throws, no storage
                    // command is issued and HpdAccessEnd is skipped.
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
        /// Gets cable unit associated with this occurrence. This property will be used to get the reference of
        /// cable unit associated with the member occurrence.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            // Read-only; resolved by the base helper, not through HpdAccessBegin.
            get {return this.GetCableUnit(); }
        }

        /// <summary>
        /// Gets or sets whether member occurrence is to be exported to QUADATO Electric P8
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty bValue;
                try
                {
                    OccCavityPlug hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name QuadatoExport maps onto the core property P8Exportable.
                    bValue = new BooleanProperty(hpdOccurrence.P8Exportable);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
                return bValue;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => value);
                    OccCavityPlug hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Old value taken from P8Exportable before the write, for the same reason as
                    // in the InBom setter.
                    var oldValue = hpdOccurrence.P8Exportable;
                    var newValue = (bool)value.Value;
                    // Reflection has to use the core name P8Exportable, not QuadatoExport, because
                    // GetProperty searches the core object's type.
                    var propertyInfo = hpdOccurrence.GetType().GetProperty("P8Exportable");
                    propertyInfo.SetValue(hpdOccurrence, newValue);
                    var propertyMetadata = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var customFunction = propertyInfo.Name;
                    if (propertyMetadata == null || propertyMetadata.Length == 0)
                        customFunction = String.Empty;
                    this.InvokePropertyStorageCommand(hpdOccurrence, propertyInfo.Name, oldValue, newValue, customFunction);
                    this.HpdAccessEnd(hpdOccurrence);
                }
                catch (Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }        
        }

    #region STANDARD_PROPERTIES

        /// <summary>
        /// based on CavityPlug.CavitySize - CavitySize property.
        /// </summary>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty value;
                try
                {
                    OccCavityPlug hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only; wraps the core CavitySize value fetched under the usual begin/end
                    // pair.
                    value = new LengthProperty(hpdOccurrence.CavitySize);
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
        /// Internal, so only this assembly creates instances; the id is handed to the base class
        /// and later read back as _ID by HpdAccessBegin.
        /// </summary>
        internal OccWdCavityPlug(string id) : base(id)
        {

        }

        /// <summary>
        /// Start access to relevant distinct hpd occurrence
        /// </summary>
        internal OccCavityPlug HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // First check: no lookup is attempted unless the API is Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // Null results both from a missing ID and from an object of another type, because the
            // as-cast drops anything that is not an OccCavityPlug.
            OccCavityPlug hpdobj = OccCavityPlug.FindInstance(_ID) as OccCavityPlug;
            if (hpdobj == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // A plug that is found but no longer registered with its parent organizer is reported
            // as deleted rather than returned.
            if (!hpdobj.ParentOrganizer.IsOccRegistered(hpdobj))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdobj;
        }

        /// <summary>
        /// Finish access to relevant distinct hpd occurrence.
        /// </summary>
        internal void HpdAccessEnd(OccCavityPlug hpdObject)
        {
            // _ID is refreshed from the core object only when a non-null object is passed.
            if (hpdObject != null )
                _ID = hpdObject.ID;
        }
    }
}
