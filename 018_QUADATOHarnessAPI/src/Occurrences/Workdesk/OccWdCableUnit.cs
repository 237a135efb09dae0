/*
 * Wraps a core OccCableUnit as an API cable unit that lists its content, adds and removes members,
 * and exposes Selectable, ERPNumber, Description and PartNumber. Reads and writes resolve the core
 * object from _ID through HpdAccessBegin and finish with HpdAccessEnd, which copies the object's
 * ID back into _ID. Every setter follows one pattern: null-check the wrapper, capture the old
 * value, set the core property by reflection, then pass the old and new values to
 * InvokePropertyStorageCommand. Membership changes are not done here but by the member itself,
 * through AddToCableUnit and RemoveFromCableUnit, and validity and info come from shared extension
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// This is to override the summary message in IntelliSense.
#pragma warning disable 1591

namespace QUADATO.Harness.API.Occurrences.Workdesk
{
    using System.Linq.Expressions;
    using Common;
    using Exceptions;
    using ApiProperties;
    using Common.Enums;
    using Interfaces;
    using LibraryParts;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Designer;
    using Projects.Documents;

    /// <summary>
    /// Cable unit occurrence in the workdesk.
    /// </summary>
    /// <seealso cref="IOccCableUnit"/>
    public class OccWdCableUnit : BaseWdOccurrence, IOccCableUnit
    {
        /// <summary>
        /// <see cref="IOccCableUnit.IsCableUnitValid"/>
        /// </summary>
        public bool IsCableUnitValid => OccurrencePropertyExtension.GetCableUnitValidity(this);

        /// <summary>
        /// <see cref="IOccCableUnit.GetContent"/>
        /// </summary>
        public IEnumerable<ICableUnitAddable> GetContent()
        {
            try
            {
                // Requests ApiDataReaderRequest.Full here, while the property accessors below
                // request Common.
                var hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Full);
                // GetRelatedOccs runs now, but Select and OfType are deferred. The factory
                // conversion therefore runs when the caller enumerates the result, after
                // HpdAccessEnd and outside this try, so exceptions raised at that point do not
                // pass through the resolver. OfType drops any converted item that is null or does
                // not implement ICableUnitAddable.
                var result = hpdOccObj.GetRelatedOccs()
                    .Select(o => _occFactory.GetApiOccurrence(o))
                    .OfType<ICableUnitAddable>();
                HpdAccessEnd(hpdOccObj);
                return result;
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// <see cref="IOccCableUnit.Add(ICableUnitAddable, bool)"/>
        /// </summary>
        public void Add(ICableUnitAddable occ, bool includeRelated = true)
        {
            // The member performs the addition itself, and includeRelated, which defaults to true,
            // is passed on unchanged. There is no null check or exception resolution here, so a
            // null occ throws NullReferenceException straight to the caller.
            occ.AddToCableUnit(this, includeRelated);
        }

        /// <summary>
        /// <see cref="IOccCableUnit.Remove(ICableUnitAddable)"/>
        /// </summary>
        public void Remove(ICableUnitAddable occ)
        {
            // This unit is not passed on: the member leaves whatever cable unit it is in, and
            // nothing here checks that it belonged to this one.
            occ.RemoveFromCableUnit();
        }

        /// <summary>
        /// <see cref="IOccCableUnit.GetCableUnitInfo"/>
        /// </summary>
        public CableUnitInfo GetCableUnitInfo()
        {
            // Built by a shared implementation from this occurrence; nothing is read from the core
            // object here.
            return Common.Extensions.GetCableUnitInfoImplementation(this);
        }

        /// <summary>
        /// <see cref="BaseOccurrence.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Delegated entirely to UserDefinedPropertiesExtension, with this occurrence as
                // the argument.
                return UserDefinedPropertiesExtension.GetUserDefinedProperties(this);
            }
            set
            {
                UserDefinedPropertiesExtension.SetUserDefinedProperties(this, value);
            }
        }

        /// <summary>
        /// <see cref="IOccurrence.Selectable"/>
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    OccCableUnit hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    BooleanProperty value = new BooleanProperty(hpdOccObj.Selectable);
                    HpdAccessEnd(hpdOccObj);
                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    // Only the BooleanProperty wrapper is checked for null. The cast of its Value
                    // to bool below throws if the Value does not hold a boolean, and that
                    // exception also goes through the resolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCableUnit hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccObj.Selectable;
                    var newValue = (bool)value.Value;
                    // The core property is found by its name on the runtime type, so renaming
                    // Selectable in the core breaks this only at run time.
                    var property = hpdOccObj.GetType().GetProperty("Selectable");
                    property.SetValue(hpdOccObj, newValue);
                    // componentName is the property name only when Selectable carries an
                    // EditorAttribute, inherited ones included; otherwise it is empty.
                    var propertyAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var componentName = property.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                    {
                        componentName = string.Empty;
                    }
                    // Runs after the value is already on the core object. If it throws,
                    // HpdAccessEnd is skipped and the SetValue above is not undone here.
                    InvokePropertyStorageCommand(hpdOccObj, property.Name, oldValue, newValue, componentName);
                    HpdAccessEnd(hpdOccObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <see cref="IOccCableUnit.ERPNumber"/>
        /// </summary>
        public TextProperty ERPNumber
        {
            get
            {
                try
                {
                    OccCableUnit hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API ERPNumber maps to the core field ERPNumberCustom, which the setter
                    // also writes.
                    TextProperty value = new TextProperty(hpdOccObj.ERPNumberCustom);
                    HpdAccessEnd(hpdOccObj);
                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCableUnit hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccObj.ERPNumberCustom;
                    // A null Value becomes a null string and is written as it is; only the
                    // TextProperty itself must be non-null.
                    var newValue = (string)value.Value;
                    var property = hpdOccObj.GetType().GetProperty("ERPNumberCustom");
                    property.SetValue(hpdOccObj, newValue);
                    var propertyAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var componentName = property.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                    {
                        componentName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccObj, property.Name, oldValue, newValue, componentName);
                    HpdAccessEnd(hpdOccObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <see cref="IOccCableUnit.Description"/>
        /// </summary>
        public TextProperty Description
        {
            get
            {
                try
                {
                    OccCableUnit hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    TextProperty value = new TextProperty(hpdOccObj.Description);
                    HpdAccessEnd(hpdOccObj);
                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCableUnit hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccObj.Description;
                    // Same pattern as ERPNumber; here the reflected property name and the name
                    // sent to the storage command are both Description.
                    var newValue = (string)value.Value;
                    var property = hpdOccObj.GetType().GetProperty("Description");
                    property.SetValue(hpdOccObj, newValue);
                    var propertyAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var componentName = property.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                    {
                        componentName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccObj, property.Name, oldValue, newValue, componentName);
                    HpdAccessEnd(hpdOccObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// <see cref="IOccCableUnit.PartNumber"/>
        /// </summary>
        public TextProperty PartNumber
        {
            get
            {
                try
                {
                    OccCableUnit hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    TextProperty value = new TextProperty(hpdOccObj.PartNumber);
                    HpdAccessEnd(hpdOccObj);
                    return value;
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    OccCableUnit hpdOccObj = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdOccObj.PartNumber;
                    var newValue = (string)value.Value;
                    // PartNumber is the name used for the reflection lookup, the name given to
                    // InvokePropertyStorageCommand and, when an EditorAttribute is present, the
                    // componentName.
                    var property = hpdOccObj.GetType().GetProperty("PartNumber");
                    property.SetValue(hpdOccObj, newValue);
                    var propertyAttributes = property.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    var componentName = property.Name;
                    if (propertyAttributes == null || propertyAttributes.Length == 0)
                    {
                        componentName = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdOccObj, property.Name, oldValue, newValue, componentName);
                    HpdAccessEnd(hpdOccObj);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates cable unit wrappers; the id is handed to the
        /// base constructor.
        /// </summary>
        internal OccWdCableUnit(string id) : base(id)
        {
        }

        /// <summary>
        /// Checks the API state first, then that _ID resolves to an OccCableUnit, and then that the
        /// object is still registered with its ParentOrganizer. Unknown IDs and IDs of other core
        /// types both give ObjectInvalidException.
        /// </summary>
        internal OccCableUnit HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            OccCableUnit hpdOccObj =
            ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCableUnit;

            if (hpdOccObj == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            if (!hpdOccObj.ParentOrganizer.IsOccRegistered(hpdOccObj))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdOccObj;
        }

        /// <summary>
        /// Keeps _ID in step with the core object's ID after each successful access; a null
        /// argument changes nothing.
        /// </summary>
        internal void HpdAccessEnd(OccCableUnit hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
    }
}
