using System;
using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Signal device occurrences are intended to have connections.
    /// Therefore, there exists no associated worktable occurrence class.
    /// A device occurrence defines specific signal connection points.
    /// </summary>
    public class OccWdSignalDevice : BaseWdConnectableObject, IOccSignalDevice
    {
        /// <summary>
        /// Gets or sets the user defined properties.
        /// </summary>
        public override System.Collections.Generic.IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }

        /// <summary>
        /// Gets or sets the supplier number.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get
            {
                return this.GetSupplier();
            }

            set
            {
                // Notify invalid value
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetSupplier(value);
            }
        }

        /// <summary>
        /// Gets or sets the manufacturer number.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return this.GetManufacturer();
            }

            set
            {
                // Notify invalid value
                Validations.ValidateNonNullArguments(() => new object[] { value });

                this.SetManufacturer(value);
            }
        }

        /// <summary>
        /// Gets the cable unit associated with the signal device.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }

        /// <summary>
        /// Gets or sets if the occurrence is exported in QUADATO P8 scheme projects.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    // Signal devices wrap an OccConnector, so their QuadatoExport reads the
                    // connector's P8Exportable flag.
                    OccConnector hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty retVal = new BooleanProperty(hpdObject.P8Exportable);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    // Unrecoverable error. All processes in the current project are cancelled and the information is logged. Return by throwing exception
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

            set
            {
                try
                {
                    // Null is rejected before the lookup, so no object is touched and nothing is
                    // recorded for undo.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccConnector hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The previous value is captured before the write so the undo command can
                    // restore it.
                    bool currentValue = hpdObject.P8Exportable;

                    bool tValue = (bool)value.Value;
                    // The string must match the connector's P8Exportable property name exactly, or
                    // GetProperty returns null and the setter fails.
                    System.Reflection.PropertyInfo tProperty = hpdObject.GetType().GetProperty("P8Exportable");
                    tProperty.SetValue(hpdObject, tValue);
                    object[] attributes = tProperty.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);

                    string tDisplayedName = tProperty.Name;

                    // A property without an EditorAttribute is recorded with an empty displayed
                    // name.
                    if (attributes == null || attributes.Length == 0)
                    {
                        tDisplayedName = String.Empty;
                    }

                    // Recording happens after the write, so an exception from SetValue leaves no
                    // undo entry.
                    this.InvokePropertyStorageCommand(hpdObject, tProperty.Name, currentValue, tValue, tDisplayedName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // Unrecoverable error. All processes in the current project are cancelled and the information is logged. Return by throwing exception
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets the prefered coating (plating) of the device.
        /// </summary>
        public TextProperty PreferredCoating
        {
            // PreferredCoating has no setter here and is read from the connector's PreferedPlating
            // property.
            get
            {
                try
                {
                    OccConnector hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    TextProperty retVal = new TextProperty(hpdObject.PreferedPlating);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    // Unrecoverable error. All processes in the current project are cancelled and the information is logged. Return by throwing exception
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }

        }

        /// <summary>
        /// Gets the cavity size. The cavity size is the lateral extent of the miniature contact insertion cavity. This means
        /// that the actual size of tabs, sockets, or pin includes some margin for the insertion.
        /// </summary>
        public LengthProperty CavitySize
        {
            // CavitySize is likewise read-only through this wrapper.
            get
            {
                try
                {
                    OccConnector hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty retVal = new LengthProperty(hpdObject.CavitySize);

                    this.HpdAccessEnd(hpdObject);

                    return retVal;
                }
                catch (Exception ex)
                {
                    // Unrecoverable error. All processes in the current project are cancelled and the information is logged. Return by throwing exception
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Constructor of a harness project document occurrence
        /// </summary>
        /// <param name="id">Wrapped HPD-Occurrence's unique ID</param>
        internal OccWdSignalDevice(string id) : base(id) { }

        /// <summary>
        /// Resolves the wrapped connector and checks that it may be used. The API must be
        /// initialised, the ID must resolve to an OccConnector, and the connector must still be
        /// registered with its organizer. This class declares no HpdAccessEnd of its own.
        /// </summary>
        internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An ID belonging to a non-connector occurrence gives null and is reported as an
            // invalid object.
            OccConnector hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccConnector;

            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // A connector removed from its document may still be found by ID, so registration is
            // checked separately.
            if (!hpdObject.ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }
    }
}
