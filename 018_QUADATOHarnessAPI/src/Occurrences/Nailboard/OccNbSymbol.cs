/*
 * Exposes one nailboard library symbol through the API. The object keeps only an occurrence ID,
 * and on each property access it looks up the live OccNSymbolLib in the project core with
 * HpdAccessBegin, reads or writes it, then calls HpdAccessEnd. Getters wrap core values into API
 * property objects. Setters reject null, assign the core property by reflection, and pass the old
 * and new values to InvokePropertyStorageCommand; the action name stays non-empty only when that
 * core property has an EditorAttribute. Every getter and setter passes failures through
 * ExceptionResolver.ResolveAllExceptions and throws what it returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Linq;

using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.API.Common.Enums;
using HPP = QUADATO.Harness.API.Internal.ApiObjectFactory;

using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;

using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences;
using static QUADATO.Harness.API.Common.Validations;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Represents a schematic nailboard symbol occurrence in a document.
    /// </summary>
    public class OccNbSymbol : BaseNbSymbol, I2DLibrarySymbol, I2DRotateable, I2DDecorableOccurrence, I2DStyleableOccurrence, I2DFreeDrawing
    {
        #region API CORE
        /// <summary>
        /// Only hands the ID to the base constructor; no core object is looked up until a property
        /// is read or written.
        /// </summary>
        internal OccNbSymbol(string id) : base(id)
        {

        }

        /// <summary>
        /// Turns the stored _ID into the live core symbol and throws instead of returning null.
        /// Each property accessor calls this first and pairs it with HpdAccessEnd.
        /// </summary>
        internal OccNSymbolLib HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            HpdApi api = HpdApi.GetInstance();
            // The API must be in the initialized state before any lookup; otherwise
            // HpdApiNotInitializedException is thrown.
            if (api.Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Because of the `as` cast, an ID that belongs to a different kind of occurrence also
            // gives null and is reported as non-existent.
            OccNSymbolLib symbol = BaseOccurrence.FindInstance(_ID) as OccNSymbolLib;

            if (symbol == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occ = symbol;

            // Check for object validity.
            if ((occ != null) && !occ.ParentOrganizer.IsOccRegistered(occ) && !(occ is OccBaseNailStatic))
            {
                // An occurrence that is found by ID but is no longer registered with its parent
                // organizer counts as deleted, except for OccBaseNailStatic instances, which skip
                // this check.
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return symbol;
        }

        /// <summary>
        /// Copies the core object's current ID back into _ID, so later lookups use whatever ID the
        /// core object now has; a null argument leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNSymbolLib hpdObject)
        {
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the user properties of this symbol.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> userDefinedpropertyList = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNSymbolLib symbol = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Builds a fresh snapshot: each core property becomes a UserDefinedProperty
                    // named by its PropertyName, with its value converted by
                    // HPP.CreateApiProperty.
                    userDefinedpropertyList = new BindingList<UserDefinedProperty>(symbol.Properties.Select(p => new UserDefinedProperty(p.PropertyName, HPP.CreateApiProperty(p))).ToList());
                    userDefinedpropertyList.RaiseListChangedEvents = true;
                    // Edits a caller makes to the returned list raise ListChanged, which is routed
                    // to ChangeUserDefinedProperties.
                    userDefinedpropertyList.ListChanged += ChangeUserDefinedProperties;
                    HpdAccessEnd(symbol);
                }
                catch (Exception ex)
                {
                    // Any failure, including the lookup exceptions from HpdAccessBegin, is
                    // replaced by whatever ExceptionResolver returns for it.
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedpropertyList;
            }
            set
            {
                try
                {
                    // A duplicate is a same-name entry whose Property has the same runtime type.
                    // Two entries named "Len", both holding DecimalProperty, give a count of 2 and
                    // are rejected. "Len" as a DecimalProperty and "Len" as a BooleanProperty are
                    // allowed.
                    var duplicateProperties = value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1);

                    if (duplicateProperties)
                    {
                        // The check runs before the core symbol is looked up, so a rejected list
                        // changes nothing.
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNSymbolLib symbol = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var propertyList = new PropertyList();
                    // The core property set is replaced, not merged: core properties missing from
                    // the new list are dropped.
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    symbol.Properties = propertyList;
                    // The PropGrid_Update event is raised with the parent organizer and the name
                    // "Properties" so listeners learn that the property set was replaced.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { symbol?.ParentOrganizer, nameof(symbol.Properties) });
                    HpdAccessEnd(symbol);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Gets or sets the selectable status of the object (true if selectable, otherwise false).
        /// </summary>
        public override BooleanProperty Selectable
        {
            get
            {
                BooleanProperty retVal;
                try
                {

                    OccNSymbolLib symbol = HpdAccessBegin(ApiDataReaderRequest.Common);
                    retVal = new BooleanProperty(symbol.Selectable);
                    HpdAccessEnd(symbol);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }
            set
            {
                try
                {
                    // A null value is rejected before the core symbol is touched.
                    ValidateNonNullArguments(() => new object[] { value });
                    
                    OccNSymbolLib occNailBoardSymbol = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the assignment below so the storage command
                    // receives the state before the change.
                    bool oldValue = occNailBoardSymbol.Selectable;
                    // The cast unboxes value.Value; a non-bool value raises InvalidCastException,
                    // which is resolved like any other failure.
                    bool newValue = (bool)value.Value;
                    // Reflection on the runtime type gives one PropertyInfo that is used to assign
                    // the value and to supply the name and attributes for the storage command.
                    var prop = occNailBoardSymbol.GetType().GetProperty("Selectable");
                    prop.SetValue(occNailBoardSymbol, newValue);
                    var attribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string actionName = prop.Name;
                    // Filter out properties which cannot be changed
                    if (attribute == null || attribute.Length == 0)
                    {
                        // Without an EditorAttribute the command is still invoked with the
                        // property name and both values, but with an empty action name.
                        actionName = string.Empty;
                    }
                    // Gets the already-assigned old and new values plus the action name chosen
                    // above.
                    InvokePropertyStorageCommand(occNailBoardSymbol, prop.Name, oldValue, newValue, actionName);
                    HpdAccessEnd(occNailBoardSymbol);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the rotation of the occurrence.
        /// </summary>
        public override AngleProperty Rotation
        {
            get
            {
                AngleProperty retVal;
                try
                {

                    OccNSymbolLib symbol = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The core stores rotation as a ValueHolder in Rotation_VH; it is wrapped as
                    // an AngleProperty.
                    retVal = new AngleProperty(symbol.Rotation_VH);
                    HpdAccessEnd(symbol);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }
            set
            {
                try
                {
                    ValidateNonNullArguments(() => new object[] { value });
                    var occNailBoardSymbol = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The previous holder is captured before the reflective assignment replaces
                    // it.
                    ValueHolder oldValue = occNailBoardSymbol.Rotation_VH;
                    // The API AngleProperty is converted to the core ValueHolder form before
                    // assignment.
                    ValueHolder newValue = value.GetValueHolder();
                    var prop = occNailBoardSymbol.GetType().GetProperty("Rotation_VH");
                    prop.SetValue(occNailBoardSymbol, newValue);
                    var attribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string actionName = prop.Name;
                    // Filter out properties which cannot be changed
                    if (attribute == null || attribute.Length == 0)
                    {
                        actionName = string.Empty;
                    }
                    // Same pattern as Selectable, with the property name "Rotation_VH".
                    InvokePropertyStorageCommand(occNailBoardSymbol, prop.Name, oldValue, newValue, actionName);
                    HpdAccessEnd(occNailBoardSymbol);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the scale of the symbol.
        /// </summary>
        public override DecimalProperty Scale
        {
            get
            {
                DecimalProperty retVal;
                try
                {

                    OccNSymbolLib symbol = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Scale_VH holds the core value as a ValueHolder; it is wrapped as a
                    // DecimalProperty.
                    retVal = new DecimalProperty(symbol.Scale_VH);
                    HpdAccessEnd(symbol);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }
            set
            {
                try
                {
                    ValidateNonNullArguments(() => new object[] { value });
                    OccNSymbolLib occNailBoardSymbol = HpdAccessBegin(ApiDataReaderRequest.Common);
                    ValueHolder oldValue = occNailBoardSymbol.Scale_VH;
                    // The DecimalProperty is converted to a ValueHolder, and the old holder from
                    // the previous line is kept for the storage command.
                    ValueHolder newValue = value.GetValueHolder();
                    var prop = occNailBoardSymbol.GetType().GetProperty("Scale_VH");
                    prop.SetValue(occNailBoardSymbol, newValue);
                    var attribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string actionName = prop.Name;
                    // Filter out properties which cannot be changed
                    if (attribute == null || attribute.Length == 0)
                    {
                        actionName = string.Empty;
                    }
                    // The storage command receives the name "Scale_VH"; the action name stays
                    // non-empty only when that core property has an EditorAttribute.
                    InvokePropertyStorageCommand(occNailBoardSymbol, prop.Name, oldValue, newValue, actionName);
                    HpdAccessEnd(occNailBoardSymbol);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to ignore display configuration
        /// </summary>
        public override BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty retVal;
                try
                {

                    OccNSymbolLib symbol = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The API name AvoidDisplayConfiguration maps to the core property
                    // AvoidApplyDisplayConfiguration.
                    retVal = new BooleanProperty(symbol.AvoidApplyDisplayConfiguration);
                    HpdAccessEnd(symbol);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }

                return retVal;
            }
            set
            {
                try
                {
                    ValidateNonNullArguments(() => new object[] { value });
                    OccNSymbolLib occNailBoardSymbol = HpdAccessBegin(ApiDataReaderRequest.Common);
                    bool oldValue = occNailBoardSymbol.AvoidApplyDisplayConfiguration;
                    bool newValue = (bool)value.Value;
                    // Reflection must use the core name AvoidApplyDisplayConfiguration, not the
                    // API property's name.
                    var prop = occNailBoardSymbol.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    prop.SetValue(occNailBoardSymbol, newValue);
                    var attribute = prop.GetCustomAttributes(typeof(EditorAttribute), true);
                    string actionName = prop.Name;
                    // Filter out properties which cannot be changed
                    if (attribute == null || attribute.Length == 0)
                    {
                        actionName = string.Empty;
                    }
                    // Works like the Selectable setter: the old bool was read before assignment,
                    // and the action name depends on the EditorAttribute check.
                    InvokePropertyStorageCommand(occNailBoardSymbol, prop.Name, oldValue, newValue, actionName);
                    // Syncs _ID from the core object after the change, as every accessor does
                    // before returning.
                    HpdAccessEnd(occNailBoardSymbol);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion
    }
}
