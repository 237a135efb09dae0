/*
 * Exposes a cable drawing connector symbol through the public API as a wrapper over a native
 * nailboard connector symbol that is looked up by ID on every access. Each accessor calls
 * HpdAccessBegin to check that the API is initialized and that the occurrence exists and is
 * registered, then works on the native object, then calls HpdAccessEnd to copy the native ID back
 * into _ID. The boolean setters write through reflection and pass old and new values to
 * InvokePropertyStorageCommand. The user defined properties setter replaces the native list and
 * raises a property grid update, and every failure goes through ExceptionResolver before it is
 * rethrown.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using System.Linq.Expressions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using HpdBase = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using HpdConnectorSymbol = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNConnectorSymbol;


namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdConnectableObjectSymbol : BaseCdPartSymbol
    {
		/// <inheritdoc cref="BaseCdOccurrence.UserDefinedProperties"/>
		public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Builds a new BindingList on every read, so edits to a returned list reach the native
            // object only through the ChangeUserDefinedProperties handler attached below.
            get
            {
                BindingList<UserDefinedProperty> userDefinedProperties =
                    new BindingList<UserDefinedProperty>();
                try
                {
                    HpdConnectorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each native property becomes a UserDefinedProperty holding its PropertyName
                    // and an API property made by ApiObjectFactory, and an occurrence with no
                    // properties yields an empty list.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties.Select(p => new UserDefinedProperty
                            (p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Subscribing after the list is filled means that building the list does not
                    // invoke the handler.
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // Rejects the list when two entries share both Name and the runtime type of
                    // Property. For example, two "Length" entries of the same property class
                    // throw, while one name used with two different property classes is accepted.
                    // The check runs before HpdAccessBegin, so a duplicate is reported even when
                    // the API is not initialized.
                    if
                    (
                        value.ToList().Exists(p =>
                            value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)
                    )
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    HpdConnectorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
    
                    PropertyList propertyList = new PropertyList();
                    // The native list is replaced as a whole, so any property missing from value
                    // is removed, and an empty value clears them all.
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    hpdObject.Properties = propertyList;

                    // Runs only after the native list has been assigned, so property grid
                    // listeners for the parent organizer refresh the "Properties" entry against
                    // the new data.
                    Singleton<EventProvider>.Instance.Invoke(
                        NamedEvents.PropGrid_Update, null,
                        hpdObject?.ParentOrganizer,
                        "Properties");

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Specifies if the 2D views of the pin symbols are displayed.
        /// </summary>
        public BooleanProperty Pins2DVisible
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    HpdConnectorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ret = new BooleanProperty(hpdObject.Pins2DVisible);

                    HpdAccessEnd(hpdObject);
                    return ret;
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
                    // A null value is rejected before the native object is fetched.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpdConnectorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is read before the write so that the storage command receives
                    // both states, for example false as old and true as new when the pins are
                    // switched on.
                    var oldValue = hpdObject.Pins2DVisible;
                    var newValue = (bool)value.Value;
                    var property = hpdObject.GetType().GetProperty("Pins2DVisible");
                    property.SetValue(hpdObject, newValue);
                    // The category passed on is the property name when Pins2DVisible carries an
                    // EditorAttribute, inherited ones included, and an empty string otherwise.
                    var customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyCategory = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
		                propertyCategory = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyCategory);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Specifies if the symbols of wire connections on pin are displayed.
        /// </summary>
        public BooleanProperty WireSymbol
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    HpdConnectorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ret = new BooleanProperty(hpdObject.WireSymbolsVisible);

                    HpdAccessEnd(hpdObject);
                    return ret;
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
                    HpdConnectorSymbol hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.WireSymbolsVisible;
                    var newValue = (bool)value.Value;
                    // This follows the same reflection path as Pins2DVisible, but the API name
                    // WireSymbol maps to the native WireSymbolsVisible, and that native name is
                    // what the storage command receives.
                    var property = hpdObject.GetType().GetProperty("WireSymbolsVisible");
                    property.SetValue(hpdObject, newValue);
                    var customAttributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var propertyCategory = property.Name;
                    if (customAttributes == null || customAttributes.Length == 0)
                    {
		                propertyCategory = string.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, oldValue, newValue, propertyCategory);

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        internal OccCdConnectableObjectSymbol(string id) : base(id) { }

        /// <summary>
        /// Resolves _ID to the native connector symbol and throws in three cases: the API is not
        /// initialized, no instance of this type has that ID, or the instance is no longer
        /// registered with its parent organizer. Static nail occurrences are exempt from the
        /// registration check.
        /// </summary>
        internal HpdConnectorSymbol HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject =
                ProjectCore.SelfControler<HpdBase>.FindInstance(_ID)
                as ProjectCore.Occurrences.Nailboard.OccNConnectorSymbol;
            // The "as" cast also yields null when the ID belongs to an occurrence of another type,
            // which is reported the same way as a missing ID.
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID +
                                                        ") does not exist.");
            }
            HpdBase baseObj = hpdObject;
            if (hpdObject != null &&
                !baseObj.ParentOrganizer.IsOccRegistered(baseObj) &&
                !(baseObj is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                                        ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        internal void HpdAccessEnd(HpdConnectorSymbol hpdObject)
        {
            // Copies the native ID back so that the next lookup addresses the same occurrence.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

		/// <inheritdoc cref="BaseCdOccurrence.Part"/>
        public override BaseCdOccurrence Part
		{
			get
			{
				// Returns the first parent that is a BaseCdConnectableObject, or null when there
				// is none.
				return Parents.OfType<BaseCdConnectableObject>().FirstOrDefault();
			}
		}
    }
}
