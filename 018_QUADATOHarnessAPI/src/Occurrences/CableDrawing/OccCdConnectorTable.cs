/*
 * Exposes a cable drawing connector table through the public API as a thin wrapper over a native
 * nailboard connector table found by ID. Every accessor brackets its work with HpdAccessBegin,
 * which checks the API state and that the occurrence exists and is registered, and HpdAccessEnd,
 * which writes the native ID back into _ID. The two display flags are written by reflection and
 * recorded with InvokePropertyStorageCommand. User defined properties are read into a watched
 * BindingList and written as a full replacement followed by a property grid update, and table
 * configuration is delegated to shared helpers. Errors are rethrown after ExceptionResolver has
 * processed them.
 */
using System;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.ApiProperties;
using System.Linq.Expressions;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using HpdBase = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence;
using HpdConnectorTable = QUADATO.Harness.ProjectCore.Occurrences.Nailboard.OccNConnectorTable;
using QUADATO.Harness.API.Occurrences.Interfaces;


namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    public class OccCdConnectorTable : Occurrences.CableDrawing.DrawingTables.BaseCdPartTable, IOccConnectorTable
    {
        /// <inheritdoc cref="BaseCdOccurrence.UserDefinedProperties"/>
        public override System.Collections.Generic.IList<QUADATO.Harness.API.ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            // Each read returns a fresh snapshot of the native properties, and later changes to it
            // are forwarded through the ListChanged subscription to ChangeUserDefinedProperties.
            get
            {
                BindingList<UserDefinedProperty> userDefinedProperties =
                    new BindingList<UserDefinedProperty>();
                try
                {
                    HpdConnectorTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    userDefinedProperties = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties.Select(p => new UserDefinedProperty
                            (p.PropertyName, ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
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
                    // For each entry, counts the entries with the same Name and the same runtime
                    // type of Property, and any count above one means a duplicate. Two entries
                    // named A of the same property class throw, while A used with two different
                    // property classes passes. The scan compares every pair and runs before the
                    // native table is resolved.
                    if
                    (
                        value.ToList().Exists(p =>
                            value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1)
                    )
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    HpdConnectorTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
    
                    // Builds a new native PropertyList from the API entries and assigns it, so the
                    // table ends up holding exactly the entries in value and nothing else.
                    PropertyList propertyList = new PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList().ToList());
                    hpdObject.Properties = propertyList;

                    // Raised only after the assignment has succeeded, so property grid listeners
                    // for the parent organizer refresh the "Properties" entry against the new
                    // list.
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
        /// Specifies whether the parent unconnected pins shall be displayed.
        /// </summary>
        public BooleanProperty UnconnectedPins
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    HpdConnectorTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ret = new BooleanProperty(hpdObject.UnconnectedPins);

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
                    // Null is refused before any native access, so a null value never reaches the
                    // cast below.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    HpdConnectorTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Capturing the current flag first lets the storage command carry the before
                    // and after states, such as true then false when unconnected pins are hidden.
                    var oldValue = hpdObject.UnconnectedPins;
                    var newValue = (bool)value.Value;
                    var property = hpdObject.GetType().GetProperty("UnconnectedPins");
                    property.SetValue(hpdObject, newValue);
                    // The EditorAttribute lookup includes inherited attributes, and without one an
                    // empty category is passed instead of the property name.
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
        /// Specifies whether the connection of unconnected wires shall be displayed.
        /// </summary>
        public BooleanProperty UnconnectedWires
        {
            get
            {
                BooleanProperty ret;
                try
                {
                    HpdConnectorTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                    ret = new BooleanProperty(hpdObject.UnconnectedWires);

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
                    HpdConnectorTable hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var oldValue = hpdObject.UnconnectedWires;
                    var newValue = (bool)value.Value;
                    // The native UnconnectedWires property is found by name through reflection, so
                    // if that name changed, GetProperty would return null and SetValue on the next
                    // line would throw.
                    var property = hpdObject.GetType().GetProperty("UnconnectedWires");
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

        /// <summary>
        /// Internal, so instances are created only inside this assembly, and the ID is handed to
        /// the base class.
        /// </summary>
        internal OccCdConnectorTable(string id) : base(id) { }

        /// <summary>
        /// Looks up _ID and returns the native table. Throws HpdApiNotInitializedException when the
        /// API is not initialized, ObjectInvalidException for a missing or differently typed
        /// instance, and OccurrenceDeletedException when the occurrence is not registered with its
        /// parent organizer and is not a static nail.
        /// </summary>
        internal HpdConnectorTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            var hpdObject =
                ProjectCore.SelfControler<HpdBase>.FindInstance(_ID)
                as ProjectCore.Occurrences.Nailboard.OccNConnectorTable;
            if (hpdObject == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID +
                                                        ") does not exist.");
            }
            HpdBase baseObj = hpdObject;
            // Registration with the parent organizer is what marks the occurrence as still part of
            // the document, and OccBaseNailStatic instances pass even when unregistered.
            if (hpdObject != null &&
                !baseObj.ParentOrganizer.IsOccRegistered(baseObj) &&
                !(baseObj is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID +
                                                        ") is deleted from this document. It is no more valid.");
            }
            return hpdObject;
        }

        internal void HpdAccessEnd(HpdConnectorTable hpdObject)
        {
            // Refreshes _ID from the native table so that later lookups follow its current ID.
            if (hpdObject != null)
            {
                _ID = hpdObject.ID;
            }
        }

		/// <inheritdoc cref="IOccTable.TableConfiguration"/>
		public override DataStructures.DrawingTables.ApiTableConfiguration TableConfiguration
		{
			get
			{
				// Reads and writes go straight to GetTableConfiguration and SetTableConfiguration,
				// with no API state check or exception resolution in this accessor.
				return this.GetTableConfiguration();
			}
			set
			{
                this.SetTableConfiguration(value);
			}
		}
    }
}
