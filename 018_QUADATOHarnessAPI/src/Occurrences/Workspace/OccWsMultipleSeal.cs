/*
 * Wraps a multiple pin seal occurrence of the project core behind the public API, addressed only
 * by the ID passed to the base constructor and held in _ID. Supplier, manufacturer, electrical
 * options, wire harness, cable unit and user defined properties go through helper methods such as
 * GetSupplier and SetSupplier. InBom and QuadatoExport instead call HpdAccessBegin to fetch and
 * check the live core object, read or write it, and then call HpdAccessEnd to copy its ID back.
 * Inside those two properties, any exception is rethrown after
 * ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

using Hpd = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Represents an occurrence in QUADATO® Harness proD being part of the class OccMultiplePinSeal
    /// </summary>
    public class OccWsMultipleSeal : BaseWsOccurrence, IOccMultipleSeal
    {
        #region Public Properties

        /// <summary>
        /// Both accessors pass straight to the helpers, and this setter does no null check of its
        /// own, unlike the Supplier setter below.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        public IOccWireHarness WireHarness
        {
            get { return this.GetWireHarness(); }
            set { this.SetWireHarness(value); }
        }

        public LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set
            {
                // Null is checked before SetSupplier runs.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        public LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetManufacturer(value);
            }
        }

        public IList<ElectricalOption> ElectricalOptions
        {
            get { return this.GetElectricalOptions(); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetElectricalOptions(value);
            }
        }

        public BooleanProperty InBom
        {
            get
            {
                try
                {
                    // Each read looks the core object up again by ID, so it returns the current
                    // value, and a missing or deleted occurrence throws rather than giving a stale
                    // result.
                    OccMultiplePinSeal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // BooleanProperty is built from a plain bool copy before HpdAccessEnd, so
                    // later changes to the component do not alter the returned object.
                    BooleanProperty InBom = new BooleanProperty(component.InBom);

                    HpdAccessEnd(component);

                    return InBom;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccMultiplePinSeal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value has to be read before the reflection write, because
                    // InvokePropertyStorageCommand needs both values; reading it afterwards would
                    // yield the new value twice.
                    bool prevValue = component.InBom;
                    // Unboxing throws if value.Value is null or not a bool, and that exception
                    // goes through ExceptionResolver like any other failure.
                    bool newValue = (bool)value.Value;
                    System.Reflection.PropertyInfo propInfo = component.GetType().GetProperty("InBom");
                    propInfo.SetValue(component, newValue);
                    // EditorAttribute is looked up including inherited attributes; only when one
                    // is found does dispName keep the property name, otherwise an empty string is
                    // passed on.
                    object[] attrs = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string dispName = propInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    { dispName = string.Empty; }
                    // The component already holds the new value when the storage command receives
                    // the old and new values.
                    InvokePropertyStorageCommand(component, propInfo.Name, prevValue, newValue, dispName);

                    // This is reached only when every earlier step succeeds; after an exception
                    // _ID is not refreshed.
                    HpdAccessEnd(component);


                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }

            }
        }

        public IOccCableUnit CableUnit
        {
            get { return this.GetCableUnit(); }
        }

        public QUADATO.Harness.API.ApiProperties.BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    OccMultiplePinSeal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty p8Exportable = new BooleanProperty(component.P8Exportable);

                    HpdAccessEnd(component);

                    return p8Exportable;
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccMultiplePinSeal component = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool prevValue = component.P8Exportable;
                    bool newValue = (bool)value.Value;
                    // The public QuadatoExport name maps to the core property P8Exportable, so
                    // reflection looks up that name; the rest follows the InBom setter.
                    System.Reflection.PropertyInfo propInfo = component.GetType().GetProperty("P8Exportable");
                    propInfo.SetValue(component, newValue);
                    object[] attrs = propInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string dispName = propInfo.Name;
                    if (attrs == null || attrs.Length == 0)
                    { dispName = string.Empty; }
                    InvokePropertyStorageCommand(component, propInfo.Name, prevValue, newValue, dispName);

                    HpdAccessEnd(component);
                }
                catch (Exception exception)
                {
                    throw ExceptionResolver.ResolveAllExceptions(exception);
                }
            }
        }
        #endregion

        #region Constructors and logic

        /// <summary>
        /// Internal, so only code in this assembly creates wrappers; the ID given here is the key
        /// for every later lookup.
        /// </summary>
        internal OccWsMultipleSeal(string id) : base(id)
        { }

        internal OccMultiplePinSeal HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // The API singleton must be in the Initialized state before any occurrence is
            // accessed.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // The as-cast gives null both for an unknown ID and for an ID that belongs to another
            // kind of occurrence; both cases end in ObjectInvalidException.
            OccMultiplePinSeal result = Hpd.SelfControler<Hpd.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccMultiplePinSeal;
            if (result == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An object that its ParentOrganizer no longer registers is treated as deleted, even
            // though the ID lookup still found it.
            if (result.ParentOrganizer.IsOccRegistered(result) == false)
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return result;
        }

        internal void HpdAccessEnd(OccMultiplePinSeal hpdObject)
        {
            if (hpdObject != null)
            {
                // Writes the core object's ID back into _ID so the wrapper's key follows the core
                // object; a null argument leaves _ID unchanged.
                _ID = hpdObject.ID;
            }
        }
        #endregion
    }
}
