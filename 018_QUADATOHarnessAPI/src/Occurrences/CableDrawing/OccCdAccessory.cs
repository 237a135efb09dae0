/*
 * Wraps a cable-drawing attached part, found by its string ID, as an accessory occurrence in the
 * public API. Every core access runs in the same order: HpdAccessBegin checks that the API is
 * initialized and that the part still exists and is registered, the caller works on the core
 * object, and HpdAccessEnd copies the core ID back into _ID. User-defined properties are read into
 * a fresh BindingList whose edits go to ChangeUserDefinedProperties. Writing them replaces the
 * core property list as a whole and raises a property-grid update. Any failure is passed through
 * ResolveAllExceptions and then rethrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// <inheritdoc cref="IOccAccessory"/>
    /// </summary>
    public class OccCdAccessory : BaseCdOccurrence
    {
        /// <summary>
        /// <inheritdoc cref="ICommonReadOnlyMembers.Name"/>
        /// </summary>
        public override TextProperty Name
        {
            get => base.Name;
            set
            {
                // A null name is rejected here, before SetName can reach the core object.
                Validations.ValidateNonNullArgument(() => new[] { value });
                OccurrencePropertyExtension.SetName(this, value);
            }
        }

        /// <summary>
        /// <inheritdoc cref="IUserDefinedProperties.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // The empty list only gives the variable a value; any failure below rethrows
                // rather than returning it.
                BindingList<UserDefinedProperty> userDefProps = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdData = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property becomes a new UserDefinedProperty named by its
                    // PropertyName, with the value converted by CreateApiProperty, so callers edit
                    // a copy whose changes are reported through ListChanged.
                    userDefProps = new BindingList<UserDefinedProperty>(
                        hpdData.Properties.Select(p => new UserDefinedProperty(p.PropertyName, p.CreateApiProperty())).ToList().ToList());
                    userDefProps.RaiseListChangedEvents = true;
                    userDefProps.ListChanged += ChangeUserDefinedProperties;

                    // Refreshes _ID from the core object after a successful read.
                    HpdAccessEnd(hpdData);
                }
                catch (Exception ex) { throw ex.ResolveAllExceptions(); }

                return userDefProps;
            }

            set
            {
                try
                {
                    // A null value makes ToList throw, and the catch below resolves and rethrows
                    // that exception.
                    var userDefProps = value.ToList();

                    // Two entries clash only if both name and property type match: "Length" as
                    // text next to "Length" as decimal is allowed, but two text "Length" entries
                    // throw before the core object is touched.
                    if (userDefProps.Exists(p => userDefProps.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException();

                    // Create hpdData object for saving data.
                    var hpdData = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core list is replaced, not merged, so any property left out of value is
                    // gone afterwards.
                    Core.Props.Collections.PropertyList myList = new Core.Props.Collections.PropertyList();
                    myList.AddRange(userDefProps.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdData.Properties = myList;

                    // Notifies PropGrid_Update listeners for the part's organizer and names
                    // "Properties" as the changed member.
                    Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(
                            Core.Events.NamedEvents.PropGrid_Update,
                            null, hpdData?.ParentOrganizer, "Properties");

                    HpdAccessEnd(hpdData);
                }
                catch (Exception ex) { throw ex.ResolveAllExceptions(); }
            }
        }

        /// <summary>
        /// <inheritdoc cref="IOccAccessory.Supplier"/>
        /// </summary>
        public LibraryPartNumber Supplier { get => GetSupplier(); }

        /// <summary>
        /// <inheritdoc cref="IOccAccessory.Manufacturer"/>
        /// </summary>
        public LibraryPartNumber Manufacturer { get => GetManufacturer(); }

        /// <summary>
        /// Only the ID is kept; the core object is looked up again on every access.
        /// </summary>
        internal OccCdAccessory(string id) : base(id) { }

        internal ProjectCore.Occurrences.CableDrawing.OccCAttachedPart HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // No lookup is allowed until the core API reports Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException();

            // The cast gives null both for an unknown ID and for an occurrence of another type,
            // and both cases raise ObjectInvalidException.
            var hpdData = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.CableDrawing.OccCAttachedPart;
            if (hpdData == null)
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");

            var occ = hpdData as ProjectCore.Occurrences.BaseOccurrence;

            // A part that is found by ID but no longer registered in its organizer counts as
            // deleted, unless it is a static nail occurrence.
            if (hpdData != null && !(occ.ParentOrganizer.IsOccRegistered(occ) || occ is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return hpdData;
        }

        internal void HpdAccessEnd(ProjectCore.Occurrences.CableDrawing.OccCAttachedPart hpdObject)
        {
            // Keeps _ID in step with the core object's current ID; a null object leaves it
            // unchanged.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
