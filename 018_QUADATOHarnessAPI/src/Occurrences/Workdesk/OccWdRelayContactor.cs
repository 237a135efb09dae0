using System;
using System.Linq.Expressions;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// Represents a Relay Contactor in the HarnessProject. Do not implement.
    /// </summary>
    public class OccWdRelayContactor : BaseWdConnectableObject, IOccRelayContactor
    {
        /// <summary>
        /// Represents the user defined properties of the connectable object.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
               // User defined properties are read and written entirely through the shared
               // extension, without the access checks used below.
               return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
               UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }
        /// <summary>
        /// The supplier part number of the connector. Default value: empty part number.
        /// </summary>
        public LibraryPartNumber Supplier
        {
            get { return OccurrencePropertyExtension.GetSupplier(this); }
            set
            {
                // Null part numbers are rejected; an empty part number is the documented default
                // and is passed on.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetSupplier(this, value);
            }
        }
        /// <summary>
        /// The manufacturer part number of the connector. Default value: empty part number.
        /// </summary>
        public LibraryPartNumber Manufacturer
        {
            get { return OccurrencePropertyExtension.GetManufacturer(this); }
            set
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccurrencePropertyExtension.SetManufacturer(this, value);
            }
        }
        /// <summary>
        /// Gets the cable unit that uses this object.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get { return CableUnitAddableExtensions.GetCableUnit(this); }
        }
        /// <summary>
        /// Determines whether the part is exported to QUADATO Electric P8 when generating a project.
        /// </summary>
        public BooleanProperty QuadatoExport
        {
            get
            {
                BooleanProperty result;
                try
                {
                    // The contactor is backed by an engine connector object, so all of its
                    // properties read OccConnector members.
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name QuadatoExport maps onto the engine property P8Exportable.
                    result = new BooleanProperty(hpdObject.P8Exportable);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    //Store the old value and set the new one.
                    System.Boolean oldValue = hpdObject.P8Exportable;
                    System.Boolean newValue = (System.Boolean)value.Value;
                    // The reflected name must match the engine property read for oldValue so the
                    // undo command records the right pair.
                    System.Reflection.PropertyInfo hpdPropertyInfo = hpdObject.GetType().GetProperty("P8Exportable");
                    hpdPropertyInfo.SetValue(hpdObject, newValue);

                    //Determine if property changes have to be undoable.
                    object[] editorAttribute = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    System.String undoCaption = hpdPropertyInfo.Name;
                    // Without an EditorAttribute the empty caption keeps this change off the undo
                    // stack, as for the wire properties.
                    if (editorAttribute == null || editorAttribute.Length == 0)
                    {
                        undoCaption = System.String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, hpdPropertyInfo.Name, oldValue, newValue, undoCaption);

                    // This class defines no HpdAccessEnd of its own here, so the call resolves to
                    // whatever the base type offers for an OccConnector.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }
        /// <summary>
        /// Gets the preferred end coating of the contactor.
        /// </summary>
        /// <value>
        /// The preferred end coating of the contactor.
        /// </value>
        public TextProperty PreferredCoating
        {
            get
            {
                TextProperty result;
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name PreferredCoating maps onto the engine property PreferedPlating,
                    // spelt as the engine has it.
                    result = new TextProperty(hpdObject.PreferedPlating);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }
        /// <summary>
        /// Gets the cavity size of the contactor.
        /// </summary>
        /// <value>
        /// The cavity size of the contactor.
        /// </value>
        public LengthProperty CavitySize
        {
            get
            {
                LengthProperty result;
                try
                {
                    OccConnector hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    result = new LengthProperty(hpdObject.CavitySize);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
                return result;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccWdRelayContactor"/> class.
        /// </summary>
        /// <param name="id">The Id of the corresponding HPD object.</param>
		internal OccWdRelayContactor(string id)
            : base(id)
        { }
        /// <summary>
        /// Begins the HPD access on the wrapper specific HPD class. Has to be paired with HpdAccessEnd.
        /// </summary>
        /// <param name="dataRequest">Determines if the full data or only the common read action is required.</param>
        /// <returns>
        /// Returns the wrapper specific HPD class.
        /// </returns>
        internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            // Cast with "as"; an ID naming another occurrence type is reported as not existing.
            OccConnector hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccConnector;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // A found but unregistered object counts as deleted from its document and is no longer
            // usable.
            if(!(hpdObject).ParentOrganizer.IsOccRegistered(hpdObject))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObject;
        }
    }
}
