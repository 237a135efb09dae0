/*
 * Wraps a nail board component table that lives in the project core behind an API facade, exposing
 * its user defined properties, its unconnected pins and unconnected wires settings, its table
 * configuration and its linked occurrence. The property accessors look up the core object by the
 * stored ID with HpdAccessBegin, which fails unless the API is initialized and the occurrence
 * still exists and is registered. They read or write that object, then call HpdAccessEnd, which
 * copies the core ID back into this facade. The boolean setters write through reflection and pass
 * the old and new values to InvokePropertyStorageCommand. Exceptions raised inside these accessors
 * are rethrown through ExceptionResolver.ResolveAllExceptions.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures.DrawingTables;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using BaseOccurrence = QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence; // the program's BaseOccurrence, which the API type of the same name hides here
    /// <summary>
    /// Base nail board component table.
    /// Note: This class should not be used by itself, 
    /// only its inherited classes can be instantiated.
    /// </summary>
    public abstract class OccNbBaseComponentTable : Occurrences.Nailboard.DrawingTables.BaseNbPartTable, IComponentTableBase
    {
        /// <summary>
        /// User defined properties of the component table.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Starts with an empty list so the variable is assigned before the try block,
                // which then replaces it.
                var userDefinedProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Each core property becomes a UserDefinedProperty that keeps the core
                    // property name and an API property built by ApiObjectFactory.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(hpdObject.Properties.Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                       .ToList().ToList());
                    userDefinedProperties.RaiseListChangedEvents = true;
                    // Adding, removing or changing entries in the returned list raises
                    // ListChanged, and the handler receives those edits, so the caller's list is
                    // more than a snapshot.
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;

                    // Reached only when every earlier step succeeds, so a failure skips updating
                    // the ID.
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
                    // An entry is a duplicate when another entry has the same Name and a Property
                    // of the same runtime type. For example, two entries named "A" with properties
                    // of one type throw, while "A" with two different property types passes. The
                    // check runs before the core object is touched, so a rejected list changes
                    // nothing.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var list = new PropertyList();
                    // The new list replaces all existing core properties rather than merging with
                    // them, and each entry is converted by CreateHpDUserDefinedProperty.
                    list.AddRange(value.ToList().Select(p => p.CreateHpDUserDefinedProperty())
                        .ToList());
                    // The alias at the top makes this the project core BaseOccurrence, whose
                    // Properties accepts a PropertyList.
                    var context = hpdObject as BaseOccurrence;
                    context.Properties = list;
                    // Raised after the assignment so that a property grid bound to the parent
                    // organizer reloads the "Properties" entry with the new list.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, context?.ParentOrganizer, "Properties");
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Unconnected pins setting of the table.
        /// </summary>
        public BooleanProperty UnconnectedPins
        {
            get
            {
                BooleanProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // Builds a new BooleanProperty from the core value on every read.
                    value = new BooleanProperty(hpdObject.UnconnectedPins);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    // Rejects a null value before the core object is fetched, so nothing is read
                    // or changed.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    // The old value is captured before the write so that the storage command
                    // receives both the old and the new state.
                    var previousValue = hpdObject.UnconnectedPins;
                    // If Value does not hold a bool, this cast throws and the exception goes
                    // through the resolver below.
                    var currentValue = (bool)value.Value;

                    // Looks the property up by name on the runtime type of the core object and
                    // sets it through reflection.
                    PropertyInfo property = hpdObject.GetType().GetProperty("UnconnectedPins");
                    property.SetValue(hpdObject, currentValue);

                    // The last argument to the storage command is the property name only when the
                    // property carries an EditorAttribute, looked up with inheritance; otherwise
                    // it is an empty string.
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var name = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        name = String.Empty;
                    }
                    // Receives the core object, the property name, the old and new values and the
                    // name chosen above.
                    InvokePropertyStorageCommand(hpdObject, property.Name, previousValue, currentValue, name);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Unconnected wires setting of the table.
        /// </summary>
        public BooleanProperty UnconnectedWires
        {
            get
            {
                BooleanProperty value;
                try
                {
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    value = new BooleanProperty(hpdObject.UnconnectedWires);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
                return value;
            }
            set
            {
                try
                {
                    // Same sequence as UnconnectedPins, applied to the core UnconnectedWires
                    // value.
                    Validations.ValidateNonNullArguments(() => new object[] { value });
                    var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                    var previousValue = hpdObject.UnconnectedWires;
                    var currentValue = (bool)value.Value;

                    PropertyInfo property = hpdObject.GetType().GetProperty("UnconnectedWires");
                    property.SetValue(hpdObject, currentValue);

                    // Same EditorAttribute rule as UnconnectedPins: the name is passed only when
                    // the attribute is present.
                    var attributes = property.GetCustomAttributes(typeof(EditorAttribute), true);
                    var name = property.Name;
                    if (attributes == null || attributes.Length == 0)
                    {
                        name = String.Empty;
                    }
                    InvokePropertyStorageCommand(hpdObject, property.Name, previousValue, currentValue, name);
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// OccNbBaseComponentTable constructor.
        /// </summary>
        /// <param name="id">Occurrence ID.</param>
        internal OccNbBaseComponentTable(string id) : base(id)
        {
        }

        /// <summary>
        /// This method accesses HpD instance wrapped by this facade 
        /// and checks for object validity and the most actual content.
        /// </summary>
        /// <param name="dataRequest">Type of requested information</param>
        /// <returns>HpD Nailboard Component Table Occurrence object</returns>
        internal OccNBaseComponentTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every facade access first requires the API singleton to be in the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }
            else
            {
                // The lookup uses _ID; an object that exists but is not a component table also
                // gives null through the "as" cast and is reported as missing.
                var nailBoardComponentTableOcc = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNBaseComponentTable;
                if (nailBoardComponentTableOcc == null)
                {
                    throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
                }
                var baseOccurrence = nailBoardComponentTableOcc;
                // An occurrence that its parent organizer no longer registers counts as deleted,
                // except OccBaseNailStatic instances, which skip this check.
                if (baseOccurrence != null && !baseOccurrence.ParentOrganizer.IsOccRegistered(baseOccurrence) && !(baseOccurrence is OccBaseNailStatic))
                {
                    throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
                }
                return nailBoardComponentTableOcc;
            }
        }

        /// <summary>
        /// Finishes work with HpD instance wrapped by this facade. 
        /// Some data are copied from the HpD instance into this facade and 
        /// original HpD instance may not be used anymore.
        /// </summary>
        /// <param name="hpdObject">HpD Nailboard Component Table Occurrence object</param>
        internal void HpdAccessEnd(OccNBaseComponentTable hpdObject)
        {
            if (hpdObject != null)
            {
                // Copies the core ID back so later accesses look up the same object by its current
                // ID.
                this._ID = hpdObject.ID;
            }
        }

        /// <summary>
        /// Table configuration.
        /// </summary>
        public override ApiTableConfiguration TableConfiguration
        {
            // Reading and writing are both handed to OccTableExtension, which receives this
            // facade.
            get { return OccTableExtension.GetTableConfiguration(this); }
            set { OccTableExtension.SetTableConfiguration(this, value); }
        }

        /// <summary>
        /// The linked occurrence.
        /// </summary>
        public override Base2DOccurrence LinkedOccurrence
        {
            // Read-only; OccTableExtension resolves the linked occurrence for this table.
            get { return OccTableExtension.GetLinkedOcc(this); }
        }
    }
}
