using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions ;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// OccWdConnectionPin class.
    /// </summary>
    public class OccWdConnectionPin :
        BaseWdPin,
        IOccConnectionPin
    {
        #region Members

        #region Properties
        /// <summary>
        /// Gets or sets the list of <see cref="ElectricalOption"/> object.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions
        {
            get { return this.GetElectricalOptions(); }
            set 
            {
                // First throws if the pin has no BaseWdAssembly parent; with several, the options
                // go to the first one found.
                var parentOccurrence = this.Parents.OfType<BaseWdAssembly>().First();               
                this.SetElectricalOptionsOfOcc(parentOccurrence, value);
            }
        }

        /// <summary>
        /// This property indicates whether an occurrence is flat.
        /// </summary>
        public override bool IsFlat
        {
            // A connection pin always reports itself as not flat.
            get { return false; }
        }

        /// <summary>
        /// Gets the connected wire list.
        /// </summary>
        public override IEnumerable<IReconnectable> GetConnectedWires()
        {
            try
            {
                var hpdObj = this.HpdAccessBegin(ApiDataReaderRequest.Full);      

                // The result lists the not-connected wires first, followed by the master paths,
                // each wrapped as an API occurrence.
                var wiresConnectedToPin = hpdObj.GetNotConnectedWireList().Select(w => (IReconnectable)_occFactory.GetApiOccurrence(w as BaseOccurrence)).ToList();
                wiresConnectedToPin.AddRange(hpdObj.GetMasterPaths().Select(p => (IReconnectable)_occFactory.GetApiOccurrence(p as BaseOccurrence)));
                // HpdAccessEnd refreshes the stored id from the occurrence once the lists are
                // built.
                base.HpdAccessEnd(hpdObj);
                return wiresConnectedToPin;
            }
            catch (System.Exception e)
            {
                throw e.ResolveAllExceptions();
            }
        }

        /// <summary>
        /// Adds auxiliary virtual pin to current working instance of the harness
        /// </summary>
        public IOccAuxiliaryVirtualPin AddAuxiliaryVirtualPin()
        {
            return this.AddAuxiliaryVirtualPinImplementation();
        }

        /// <summary>
        /// Removes auxiliary virtual pin from current working instance of the harness
        /// </summary>
        /// <param name="auxiliaryVirtualPin"><see cref="IOccAuxiliaryVirtualPin"/> object</param>
        public void RemoveAuxiliaryVirtualPin(IOccAuxiliaryVirtualPin auxiliaryVirtualPin)
        {
            this.RemoveAuxiliaryVirtualPinImplementation(auxiliaryVirtualPin);
        }

        /// <summary>
        /// User Defined Properties
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set{ this.SetUserDefinedProperties(value);}
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the pin is selectable.
        /// </summary>
        /// <exception cref="TypeArgumentInvalidNullException">
        /// Gets or sets <paramref name="value"/> as null.
        /// </exception>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    // The cast to OccConnectionPin matches the type this class's HpdAccessBegin
                    // looks up.
                    var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common) as OccConnectionPin; 
                    var result = new BooleanProperty(hpdOcc.Selectable);
                    this.HpdAccessEnd(hpdOcc);

                    return result;
                }
                catch (System.Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
            set
            {
                try
                {
                    // Validation runs before HpdAccessBegin, so a null value throws without
                    // touching the pin.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdOcc = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    //save previous value for UNDO/PROPERTYCHANGE
                    var oldValue = hpdOcc.Selectable;
                    // value.Value is cast to bool, so the property must hold a boolean value for
                    // the cast to succeed.
                    var newValue = (bool)value.Value;
                    // The property is looked up by name through reflection, so renaming Selectable
                    // on the occurrence breaks this setter at run time.
                    var hpdPropertyInfo = hpdOcc.GetType().GetProperty("Selectable");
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

                    this.HpdAccessEnd(hpdOcc);
                }
                catch (System.Exception e)
                {
                    throw e.ResolveAllExceptions();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether given object 3D object is located to be exported from the project.
        /// </summary>
        /// <exception cref="TypeArgumentInvalidNullException">
        /// Gets or sets <paramref name="value"/> as null.
        /// </exception>
        public BooleanProperty Exportable3D
        {
            get
            {
                return this.GetExportable3D();
            }
            set
            {
                // Null is rejected before SetExportable3D runs.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetExportable3D(value);
            }                      
        }
        #endregion 

        #endregion

        #region Constructors

        internal OccWdConnectionPin(string id) : base(id) { }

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
	    internal OccConnectionPin HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
			// Every access fails first if the API is not initialized, before any lookup by id.
			if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
			{
                throw  new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // An occurrence of another type found under this id also gives null and is reported as
            // not existing.
            var hpdObj =  SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccConnectionPin;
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

        /// <summary>
		/// End Harness API accessor block. Updates the public ID of the Harness API object.
		/// </summary>
		/// <param name="hpdObject"></param>
		internal void HpdAccessEnd(OccConnectionPin hpdObject)
        {
			// A null occurrence leaves the stored id unchanged.
			if (hpdObject != null)
			{
				// The id is copied back after each access so later lookups use the occurrence's
				// current ID.
				_ID = hpdObject.ID;
			}
		}
        #endregion
    }
}
