/*
 * Wraps one relay-contactor occurrence, named by an ID string, as an API object. Supplier,
 * manufacturer, cable unit and user-defined properties go through helper calls. The export flag,
 * preferred coating and cavity size are read from the live OccConnector that HpdAccessBegin finds.
 * Each such access wraps a single read or write between HpdAccessBegin and HpdAccessEnd, and any
 * exception raised in between is rethrown as whatever ExceptionResolver.ResolveAllExceptions
 * returns. Writing the export flag also hands the old and new values to
 * InvokePropertyStorageCommand.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsRelayContactor : BaseWsConnectableObject, IOccRelayContactor
    {
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        public LibraryPartNumber Supplier
        {
            get { return this.GetSupplier(); }
            set
            {
                // A null part number is rejected here, before SetSupplier is reached.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        public LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
            set
            {
                // Same null check as Supplier, so null never reaches SetManufacturer.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetManufacturer(value);
            }
        }

        public IOccCableUnit CableUnit
        {
            get { return this.GetCableUnit(); }
        }

        /// <summary>
        /// Specifies whether the designer object is available for data exchange with QUADATO
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    // This lookup throws if the API is not initialized or the occurrence is
                    // missing or deleted; those exceptions also pass through the resolver below.
                    var occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(occurrence.P8Exportable);
                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    // Every failure, including the lookup exceptions, leaves as the exception the
                    // resolver returns rather than the original one.
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;
            }

            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is read before the write so that both values can go to the
                    // storage command.
                    bool oldValue = occurrence.P8Exportable;

                    bool newValue = (bool)value.Value;
                    // The write goes through reflection so that the same PropertyInfo also
                    // supplies the property name and attributes used below.
                    var propertyInfo = occurrence.GetType().GetProperty("P8Exportable");

                    propertyInfo.SetValue(occurrence, newValue);

                    // Only a property carrying EditorAttribute, inherited ones included, keeps its
                    // name as the undo name. For example, if P8Exportable has no such attribute,
                    // undoName becomes empty while the name passed beside it stays "P8Exportable".
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var undoName = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        undoName = string.Empty;
                    }

                    // The occurrence already holds the new value here; the command receives both
                    // values and the undo name.
                    InvokePropertyStorageCommand(occurrence, propertyInfo.Name, oldValue, newValue, undoName);
                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        public TextProperty PreferredCoating
        {
            get
            {
                TextProperty returnValue;
                try
                {
                    var occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The coating text comes from PreferedPlating on the occurrence, and this
                    // property is read-only.
                    returnValue = new TextProperty(occurrence.PreferedPlating);
                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;
            }
        }

        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty returnValue;
                try
                {
                    var occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new LengthProperty(occurrence.CavitySize);
                    HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;
            }
        }

        /// <summary>
        /// No occurrence reference is held; HpdAccessBegin looks it up again by _ID on every
        /// access.
        /// </summary>
        internal OccWsRelayContactor(string id) : base(id)
        {
        }

        /// <summary>
        /// The checks run in order: API state, then existence and type of the instance, then
        /// registration, and the first failure throws. A found instance that is not an OccConnector
        /// becomes null through the as-cast and so raises ObjectInvalidException, just like an
        /// unknown ID.
        /// </summary>
        internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            var occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccConnector;
            if (occurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // An instance still found by ID but no longer registered with its parent organizer
            // counts as deleted from the document.
            if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occurrence;
        }
    }
}
