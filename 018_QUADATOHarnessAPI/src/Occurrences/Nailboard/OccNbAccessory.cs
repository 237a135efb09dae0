/*
 * Exposes a nailboard accessory occurrence, backed by OccNAttachedPart, through the same access
 * sequence as the local rotation grid: HpdAccessBegin resolves _ID to the live object after
 * checking API and document state, the member reads or writes it, HpdAccessEnd stores the object's
 * ID back in _ID, and failures are rethrown via ExceptionResolver. User-defined properties are
 * read as a fresh bound list whose edits go to ChangeUserDefinedProperties, and written by
 * replacing the occurrence's whole property list and raising PropGrid_Update; Supplier and
 * Manufacturer are fetched through GetSupplier and GetManufacturer on each access.
 */
namespace QUADATO.Harness.API.Occurrences.Nailboard
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using ApiProperties;
    using DataStructures;
    using Exceptions;
    using Harness.Core.Events;
    using Interfaces;
    using Internal;
    using ProjectCore.Occurrences;
    using ProjectCore.Occurrences.Nailboard;
    using QUADATO.Harness.API.Internal;

    /// <summary>
    /// Represents the Nailboard accessory.
    /// </summary>
    public class OccNbAccessory : BaseNbOccurrence
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OccNbAccessory"/> class.
        /// </summary>
        /// <param name="id">The occurrence ID.</param>
        internal OccNbAccessory(string id)
            : base(id)
        {
        }

        /// <inheritdoc/>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> udProperties = new BindingList<UserDefinedProperty>();
                try
                {
                    OccNAttachedPart ove = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    // A new list is built on every get, each stored property named by PropertyName
                    // and converted by ApiObjectFactory.CreateApiProperty.
                    udProperties = new BindingList<UserDefinedProperty>(
                        ove.Properties
                            .Select(p => new UserDefinedProperty(p.PropertyName, ApiObjectFactory.CreateApiProperty(p)))
                            .ToList()
                            .ToList());
                    udProperties.RaiseListChangedEvents = true;
                    // Edits to the returned list raise ListChanged and are routed to
                    // ChangeUserDefinedProperties.
                    udProperties.ListChanged += this.ChangeUserDefinedProperties;
                    this.HpdAccessEnd(ove);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }

                return udProperties;
            }

            set
            {
                try
                {
                    // Rejects any name and runtime Property type pair occurring more than once,
                    // before the occurrence is accessed; the same name with different property
                    // types is allowed.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    OccNAttachedPart oneLineGraph = this.HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Common);
                    var newList = new Harness.Core.Props.Collections.PropertyList();
                    newList.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    BaseOccurrence baseOccurrence = oneLineGraph;
                    // The converted list replaces the existing properties as a whole, after which
                    // PropGrid_Update is raised with the parent organizer and "Properties".
                    baseOccurrence.Properties = newList;
                    Harness.Common.Singleton<EventProvider>.Instance.Invoke(NamedEvents.PropGrid_Update, null, new object[] { baseOccurrence?.ParentOrganizer, "Properties" });
                    this.HpdAccessEnd(oneLineGraph);
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e);
                }
            }
        }

        /// <summary>
        /// Gets the supplier <see cref="LibraryPartNumber"/>.
        /// </summary>
        /// <value>The supplier part number.</value>
        public LibraryPartNumber Supplier => this.GetSupplier();

        /// <summary>
        /// Gets the manufacturer <see cref="LibraryPartNumber"/>.
        /// </summary>
        /// <value>The manufacturer part number.</value>
        public LibraryPartNumber Manufacturer => this.GetManufacturer();

        /// <summary>
        /// Accesses the HPD object.
        /// </summary>
        /// <param name="dataRequest">Data request.</param>
        /// <returns>HPD object.</returns>
        internal OccNAttachedPart HpdAccessBegin(Common.Enums.ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                throw new Exceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // The as cast returns null both for an unknown ID and for an occurrence of another
            // type, so both throw ObjectInvalidException.
            OccNAttachedPart hpdOcc = ProjectCore.SelfControler<BaseOccurrence>.FindInstance(this._ID) as OccNAttachedPart;
            if (hpdOcc is null)
            {
                throw new Exceptions.ObjectInvalidException($"Occurrence with this ID ({this._ID}) does not exist.");
            }

            BaseOccurrence hpdBase = hpdOcc;
            // Unregistered occurrences count as deleted unless they are OccBaseNailStatic
            // instances.
            if (hpdOcc != null && hpdBase.ParentOrganizer.IsOccRegistered(hpdBase) == false && hpdBase is OccBaseNailStatic == false)
            {
                throw new Exceptions.OccurrenceDeletedException($"Occurrence ({this._ID}) is deleted from this document. It is no more valid.");
            }

            return hpdOcc;
        }

        /// <summary>
        /// Ends access to the HPD object.
        /// </summary>
        /// <param name="hpdObject">HPD object.</param>
        internal void HpdAccessEnd(OccNAttachedPart hpdObject)
        {
            if (hpdObject is object)
            {
                // Keeps _ID in step with the occurrence's current ID for the next lookup.
                this._ID = hpdObject.ID;
            }
        }
    }
}
