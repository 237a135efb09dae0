/*
 * Exposes a cable-drawing leading part by looking up the underlying project-core occurrence again
 * on every access instead of holding it. The non-trivial accessors call HpdAccessBegin, read or
 * write the core item, then call HpdAccessEnd. HpdAccessBegin checks that the API is initialized
 * and that the occurrence with the stored ID exists and is still registered. HpdAccessEnd copies
 * the item's ID back into the stored ID. Exceptions raised inside these accessors are passed
 * through ExceptionResolver before being rethrown. The boolean setters write the core property by
 * reflection and then hand the old and new values to InvokePropertyStorageCommand.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.API.DataStructures;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// Base CableDrawing leading part.
    /// </summary>
    public abstract class BaseCdLeadingPart : BaseCdDrawableOccurrence, I2DDecorableOccurrence, IReadOnlyElectricalOptionsMember, I2DTranslatable
    {

        internal BaseCdLeadingPart(string id) : base(id)
        {

        }

        #region IOccurrencePropertyMember members

        /// <summary>
        /// Specifies user defined properties.
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            // Builds a new BindingList on each read, with one UserDefinedProperty per core
            // property and its value created by ApiObjectFactory.CreateApiProperty.
            get
            {
                //always return a copy
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    OccCLeadingPartBase hpdItem = HpdAccessBegin(ApiDataReaderRequest.Common);

                    userDefinedProperties =
                        new BindingList<UserDefinedProperty>(
                            hpdItem.Properties.Select(
                                p =>
                                    new UserDefinedProperty(p.PropertyName,
                                        ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());

                    // Enabling change events and subscribing ChangeUserDefinedProperties means
                    // adding, removing or replacing entries in the returned list is reported to
                    // that handler.
                    userDefinedProperties.RaiseListChangedEvents = true;
                    userDefinedProperties.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdItem);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // Rejects the whole list if any two entries share both name and property type.
                    // For example, two entries named Length that both hold a LengthProperty fail,
                    // while a Length LengthProperty and a Length TextProperty pass. Each entry
                    // counts itself, hence the test is greater than one. A null list fails in
                    // ToList and goes through the resolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    var hpdItem = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Builds a fresh core list, so the core item's properties are replaced
                    // wholesale and any property left out of the new list is dropped.
                    var propertyList = new QUADATO.Harness.Core.Props.Collections.PropertyList();
                    propertyList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdItem.Properties = propertyList;
                    // Raises the PropGrid_Update named event for the parent organizer with the
                    // member name Properties, after the list has been replaced.
                    QUADATO.Harness.Common.Singleton<QUADATO.Harness.Core.Events.EventProvider>.Instance.Invoke(QUADATO.Harness.Core.Events.NamedEvents.PropGrid_Update, null, hpdItem?.ParentOrganizer, "Properties");

                    HpdAccessEnd(hpdItem);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }
        #endregion

        #region ISupplierMember members
        /// <summary>
        /// Specifies the supplier data of the cable.
        /// </summary>
        public LibraryPartNumber Supplier => GetSupplier();
        
        /// <summary>
        /// Specifies the manufacturer data of the cable.
        /// </summary>
        public LibraryPartNumber Manufacturer => GetManufacturer();
        #endregion

        #region I2DTranslatable members
        /// <summary>
        /// Defines the transformation of the drawing.
        /// </summary>
        public Transform2DProperty<LengthProperty> Position
        {
            get => this.GetPosition();

            set
            {
                Validations.ValidateNonNullArgument(() => new[] { value });
                this.SetPosition(value);
            }
        }
        #endregion

        #region IReadOnlyElectricalOptionsMember members
        /// <summary>
        /// Specifies electrical information of the occurrence.
        /// </summary>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();
        #endregion


        /// <summary>
        /// Specifies whether the cable lead selectable.
        /// </summary>
        public BooleanProperty Selectable
        {
            get
            {
                BooleanProperty selectable;
                try
                {
                    OccCLeadingPartBase hpdItem = HpdAccessBegin(ApiDataReaderRequest.Common);

                    selectable = new BooleanProperty(hpdItem.Selectable);

                    HpdAccessEnd(hpdItem);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return selectable;
            }
            set
            {
                try
                {
                    // Validation sits inside the try, so a null value also goes through the
                    // resolver.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdItem = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = hpdItem.Selectable;
                    // The cast requires value.Value to hold a bool. Anything else throws
                    // InvalidCastException, which is resolved like other failures.
                    bool newValue = (bool)value.Value;

                    // Setting through a PropertyInfo looked up by name lets the same object be
                    // inspected for attributes and supply its Name to the storage command below.
                    System.Reflection.PropertyInfo prop = hpdItem.GetType().GetProperty("Selectable");
                    prop.SetValue(hpdItem, newValue);

                    // The property name becomes the transaction ID only when the core property
                    // carries an EditorAttribute, inherited ones included. Otherwise an empty
                    // transaction ID is passed.
                    object[] e = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string transactionId = prop.Name;

                    if (e == null || e.Length == 0)
                    {
                        transactionId = string.Empty;
                    }

                    // The old value was read before the reflective set, so the command receives
                    // the value before and after the change.
                    InvokePropertyStorageCommand(hpdItem, prop.Name, oldValue, newValue, transactionId);

                    HpdAccessEnd(hpdItem);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }


        /// <summary>
        /// Specifies whether the cable lead is to be shown regardless of display configuration.
        /// </summary>
        public BooleanProperty AvoidDisplayConfiguration
        {
            get
            {
                BooleanProperty avoidDisplayConfiguration;
                try
                {
                    OccCLeadingPartBase hpdItem = HpdAccessBegin(ApiDataReaderRequest.Common);

                    avoidDisplayConfiguration = new BooleanProperty(hpdItem.AvoidApplyDisplayConfiguration);

                    HpdAccessEnd(hpdItem);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }

                return avoidDisplayConfiguration;
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    var hpdItem = HpdAccessBegin(ApiDataReaderRequest.Common);

                    bool oldValue = hpdItem.AvoidApplyDisplayConfiguration;
                    bool newValue = (bool)value.Value;

                    // Same reflection, EditorAttribute and storage-command sequence as the
                    // Selectable setter, applied to the core AvoidApplyDisplayConfiguration flag.
                    System.Reflection.PropertyInfo prop = hpdItem.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                    prop.SetValue(hpdItem, newValue);

                    object[] e = prop.GetCustomAttributes(typeof(System.ComponentModel.EditorAttribute), true);
                    string transactionId = prop.Name;

                    if (e == null || e.Length == 0)
                    {
                        transactionId = string.Empty;
                    }

                    InvokePropertyStorageCommand(hpdItem, prop.Name, oldValue, newValue, transactionId);

                    HpdAccessEnd(hpdItem);
                }
                catch (System.Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        /// Specifies the decorations of leading part.
        /// </summary>
        public IEnumerable<DecorationItem> Decorations => this.GetDecorations();

        /// <summary>
        /// Gets the underlying leading part and checks that it is still valid.
        /// </summary>
        internal OccCLeadingPartBase HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Runs before any lookup, so every accessor fails early with
            // HpdApiNotInitializedException when the API is not in the Initialized state.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast means an ID that belongs to an occurrence of another type also yields
            // null, and is reported as not existing.
            OccCLeadingPartBase hpdItem = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccCLeadingPartBase;

            if (hpdItem == null)
            {
                throw new ObjectInvalidException("Occurrence with this ID (" + _ID + ") does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence occurrence = hpdItem;

            // An occurrence that is found but no longer registered with its parent organizer
            // counts as deleted, except for OccBaseNailStatic occurrences, which pass even when
            // unregistered.
            if (hpdItem != null && !occurrence.ParentOrganizer.IsOccRegistered(occurrence) && !(occurrence is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.");
            }

            return hpdItem;
        }

        /// <summary>
        /// Finishes the access to the underlying leading part.
        /// </summary>
        internal void HpdAccessEnd(OccCLeadingPartBase hpdObject)
        {
            if (hpdObject != null)
            {
                // Later lookups use whatever ID the core item holds after this access; a null item
                // leaves the stored ID unchanged.
                _ID = hpdObject.ID;
            }
        }
    }
}
