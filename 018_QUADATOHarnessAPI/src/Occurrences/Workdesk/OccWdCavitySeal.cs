/*
 * Exposes a cavity seal occurrence from the harness core model to API callers. Part numbers, wire
 * harness, cable unit, electrical options and user-defined properties go through base-class
 * helpers, while InBom, QuadatoExport, CavitySize and Diameter read the core OccCavitySeal
 * directly. Each direct access calls HpdAccessBegin first, which rejects an uninitialized API, an
 * unknown or mistyped ID and an unregistered occurrence. It ends with HpdAccessEnd, which writes
 * the core object's ID back into _ID. Setters change the core value by reflection before reporting
 * old and new values to InvokePropertyStorageCommand, and every failure in them is rethrown
 * through ResolveAllExceptions.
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
using IOccCavitySeal = QUADATO.Harness.API.Occurrences.Interfaces.IOccCavitySeal;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Declares no fields; every model access starts again from the inherited _ID.
    /// </summary>
    public class OccWdCavitySeal : BaseWdOccurrence, IOccCavitySeal
    {
        /// <summary>
        /// Gets or sets a collection of custom properties associated with this occurrence.
        /// </summary>
        public override IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // The getter and setter both delegate to base-class helpers; no core object is
            // resolved in this class for them.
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
            // Both accessors are plain hand-offs to the base-class wire harness helpers.
            set { this.SetWireHarness(value); }
            get { return this.GetWireHarness(); }
        }

        public DataStructures.LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set
            {
                // A null part number is rejected before SetSupplier runs; Manufacturer and
                // ElectricalOptions check their values the same way.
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
                    // HpdAccessBegin throws for an uninitialized API, an unknown ID or a deleted
                    // seal; any such exception is resolved by the catch below.
                    OccCavitySeal hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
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
                    OccCavitySeal hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read before SetValue, otherwise the storage command would see the new value
                    // as both old and new.
                    var oldValue = hpdOccurrence.InBom;
                    // Unboxing: a null Value raises NullReferenceException and a non-bool Value
                    // raises InvalidCastException, before the core object is touched.
                    var newValue = (bool)value.Value;
                    var propertyInfo = hpdOccurrence.GetType().GetProperty("InBom");
                    propertyInfo.SetValue(hpdOccurrence, newValue);
                    // Example: if InBom or an inherited declaration carries an EditorAttribute,
                    // customFunction remains "InBom"; if none does, it becomes an empty string.
                    var propertyMetadata = propertyInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    var customFunction = propertyInfo.Name;
                    if (propertyMetadata == null || propertyMetadata.Length == 0)
                        customFunction = String.Empty;
                    // Issued after the core property has been changed; a failure in SetValue skips
                    // this call entirely.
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
            // Read-only, and supplied by the base helper rather than by HpdAccessBegin.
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
                    OccCavitySeal hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // QuadatoExport is backed by the core property P8Exportable.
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
                    OccCavitySeal hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The prior P8Exportable value must be captured before SetValue, as in the
                    // InBom setter.
                    var oldValue = hpdOccurrence.P8Exportable;
                    var newValue = (bool)value.Value;
                    // GetProperty needs the core name P8Exportable, because the lookup runs on the
                    // core object's type and not on this API class.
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
        /// based on CavitySeal.CavitySize - CavitySize property.
        /// </summary>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty value;
                try
                {
                    OccCavitySeal hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Read-only; each read wraps the current core CavitySize in a new
                    // LengthProperty.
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

        /// <summary>
        /// based on CavitySeal.DiameterInterval - InterfaceDiameter property.
        /// </summary>
        public LengthProperty Diameter
        {
            // Read-only: there is no setter, so the seal's diameter cannot be changed through this
            // class.
            get
            {
                LengthProperty value;
                try
                {
                    OccCavitySeal hpdOccurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Any lookup failure before this point skips the wrap and is rethrown through
                    // ResolveAllExceptions.
                    value = new LengthProperty(hpdOccurrence.DiameterInterval);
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
        /// Internal, so instances come only from this assembly; the id is passed to the base class
        /// and later used as _ID for every core lookup.
        /// </summary>
        internal OccWdCavitySeal(string id) : base(id)
        {

        }

        /// <summary>
        /// Start access to relevant distinct hpd occurrence
        /// </summary>
        internal OccCavitySeal HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // No lookup is attempted unless the API is in the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The as-cast returns null both for an ID with no instance and for an instance that is
            // not an OccCavitySeal, and both end in ObjectInvalidException.
            OccCavitySeal hpdobj = OccCavitySeal.FindInstance(_ID) as OccCavitySeal;
            if (hpdobj == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");

            // A seal found by ID but no longer registered with its parent organizer raises
            // OccurrenceDeletedException instead of being returned.
            if (!hpdobj.ParentOrganizer.IsOccRegistered(hpdobj))
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");

            return hpdobj;
        }

        /// <summary>
        /// Finish access to relevant distinct hpd occurrence.
        /// </summary>
        internal void HpdAccessEnd(OccCavitySeal hpdObject)
        {
            // For a non-null object, _ID is overwritten with the core object's current ID, which
            // the next HpdAccessBegin call uses.
            if (hpdObject != null )
                _ID = hpdObject.ID;
        }
    }
}
