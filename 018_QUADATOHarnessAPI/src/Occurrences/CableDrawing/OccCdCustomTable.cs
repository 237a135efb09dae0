/*
 * Wraps a custom table occurrence that is backed by a core OccNTable found by its ID. Callers can
 * replace the table's cell text and its user-defined properties. The inherited
 * display-configuration flag is blocked for both reading and writing. Core access follows a fixed
 * order: HpdAccessBegin checks the API state and that the table still exists and is registered,
 * the caller does its work, and HpdAccessEnd writes the core ID back into _ID. Failures go through
 * ResolveAllExceptions before they are rethrown.
 */
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.Common.Enums;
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
    /// <inheritdoc cref="IOccCustomTable"/>
    /// </summary>
    public class OccCdCustomTable : OccCdCommonTable, IOccCustomTable
    {
        /// <summary>
        /// Both accessors always throw PropertyIsNotEnabledException, so custom tables cannot read
        /// or set this inherited flag.
        /// </summary>
        public override BooleanProperty AvoidDisplayConfiguration
        {
            get => throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
            set => throw new PropertyIsNotEnabledException("Property is not enabled for editing at this moment.");
        }

        /// <summary>
        /// <inheritdoc cref="IOccCustomTable.SetTableContent(TextProperty[,])"/>
        /// </summary>
        public void SetTableContent(TextProperty[,] content)
        {
            try
            {
                // The current grid is read here only to compare shapes: a 3x4 table accepts only
                // another 3x4 array, and a 3x5 array fails with "Current table is 3x4." A null
                // content makes GetLength throw, and the catch below resolves that.
                var existingContent = TableConfiguration.TableContent;
                if (existingContent.GetLength(0) != content.GetLength(0) || existingContent.GetLength(1) != content.GetLength(1))
                    throw new Exceptions.ArgumentException(string.Format("Wrong dimension of table content. Current table is {0}x{1}.", existingContent.GetLength(0), existingContent.GetLength(1)));

                // The new grid is assigned as a whole, and only after both dimensions have
                // matched.
                TableConfiguration.TableContent = content;
            }
            catch (Exception ex) { throw ex.ResolveAllExceptions(); }
        }

        /// <summary>
        /// <inheritdoc cref="IUserDefinedProperties.UserDefinedProperties"/>
        /// </summary>
        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // This placeholder is never returned on failure, because the catch below rethrows.
                BindingList<UserDefinedProperty> userDefProps = new BindingList<UserDefinedProperty>();
                try
                {
                    var hpdData = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // Builds a new list from the core properties, each one named by its
                    // PropertyName and converted by CreateApiProperty, so edits reach
                    // ChangeUserDefinedProperties only through ListChanged.
                    userDefProps = new BindingList<UserDefinedProperty>(
                        hpdData.Properties.Select(p => new UserDefinedProperty(p.PropertyName, p.CreateApiProperty())).ToList().ToList());
                    userDefProps.RaiseListChangedEvents = true;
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
                    // A null list fails in ToList and is rethrown through ResolveAllExceptions.
                    var userDefProps = value.ToList();

                    // Counts each entry's same-name, same-type matches; any count above one throws
                    // before the table is touched, while equal names of different property types
                    // are allowed.
                    if (userDefProps.Exists(p => userDefProps.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                        throw new DuplicateUserDefinedPropertyException();

                    // Create hpdData object for saving data.
                    var hpdData = HpdAccessBegin(ApiDataReaderRequest.Common);

                    // The whole core property list is replaced, so entries missing from value are
                    // removed.
                    Core.Props.Collections.PropertyList myList = new Core.Props.Collections.PropertyList();
                    myList.AddRange(userDefProps.Select(p => p.CreateHpDUserDefinedProperty()).ToList());
                    hpdData.Properties = myList;

                    // Raises PropGrid_Update for the table's organizer and names "Properties" as
                    // the changed member.
                    Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(
                            Core.Events.NamedEvents.PropGrid_Update,
                            null, hpdData?.ParentOrganizer, "Properties");

                    HpdAccessEnd(hpdData);
                }
                catch (Exception ex) { throw ex.ResolveAllExceptions(); }
            }
        }

        /// <summary>
        /// Keeps only the ID; the core table is looked up again on every access.
        /// </summary>
        internal OccCdCustomTable(string id) : base(id) { }

        internal ProjectCore.Occurrences.Nailboard.OccNTable HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            // Every core access first requires the API to be Initialized.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException();

            // The cast returns null for an unknown ID and also for an occurrence that is not an
            // OccNTable, and both give ObjectInvalidException.
            var hpdData = ProjectCore.SelfControler<ProjectCore.Occurrences.BaseOccurrence>.FindInstance(_ID) as ProjectCore.Occurrences.Nailboard.OccNTable;
            if (hpdData == null)
                throw new ObjectInvalidException($"Occurrence with this ID ({_ID}) does not exist.");

            var occ = hpdData as ProjectCore.Occurrences.BaseOccurrence;

            // An occurrence that is still found by ID but is unregistered from its organizer is
            // treated as deleted, except for static nail occurrences.
            if (hpdData != null && !(occ.ParentOrganizer.IsOccRegistered(occ) || occ is ProjectCore.Occurrences.Nailboard.OccBaseNailStatic))
                throw new OccurrenceDeletedException($"Occurrence ({_ID}) is deleted from this document. It is no more valid.");

            return hpdData;
        }

        internal void HpdAccessEnd(ProjectCore.Occurrences.Nailboard.OccNTable hpdObject)
        {
            // Copies the core ID back so later lookups use the current value; null leaves _ID as
            // it was.
            if (hpdObject != null)
                _ID = hpdObject.ID;
        }
    }
}
