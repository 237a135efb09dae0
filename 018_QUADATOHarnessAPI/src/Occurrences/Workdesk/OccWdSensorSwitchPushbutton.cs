using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions ;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    /// <summary>
    /// OccWdSensorSwitchPushbutton class.
    /// </summary>
    public class OccWdSensorSwitchPushbutton :
        BaseWdConnectableObject,
        IOccSensorSwitchPushButton
    {
        #region Members

        #region Properties

        /// <summary>
        /// User Defined Properties
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set{ this.SetUserDefinedProperties(value);}
        }

        /// <summary>
        /// Gets and sets the Supplier property.
        /// </summary>
        /// <exception cref="TypeArgumentInvalidNullException">
        /// Gets or sets <paramref name="value"/> as null
        /// </exception>
        public LibraryPartNumber Supplier
        {
             get { return this.GetSupplier(); }
             set 
             {
                 // Null is rejected here before SetSupplier runs, so a null value never reaches
                 // the stored supplier.
                 Validations.ValidateNonNullArguments(() => new object[] { value });
                 this.SetSupplier(value);
             }
        }

        /// <summary>
        /// Gets and sets the Manufacturer property.
        /// </summary>
        /// <exception cref="TypeArgumentInvalidNullException">
        /// Gets or sets <paramref name="value"/> as null
        /// </exception>
        public LibraryPartNumber Manufacturer
        {
             get { return this.GetManufacturer(); }
             set 
             {
                 // Null is rejected here before SetManufacturer runs, so a null value never
                 // reaches the stored manufacturer.
                 Validations.ValidateNonNullArguments(() => new object[] { value });
                 this.SetManufacturer(value);
             }
        }

        /// <summary>
        /// Gets the CableUnit object.
        /// </summary>
        public IOccCableUnit CableUnit
        {
            get
            {
                return this.GetCableUnit();
            }
        }

        /// <summary>
        /// This property is used to exclude this occurrence from QUADATO export. If set 
        /// to FALSE it will not be exported to QUADATO.
        /// </summary>
        /// <exception cref="TypeArgumentInvalidNullException">
        /// Gets or sets <paramref name="value"/> as null.
        /// </exception>
        public BooleanProperty QuadatoExport
        {
            get
            {
                try
                {
                    // The cast to OccConnector matches the type this class's HpdAccessBegin looks
                    // up, so the wrapped occurrence is always read as a connector.
                    var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common) as OccConnector; 
                    var result = new BooleanProperty(hpdOcc.P8Exportable);
                    this.HpdAccessEnd(hpdOcc);

                    return result;
                }
                catch (System.Exception e)
                {
                    // Any failure, including the lookup failures from HpdAccessBegin, is passed
                    // through ResolveAllExceptions so callers see the API's exception types.
                    throw e.ResolveAllExceptions();
                }
            }
            set
            {
                try
                {
                    // Validation runs before HpdAccessBegin, so a null value throws without
                    // touching the occurrence.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    //save previous value for UNDO/PROPERTYCHANGE
                    var oldValue = hpdOcc.P8Exportable;
                    // value.Value is cast to bool, so the property must hold a boolean value for
                    // the cast to succeed.
                    var newValue = (bool)value.Value;
                    // The property is looked up by name through reflection, so renaming
                    // P8Exportable on the occurrence breaks this setter at run time.
                    var hpdPropertyInfo = hpdOcc.GetType().GetProperty("P8Exportable");
                    // The old value is read before this write so the undo record can restore it.
                    hpdPropertyInfo.SetValue(hpdOcc, newValue);
                    var editorAttributeArray = hpdPropertyInfo.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var propertyName = hpdPropertyInfo.Name;
                    // Only properties carrying an EditorAttribute pass their name as the last
                    // argument; others pass an empty string.
                    if (editorAttributeArray == null || editorAttributeArray.Length == 0)
                        propertyName = String.Empty;
                    // The undo and property-change record is made after the new value is written,
                    // with both old and new values.
                    this.InvokePropertyStorageCommand(hpdOcc, hpdPropertyInfo.Name, oldValue, newValue, propertyName);

                    // HpdAccessEnd is skipped when an exception is thrown above, since it is not
                    // in a finally block.
                    this.HpdAccessEnd(hpdOcc);
                }
                catch (System.Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Gets the preferred coating of the electrical connector.
        /// </summary>
        public TextProperty PreferredCoating
        {
            get
            {
                try
                {
                    var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common); 
                    var result = new TextProperty(hpdOcc.PreferedPlating);
                    this.HpdAccessEnd(hpdOcc);

                    return result;
                }
                catch (System.Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }           
        }

        /// <summary>
        /// Gets the cavity diameter of the IWireTerminal object in <see cref="LengthProperty"/> 
        /// format.
        /// </summary>
        public LengthProperty CavitySize
        {
            get
            {
                try
                {
                    var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common); 
                    var result = new LengthProperty(hpdOcc.CavitySize);
                    this.HpdAccessEnd(hpdOcc);

                    return result;
                }
                catch (System.Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        #endregion 

        #endregion

        #region Constructors

        /// <summary>
        /// The id selects the occurrence that HpdAccessBegin looks up on every access.
        /// </summary>
        internal OccWdSensorSwitchPushbutton(string id) : base(id) { }

        #endregion
        #region Methods

        /// <summary>
        /// Begins Harness API accessor block.
        /// </summary>
	    /// <param name="dataRequest">Indicates the data request required from the HarnessAPI layer</param>
	    /// <returns>Returns the internal implementation of the harness API object</returns>
	    /// <exception cref="HpdApiNotInitializedException">
        /// When the harness API is not in the initialized state.
        /// </exception>
        /// <exception cref="ObjectInvalidException">
        /// When the corresponding harness API object is not in local cache.
        /// </exception>
        /// <exception cref="OccurrenceDeletedException">
        /// When the corresponding harness API object is not in active scope.
        /// </exception>
	    internal OccConnector HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
			// Every access fails first if the API is not initialized, before any lookup by id.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
                throw  new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // A found occurrence of another type also gives null here and is reported as not
            // existing.
            var hpdObj =  SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccConnector;
            if (hpdObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            // An occurrence still found by id but no longer registered with its organizer counts
            // as deleted.
            if (!hpdObj.ParentOrganizer.IsOccRegistered(hpdObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdObj;
        }
        #endregion
    }
}
