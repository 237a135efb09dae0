/*
 * Wraps a part-accessory drawing table, backed by a core OccNPartAccessoryTable found by its ID,
 * and exposes its user-defined properties. Each read or write first calls HpdAccessBegin, which
 * checks the API state, the existence of the table and its registration, and then calls
 * HpdAccessEnd, which copies the core ID back into _ID. Reading returns a BindingList copy whose
 * changes are reported to ChangeUserDefinedProperties. Writing replaces the core property list
 * whole and raises a property-grid update.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.API.Occurrences.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace QUADATO.Harness.API.Occurrences.CableDrawing
{
    /// <summary>
    /// <inheritdoc cref="IOccPartAccessoryTable"/>
    /// </summary>
    public class OccCdPartAccessoryTable : DrawingTables.BaseCdPartTable, IOccPartAccessoryTable
    {
        /// <summary>
        /// <inheritdoc cref="IUserDefinedProperties.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                BindingList<UserDefinedProperty> userDefProps = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdData = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Each core property is turned into a new UserDefinedProperty by name, with
                    // its value converted by CreateApiProperty.
                    userDefProps = new BindingList<UserDefinedProperty>(
                        hpdData.Properties.Select(p => new UserDefinedProperty(p.PropertyName, p.CreateApiProperty())).ToList().ToList());
                    userDefProps.RaiseListChangedEvents = true;
                    // Edits to the returned copy reach the handler only through this ListChanged
                    // subscription.
                    userDefProps.ListChanged += ChangeUserDefinedProperties;

                    HpdAccessEnd(hpdData);
                }
                catch (Exception ex) { throw ex.ResolveAllExceptions(); }

                return userDefProps;
            }

            set
            {
                try
                {
                    // A null list throws here, and that exception is resolved by the catch below.
                    var userDefProps = value.ToList();

                    // Entries clash only on an equal name and an equal property type, so a text
                    // "Width" and a decimal "Width" may coexist, but a duplicate throws before any
                    // change is made.
                    if (userDefProps.Exists(p => userDefProps.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException();

                    // Create hpdData object for saving data.
                    var hpdData = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The core list is rebuilt from value alone, so properties not passed in are
                    // dropped.
                    Core.Props.Collections.PropertyList myList = new Core.Props.Collections.PropertyList();
                    myList.AddRange(userDefProps.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdData.Properties = myList;

                    // Notifies PropGrid_Update listeners for the organizer, naming "Properties" as
                    // the changed member.
                    Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(
                            Core.Events.NamedEvents.PropGrid_Update,
                            null, hpdData?.ParentOrganizer, "Properties");

                    HpdAccessEnd(hpdData);
                }
                catch (Exception ex) { throw ex.ResolveAllExceptions(); }
            }
        }

        internal OccCdPartAccessoryTable(string id) : base(id) { }

        internal ProjectCore.Occurrences.Drawing.OccNPartAccessoryTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Access is refused until the core API state is Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException();

            // A null result covers both an unknown ID and an occurrence of another type, and both
            // raise ObjectInvalidException.
            var hpdData = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Drawing.OccNPartAccessoryTable;
            if (hpdData == null)
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");

            var occ = hpdData as ProjectCore.Occurrences.BaseOccurrence;

            // A table that is no longer registered in its organizer is reported as deleted, unless
            // it is a static nail occurrence.
            if (hpdData != null && !(occ.ParentOrganizer.IsOccRegistered(occ) || occ is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return hpdData;
        }

        internal void HpdAccessEnd(ProjectCore.Occurrences.Drawing.OccNPartAccessoryTable hpdObject)
        {
            // Updates _ID from the core object; a null argument leaves it unchanged.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
