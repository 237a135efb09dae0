/*
 * Exposes one cable tie on a nailboard as an API object that holds only an ID and looks up the
 * underlying OccNTiePoint again on every access. Each hand-written accessor follows the same
 * order: HpdAccessBegin checks the API state and resolves the ID to a live, registered tie point,
 * then the value is read or written, and HpdAccessEnd copies the object's ID back. Any exception
 * raised inside a try block is passed through ExceptionResolver.ResolveAllExceptions before it
 * leaves the property. Writes to Selectable and ShowCableTies go through
 * InvokePropertyStorageCommand with old and new values, while user-defined properties are replaced
 * as a whole list.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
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
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Property = QUADATO.Harness.Core.Props.Property;

namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    /// <summary>
    /// Occurrence representation of a cable tie on a nailboard.
    /// </summary>
    /// <threadsafety instance="true"/>
    public class OccNbCableTie : BaseNbControlPoint, IOccNbCableTie
    {
        /// <inheritdoc cref="IOccNbCableTie.Color"/>
        public override ColorProperty Color
        {
            get
            {
                return this.GetTieColor();
            }
            set
            {
                this.SetTieColor(value);
            }
        }

        /// <inheritdoc cref="I2DDecorableOccurrence.Decorations"/>
        public IEnumerable<DecorationItem> Decorations => this.GetDecorations();

        /// <inheritdoc cref="IOccurrence.UserDefinedProperties"/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> userDefinedProperties = new BindingList<UserDefinedProperty>();

                try
                {
                    OccNTiePoint hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes a UserDefinedProperty named after its
                    // PropertyName, wrapping an API property that ApiObjectFactory builds from it.
                    userDefinedProperties = new BindingList<UserDefinedProperty>(
                        hpdObject.Properties
                            .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                            .ToList()
                            .ToList());

                    // Enabling list events and subscribing ChangeUserDefinedProperties means later
                    // adds, removes or edits on the returned list are passed on to that handler,
                    // rather than the list being a detached copy.
                    userDefinedProperties.RaiseListChangedEvents = true;
                    userDefinedProperties.ListChanged += this.ChangeUserDefinedProperties;

                    // Only reached on success; if lookup or conversion throws, HpdAccessEnd is
                    // skipped and the ID is not refreshed.
                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return userDefinedProperties;
            }
            set
            {
                try
                {
                    // A duplicate is a pair with the same Name and the same runtime Property type:
                    // two "Length" entries both holding LengthProperty are rejected, but "Length"
                    // as LengthProperty plus "Length" as BooleanProperty passes. The check runs
                    // before the occurrence is fetched, so a rejected list changes nothing; a null
                    // value fails in ToList and goes through ExceptionResolver.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNTiePoint occurrence = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The new PropertyList replaces every existing user-defined property on the
                    // tie point; entries not in value are dropped, not merged.
                    IEnumerable<Property> properties = value.Select(p => p.CreateHpDUserDefinedProperty()).ToList();
                    PropertyList list = new PropertyList();
                    list.AddRange(properties);
                    occurrence.Properties = list;

                    // Tells property grids to refresh, passing the parent organizer and the name
                    // of the changed Properties member.
                    Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { occurrence?.ParentOrganizer, nameof(OccNTiePoint.Properties) });

                    this.HpdAccessEnd(occurrence);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <inheritdoc cref="IOccNbCableTie.Supplier"/>
        public LibraryPartNumber Supplier
        {
            get
            {
                return this.GetSupplier();
            }
        }

        /// <inheritdoc cref="IOccNbCableTie.Manufacturer"/>
        public LibraryPartNumber Manufacturer
        {
            get
            {
                return this.GetManufacturer();
            }
        }

        /// <inheritdoc cref="IOccNbCableTie.Selectable"/>
        public BooleanProperty Selectable
        {
            get
            {
                try
                {
                    OccNTiePoint hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The bool is copied into a new BooleanProperty, so changing the returned
                    // object does not write back; the setter must be used.
                    BooleanProperty val = new BooleanProperty(hpdObject.Selectable);

                    this.HpdAccessEnd(hpdObject);

                    return val;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    // Null is rejected before the occurrence is touched.
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNTiePoint hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The old value is captured before writing so the storage command receives
                    // both values.
                    bool oldValue = hpdObject.Selectable;
                    // The cast fails if value.Value does not hold a bool, after the null check but
                    // before anything is written.
                    bool newValue = (bool)value.Value;
                    System.Reflection.PropertyInfo pinfo = hpdObject.GetType().GetProperty(nameof(OccNTiePoint.Selectable));
                    pinfo.SetValue(hpdObject, newValue);

                    // Reflection supplies the PropertyInfo so its EditorAttribute can be checked,
                    // including inherited ones; without such an attribute the name passed as the
                    // last argument is empty, while pinfo.Name is still passed as the second.
                    object[] attributes = pinfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pinfo.Name;
                    if ((attributes == null) || (attributes.Length == 0))
                    {
                        propertyName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, pinfo.Name, oldValue, newValue, propertyName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <inheritdoc cref="IReadOnlyElectricalOptionsMember.ElectricalOptions"/>
        public IList<ElectricalOption> ElectricalOptions => this.GetElectricalOptions();

        /// <inheritdoc cref="IOccNbCableTie.ShowCableTies"/>
        public BooleanProperty ShowCableTies
        {
            get
            {
                try
                {
                    OccNTiePoint hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    BooleanProperty val = new BooleanProperty(hpdObject.ShowTies);

                    this.HpdAccessEnd(hpdObject);

                    return val;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
            set
            {
                try
                {
                    Validations.ValidateNonNullArguments(() => new object[] { value });

                    OccNTiePoint hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Same sequence as the Selectable setter, applied to ShowTies: capture old
                    // value, set by reflection, record via InvokePropertyStorageCommand.
                    bool oldValue = hpdObject.ShowTies;
                    bool newValue = (bool)value.Value;
                    System.Reflection.PropertyInfo pinfo = hpdObject.GetType().GetProperty(nameof(OccNTiePoint.ShowTies));
                    pinfo.SetValue(hpdObject, newValue);

                    object[] attributes = pinfo.GetCustomAttributes(typeof(EditorAttribute), true);
                    string propertyName = pinfo.Name;
                    if ((attributes == null) || (attributes.Length == 0))
                    {
                        propertyName = string.Empty;
                    }

                    this.InvokePropertyStorageCommand(hpdObject, pinfo.Name, oldValue, newValue, propertyName);

                    this.HpdAccessEnd(hpdObject);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <inheritdoc cref="IOccNbCableTie.Size"/>
        public override LengthProperty Size
        {
            get
            {
                return this.GetSize();
            }
            set
            {
                // Null is rejected here because SetSize is called outside any try block.
                Validations.ValidateNonNullArguments(() => new object[] { value });
                this.SetSize(value);
            }
        }

        /// <inheritdoc cref="IOccNbCableTie.TieWidth"/>
        public LengthProperty TieWidth
        {
            get
            {
                try
                {
                    OccNTiePoint hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    LengthProperty val = new LengthProperty(hpdObject.TieWidth);

                    this.HpdAccessEnd(hpdObject);

                    return val;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <inheritdoc cref="IOccNbCableTie.MaxDiameter"/>
        public LengthProperty MaxDiameter
        {
            get
            {
                try
                {
                    OccNTiePoint hpdObject = this.HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Reads TieMaxDiameter_UI rather than a plain diameter field.
                    LengthProperty val = new LengthProperty(hpdObject.TieMaxDiameter_UI);

                    this.HpdAccessEnd(hpdObject);

                    return val;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Only the ID is stored; every property resolves the live object from it on demand.
        /// </summary>
        internal OccNbCableTie(string id) : base(id)
        {
        }

        internal OccNTiePoint HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Any access before the API reaches the Initialized state fails here, before any
            // lookup.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as-cast turns an object of another occurrence type into null, so a wrong type is
            // reported the same way as a missing ID.
            OccNTiePoint retVal = SelfControler<QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence>.FindInstance(this._ID) as OccNTiePoint;
            if (retVal == null)
            {
                throw new ObjectInvalidException($"Occurrence with this ID ({this._ID}) does not exist.");
            }

            QUADATO.Harness.ProjectCore.Occurrences.BaseOccurrence temp = retVal;
            // An occurrence no longer registered with its parent organizer counts as deleted,
            // except static nails (OccBaseNailStatic), which pass even when unregistered.
            if ((temp != null) && (temp.ParentOrganizer.IsOccRegistered(temp) == false) && !(temp is OccBaseNailStatic))
            {
                throw new OccurrenceDeletedException($"Occurrence ({this._ID}) is deleted from this document. It is no more valid.");
            }

            return retVal;
        }

        /// <summary>
        /// Copies the object's current ID back into _ID so later lookups follow it; a null object
        /// leaves _ID unchanged.
        /// </summary>
        internal void HpdAccessEnd(OccNTiePoint hpdObject)
        {
            if (hpdObject != null)
            {
                this._ID = hpdObject.ID;
            }
        }
    }
}
