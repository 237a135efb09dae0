/*
 * Exposes one signal-device occurrence, identified by an ID string, through the API, along with a
 * signal-device accessory type that only adds an internal constructor to OccWsConnectorAccessory.
 * Part numbers, cable unit and user-defined properties are handled by helper calls. The export
 * flag, preferred coating and cavity size are read from the OccConnector that HpdAccessBegin
 * resolves from the ID. Every such access runs between HpdAccessBegin and HpdAccessEnd inside a
 * try block whose catch rethrows the resolver's exception. Setting the export flag also issues a
 * property-storage command carrying the old and new values.
 */
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;

using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    public class OccWsSignalDevice : BaseWsConnectableObject, IOccSignalDevice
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
                // A null supplier number throws here and never reaches SetSupplier.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSupplier(value);
            }
        }

        public LibraryPartNumber Manufacturer
        {
            get { return this.GetManufacturer(); }
            set
            {
                // Manufacturer uses the same null check before SetManufacturer.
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
                    // This fails if the API is not initialized, the ID finds no OccConnector, or
                    // the occurrence has left its organizer.
                    var occurrence = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(occurrence.P8Exportable);
                    HpdAccessEnd(occurrence);
                }
                catch (System.Exception e)
                {
                    // The caller never sees the raw exception, only the one
                    // ExceptionResolver.ResolveAllExceptions produces.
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

                    // The current flag is captured first, since the write below overwrites it and
                    // the command needs both values.
                    bool oldValue = occurrence.P8Exportable;

                    bool newValue = (bool)value.Value;
                    // Reflection lets the property name and its attributes come from the same
                    // PropertyInfo that performs the write.
                    var propertyInfo = occurrence.GetType().GetProperty("P8Exportable");

                    propertyInfo.SetValue(occurrence, newValue);

                    // Inherited attributes are searched too. If none is an EditorAttribute, the
                    // undo name is emptied; otherwise it stays "P8Exportable".
                    var customAttributes = propertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var undoName = propertyInfo.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
                        undoName = string.Empty;
                    }

                    // By this point the flag is already changed on the occurrence; the command
                    // gets the property name, both values and the undo name.
                    InvokePropertyStorageCommand(occurrence, propertyInfo.Name, oldValue, newValue, undoName);
                    HpdAccessEnd(occurrence);
                }
                catch (System.Exception e)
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
                    // The coating text is read from PreferedPlating; there is no setter for it.
                    returnValue = new TextProperty(occurrence.PreferedPlating);
                    HpdAccessEnd(occurrence);
                }
                catch (System.Exception e)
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
                    // CavitySize is wrapped in a LengthProperty and then released through
                    // HpdAccessEnd.
                    returnValue = new LengthProperty(occurrence.CavitySize);
                    HpdAccessEnd(occurrence);
                }
                catch (System.Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return returnValue;
            }
        }

        /// <summary>
        /// Only the ID is supplied; the occurrence is located again through _ID on every property
        /// access.
        /// </summary>
        internal OccWsSignalDevice(string id) : base(id)
        {
        }

        /// <summary>
        /// The API state check comes first, so an uninitialized API throws before any lookup. The
        /// dataRequest argument is accepted but not read here.
        /// </summary>
        internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast yields null for a missing ID and for an instance of another type, and
            // both cases raise ObjectInvalidException.
            var occurrence = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccConnector;
            if (occurrence == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");
            }

            // A registered check guards against an instance that is still findable by ID but has
            // been removed from its document.
            if (!occurrence.ParentOrganizer.IsOccRegistered(occurrence))
            {
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");
            }

            return occurrence;
        }
    }


    /// <summary>
    /// Accessory type for signal devices, built internally from an ID and adding nothing to
    /// OccWsConnectorAccessory.
    /// </summary>
    public class OccWsSignalDeviceAccessory : OccWsConnectorAccessory
    {
        internal OccWsSignalDeviceAccessory(string id) : base(id)
        {
        }
    }
}
