/*
 * Exposes a harness cable unit in the workspace through an API object that holds only an
 * occurrence ID. HpdAccessBegin resolves and checks the core object before each access, and
 * HpdAccessEnd writes the core object's current ID back afterwards. Getters wrap single core
 * values. Setters read the old value, write the new one by reflection and then call
 * InvokePropertyStorageCommand with both values. Content queries convert the cable unit's related
 * occurrences into API objects. Adding, removing, validity and info are passed to shared extension
 * helpers.
 */
using System.Collections.Generic;
using System.Linq;

using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.ApiProperties;
using HpdOccurrence = QUADATO.Harness.ProjectCore.Occurrences;
using HPD = QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using Extensions = QUADATO.Harness.API.Common.Extensions;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    ///  Represents a harness cable in workspace.
    /// </summary>
    public class OccWsCableUnit : BaseWsOccurrence, IOccCableUnit
    {
        /// <summary>
        /// The id goes to the base constructor. Each member then looks up the core cable unit again
        /// from _ID, so the wrapper never holds a core reference of its own.
        /// </summary>
        internal OccWsCableUnit(string id)
            : base(id)
        {
        }

        #region User defined properties
        /// <see cref="QUADATO.Harness.API.Occurrences.IUserDefinedProperties.UserDefinedProperties"/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get { return this.GetUserDefinedProperties(); }
            set { this.SetUserDefinedProperties(value); }
        }
        #endregion //User defined properties

        #region Properties

        #region Layers
        #endregion Layers

        #region Selectable
        /// <summary>
        /// Gets or sets the indication if the occurrence is selectable in a design interface.
        /// This setting is considered also in the Connectivity Analyzer when creating TB3.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty returnValue;
                try
                {
                    // Reads the core Selectable flag into a fresh BooleanProperty. Changing the
                    // returned object does not write back; only the setter does.
                    HPD.OccCableUnit hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new BooleanProperty(hpdObject.Selectable);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
            set
            {

                // Every setter in this class uses the same sequence, and any exception thrown
                // inside it, including one from validation, is passed through
                // ExceptionResolver.ResolveAllExceptions.
                try
                {
                    // A null value is rejected here, before the core object is touched, so nothing
                    // is changed on that path.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    
                    HPD.OccCableUnit hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so that the storage command
                    // receives both the value before and the value after.
                    bool oldVal = hpdObject.Selectable;
                    // The unboxing cast throws if value.Value is null or is not a bool. That
                    // happens before any write, and the catch below passes it on.
                    bool newVal = (bool)value.Value;

                    // The property is looked up by its name string, so renaming the core property
                    // would make pi null without any compile-time error.
                    var pi = hpdObject.GetType().GetProperty("Selectable");
                    pi.SetValue(hpdObject, newVal);

                    // Searches for EditorAttribute, including inherited ones. The name passed on
                    // to InvokePropertyStorageCommand is the property name when the attribute is
                    // found and an empty string when it is not. For example, if Selectable has no
                    // EditorAttribute, the call receives ("Selectable", old, new, "").
                    var attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string attributeName = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        attributeName = string.Empty;
                    }

                    //property storage support to register the properetries                    
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldVal, newVal, attributeName);

                    // This is reached only when the write and the storage command both succeed, so
                    // _ID is refreshed only after a complete change.
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion Selectable
        #region ERPNumber
        /// <summary>
        ///  Gets or sets the CableUnit ERP number
        /// </summary>
        public TextProperty ERPNumber
        {
            get
            {
                TextProperty returnValue;
                try
                {
                    HPD.OccCableUnit hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The getter and the setter both use ERPNumberCustom rather than a property
                    // named ERPNumber, so the API's ERPNumber maps onto that custom field.
                    returnValue = new TextProperty(hpdObject.ERPNumberCustom);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
            set
            {

                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HPD.OccCableUnit hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldVal = hpdObject.ERPNumberCustom;
                    // A null Value is allowed through here as a null string, because only the
                    // TextProperty wrapper itself is checked for null.
                    string newVal = (string)value.Value;

                    // The reflection name must match the property read just above, or the old
                    // value and the written value would belong to different fields.
                    var pi = hpdObject.GetType().GetProperty("ERPNumberCustom");
                    pi.SetValue(hpdObject, newVal);

                    var attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string attributeName = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        attributeName = string.Empty;
                    }

                    //property storage support to register the properetries                    
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldVal, newVal, attributeName);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion ERPNumber
        #region Description
        /// <summary>
        /// Gets or sets the CableUnit description
        /// </summary>

        public TextProperty Description
        {
            get
            {
                TextProperty returnValue;
                try
                {
                    HPD.OccCableUnit hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Description follows the same read-into-new-wrapper pattern as the other
                    // getters, so each call returns a separate TextProperty.
                    returnValue = new TextProperty(hpdObject.Description);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
            set
            {

                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HPD.OccCableUnit hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldVal = hpdObject.Description;
                    string newVal = (string)value.Value;

                    var pi = hpdObject.GetType().GetProperty("Description");
                    pi.SetValue(hpdObject, newVal);

                    var attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string attributeName = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        attributeName = string.Empty;
                    }

                    //property storage support to register the properetries                    
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldVal, newVal, attributeName);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion Description
        #region PartNumber
        /// <summary>
        /// Gets or sets the CableUnit part number
        /// </summary>
        public TextProperty PartNumber
        {
            get
            {
                TextProperty returnValue;
                try
                {
                    HPD.OccCableUnit hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    returnValue = new TextProperty(hpdObject.PartNumber);
                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return returnValue;
            }
            set
            {

                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HPD.OccCableUnit hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    string oldVal = hpdObject.PartNumber;
                    string newVal = (string)value.Value;

                    // The same reflection-and-storage sequence is used for PartNumber. The
                    // EditorAttribute check below decides whether "PartNumber" or an empty string
                    // goes to the storage command.
                    var pi = hpdObject.GetType().GetProperty("PartNumber");
                    pi.SetValue(hpdObject, newVal);

                    var attributes = pi.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string attributeName = pi.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        attributeName = string.Empty;
                    }

                    //property storage support to register the properetries                    
                    InvokePropertyStorageCommand(hpdObject, pi.Name, oldVal, newVal, attributeName);

                    HpdAccessEnd(hpdObject);
                }
                catch (System.Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

            }
        }
        #endregion PartNumber

        #endregion Properties

        #region HPD Access Methods  

        /// <summary>
        /// The checks run in this order: API initialized, then the ID resolving to an OccCableUnit,
        /// then that object being registered with its ParentOrganizer. Each check throws its own
        /// exception type, so callers can tell them apart after resolution.
        /// </summary>
        internal HPD.OccCableUnit HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {

            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            // The "as" cast gives null both when the ID is unknown and when it belongs to an
            // occurrence that is not a cable unit. Both cases end in ObjectInvalidException.
            HPD.OccCableUnit returnValue = SelfControler<HpdOccurrence.BaseOccurrence>.FindInstance(this._ID) as HPD.OccCableUnit;

            if (returnValue == null)
                throw new ObjectInvalidException("Occurrence with this ID (" + this._ID + ") does not exist.");

            // An object found by ID but no longer registered counts as deleted, so a wrapper that
            // outlives its occurrence fails here rather than working on stale data.
            if (!(returnValue.ParentOrganizer.IsOccRegistered(returnValue)))
                throw new OccurrenceDeletedException("Occurrence (" + this._ID + ") is deleted from this document. It is no more valid.");

            return returnValue;
        }

        internal void HpdAccessEnd(HPD.OccCableUnit hpdObject)
        {
            // this method updates the ID of the occurrence object
            // ID may change as a result of various commands.

            if (hpdObject == null) return;
            // The core ID can change as a result of commands, so copying it back keeps the next
            // lookup pointing at the same occurrence.
            this._ID = hpdObject.ID;
        }
        #endregion HPD Access Methods
        
        #region IOccCableUnit implementation
        /// <summary>
        /// Gets if current state of content is valid
        /// </summary>
        public bool IsCableUnitValid
        {
            // Validity is computed by GetCableUnitValidity on each read and is not stored in this
            // class.
            get { return this.GetCableUnitValidity(); }
        }

        /// <summary>
        /// Returns a collection of all addable objects in cable unit
        /// </summary>
        /// <returns>read-only collection of addable objects of cable unit</returns>
        public IEnumerable<ICableUnitAddable> GetContent()
        {
            try
            {
                // This is the only access in the class that asks for ApiDataReaderRequest.Full.
                // Every other member uses Common.
                HPD.OccCableUnit hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);

                // Each related core occurrence is converted through _occFactory, and results that
                // are not ICableUnitAddable are dropped by OfType. Because this is a LINQ query,
                // the conversion runs when the caller enumerates the result, not at this point.
                IEnumerable<ICableUnitAddable> returnValue = hpdObject.GetRelatedOccs()
                    .Select(o => _occFactory.GetApiOccurrence(o))                    
                    .OfType<ICableUnitAddable>();

                // The ID refresh happens before the caller enumerates the returned sequence.
                HpdAccessEnd(hpdObject);

                return returnValue;
            }
            catch (System.Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }            
        }

        /// <summary>
        /// Adds ICableUnitAddable object to this cable unit.
        /// <br/>Structure constraint occurrences are exception from this rule. They are added automatically and are not available for this method.
        /// </summary>        
        /// <param name="occ">Occurrence to add to cable unit</param>
        /// <param name="includeRelated">
        /// If true, all objects that are related through constraints, are added as well
        /// </param>
        public void Add(ICableUnitAddable occ, bool includeRelated = true)
        {
            // Adding is handled entirely by the shared helper. This object passes itself as the
            // target cable unit, along with includeRelated, which defaults to true.
            Extensions.AddToCableUnit(occ, this, includeRelated);
        }
        /// <summary>
        /// Removes ICableUnitAddable object from this CableUnit.
        /// </summary>
        /// <param name="occ">Object to remove from this CableUnit.</param>
        public void Remove(ICableUnitAddable occ)
        {
            // Only the occurrence is passed, not this cable unit, so the helper determines which
            // cable unit the occurrence is removed from.
            Extensions.RemoveFromCableUnit(occ);
        }
        /// <summary>
        /// Returns information about this cable unit
        /// </summary>
        public API.Projects.Documents.CableUnitInfo GetCableUnitInfo()
        {
            // Passes this wrapper to the shared helper, which builds the CableUnitInfo.
            return Extensions.GetCableUnitInfoImplementation(this);
        }
        #endregion
    }
}
