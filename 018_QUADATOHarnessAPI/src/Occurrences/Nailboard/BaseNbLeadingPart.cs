/*
 * Wraps a nailboard leading element that is held only by its ID, and exposes its control points,
 * user-defined properties, selectability and display-configuration flag. The control-point,
 * property and flag accessors each resolve the live OccNLeadingElement through HpdAccessBegin,
 * which checks the API state and that the occurrence still exists and is registered. They then
 * read or write it and call HpdAccessEnd to refresh the stored ID. Failures inside their try
 * blocks pass through ExceptionResolver.ResolveAllExceptions before being rethrown. The two
 * boolean setters write through reflection and hand the old and new values to
 * InvokePropertyStorageCommand, while the property-list setter replaces the whole list and raises
 * a property-grid update event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Occurrences.Nailboard;

/// <summary>
/// Represents a leading part of the nailboard drawing. 
/// </summary>
public abstract class BaseNbLeadingPart : BaseNbDrawableOccurrence, IReadOnlyElectricalOptionsMember, IOccurrence, I2DDecorableOccurrence
{

    /// <summary>
    /// Gets a list of control points of leading part.
    /// </summary>
    /// <returns>List of control points.</returns>
    public virtual IEnumerable<BaseNbControlPoint> GetControlPoints()
    {
        // With no try block here, exceptions from HpdAccessBegin, such as an uninitialized API or
        // a deleted occurrence, propagate as thrown rather than through ExceptionResolver.
        var hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
        // Only children of type OccNLeadingPoint are kept, and the factory maps each one to its
        // API wrapper; the as cast yields null for any wrapper that is not a BaseNbControlPoint.
        var controlPoints = hpdObject.Children.OfType<OccNLeadingPoint>()
                                     .Select(p => _occFactory.GetApiOccurrence(p) as BaseNbControlPoint);
        HpdAccessEnd(hpdObject);
        return controlPoints;
    }

    /// <summary>
    /// Gets the list of decorations.
    /// </summary>
    public IEnumerable<DecorationItem> Decorations => Occ2DUtilsExtension.GetDecorations(this);

    /// <summary>
    /// Gets the list of user-defined properties.
    /// </summary>
    public override IList<UserDefinedProperty> UserDefinedProperties
    {
        get
        {
            var propertiesBindingList = new BindingList<UserDefinedProperty>();
            try
            {
                OccNLeadingElement hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Each stored property becomes a UserDefinedProperty that carries its PropertyName
                // and an API property built by ApiObjectFactory, so every get returns a new list.
                propertiesBindingList =
                    new BindingList<UserDefinedProperty>(hpdObject.Properties
                                                                  .Select(p => new UserDefinedProperty(p.PropertyName,
                                                                                       ApiObjectFactory.CreateApiProperty(p))).ToList()
                                                                  .ToList());
                propertiesBindingList.RaiseListChangedEvents = true;
                // The handler is attached after the list is filled, so the initial items raise no
                // event and only later edits to the returned list reach
                // ChangeUserDefinedProperties.
                propertiesBindingList.ListChanged += ChangeUserDefinedProperties;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                // Any failure, including the lookup errors of HpdAccessBegin, is converted before
                // rethrowing; HpdAccessEnd is then skipped, so _ID is not refreshed.
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }

            return propertiesBindingList;
        }

        set
        {
            try
            {
                // A duplicate is any pair with an equal Name and the same runtime type of
                // Property. Two "Color" entries that both hold a TextProperty give a count of 2
                // and throw, while "Color" as a TextProperty and "Color" as a LengthProperty pass.
                // The check runs before the element is looked up, so a rejected list changes
                // nothing.
                if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name &&
                                                                              r.Property.GetType() == p.Property.GetType()) > 1))
                {
                    // This is thrown inside the try, so it also goes through ExceptionResolver
                    // before it reaches the caller.
                    throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                }
                OccNLeadingElement hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                PropertyList newProperties = new PropertyList();
                newProperties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                // The whole property list is replaced rather than merged, so entries that are
                // absent from value disappear from the element.
                hpdObject.Properties = newProperties;
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null,
                                   new object[] { hpdObject?.ParentOrganizer, "Properties" });
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }

    /// <summary>
    /// Gets the supplier part name.  
    /// </summary>
    /// <returns>Supplier part desription.</returns>
    public LibraryPartNumber Supplier => GetSupplier();

    /// <summary>
    /// Gets the manufacturer part name. 
    /// </summary>
    /// <returns>Manufacturer part desription.</returns>
    public LibraryPartNumber Manufacturer => GetManufacturer();

    /// <summary>
    /// Gets or sets whether the element will be selectable in drawing or not.
    /// </summary>
    public BooleanProperty Selectable
    {
        get
        {
            BooleanProperty selectable;
            try
            {
                OccNLeadingElement hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                selectable = new BooleanProperty(hpdObject.Selectable);
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return selectable;
        }
        set
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });
                OccNLeadingElement hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // The old value is captured before the write so it can be handed to the storage
                // command together with the new one.
                bool oldValue = hpdObject.Selectable;
                bool newValue = (bool)value.Value;

                // The flag is set through reflection, which keeps the PropertyInfo at hand for the
                // attribute check and the property name used below.
                var propInfo = hpdObject.GetType().GetProperty("Selectable");
                propInfo.SetValue(hpdObject, newValue);

                var attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                var propertyName = propInfo.Name;
                // When Selectable carries no EditorAttribute, inherited ones included, the last
                // argument becomes an empty string, while propInfo.Name is still passed as the
                // second argument.
                if (attributes == null || attributes.Length == 0)
                    propertyName = string.Empty;

                // This runs after the element already holds the new value.
                InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, propertyName);

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }

    public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

    /// <summary>
    /// Gets or sets a value of display configuration
    /// </summary>
    public BooleanProperty AvoidDisplayConfiguration
    {
        get
        {
            BooleanProperty displayConfiguration;
            try
            {
                OccNLeadingElement hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                displayConfiguration = new BooleanProperty(hpdObject.AvoidApplyDisplayConfiguration);
                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
            return displayConfiguration;
        }
        set
        {
            try
            {
                Validations.ValidateNonNullArguments(() => new object[] { value });

                OccNLeadingElement hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                bool oldValue = hpdObject.AvoidApplyDisplayConfiguration;
                bool newValue = (bool)value.Value;

                // This follows the same reflection, attribute check and storage-command order as
                // the Selectable setter, applied to AvoidApplyDisplayConfiguration.
                var propInfo = hpdObject.GetType().GetProperty("AvoidApplyDisplayConfiguration");
                propInfo.SetValue(hpdObject, newValue);

                var attributes = propInfo.GetCustomAttributes(typeof(EditorAttribute), true);
                var propertyName = propInfo.Name;
                if (attributes == null || attributes.Length == 0)
                    propertyName = string.Empty;

                InvokePropertyStorageCommand(hpdObject, propInfo.Name, oldValue, newValue, propertyName);

                HpdAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                throw ExceptionResolver.ResolveAllExceptions(ex);
            }
        }
    }


    /// <summary>
    /// The constructor is internal, so code outside this assembly cannot create instances.
    /// </summary>
    internal BaseNbLeadingPart(string id)
        : base(id)
    {
    }
    /// <summary>
    /// The element is resolved afresh on every access. The checks run in this order: the API is
    /// initialized, an object with _ID exists as an OccNLeadingElement, and it is still registered
    /// with its organizer.
    /// </summary>
    internal OccNLeadingElement HpdAccessBegin(ApiDataReaderRequest dataRequest)
    {
        if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
        {
            throw new HpdApiNotInitializedException("API is not in the 'initialized' state.", null);
        }

        // An object of another occurrence type is treated like a missing one, because the as cast
        // gives null.
        OccNLeadingElement hpdObject = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as OccNLeadingElement;
        if (hpdObject is null)
        {
            throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.", null);
        }

        QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence baseOcc = hpdObject;
        // Static nail occurrences are exempt from the registration check, so they stay usable even
        // when their organizer does not list them.
        if (baseOcc is not null 
            && !baseOcc.ParentOrganizer.IsOccRegistered(baseOcc) 
            && !(baseOcc is OccBaseNailStatic))
        {
            throw new OccurrenceDeletedException("Occurrence (" + _ID + ") is deleted from this document. It is no more valid.", null);
        }

        return hpdObject;
    }

    /// <summary>
    /// This copies the element's current ID back into _ID so that later lookups use it; a null
    /// element leaves _ID unchanged.
    /// </summary>
    internal void HpdAccessEnd(OccNLeadingElement hpdObject)
    {
        if (hpdObject != null)
        {
            this._ID = hpdObject.ID;
        }
    }
}
