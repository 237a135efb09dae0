/*
 * Exposes one revision of a project document through the public API while holding only its ID,
 * never the loaded revision data. Every property getter, setter and method looks up the underlying
 * FlexRevision through HpdAccessBegin, which checks that the API is initialized, finds the object
 * by ID and loads its data up to the requested level. It then reads or writes the value and calls
 * HpdAccessEnd, which drops Full-level data and copies the object's ID back. Failures are handed
 * to ExceptionResolver.ResolveAllExceptions, and changes to user-defined properties are written
 * back to the object and announced with a Project_Refresh event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Events;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.API.Common.Enums;
using System.Linq;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Internal;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Holds no cached state of its own beyond the inherited _ID, so each property read goes back
    /// to the underlying object and reflects its current values.
    /// </summary>
    public class Revision : ProjectEntity
    {
        #region Public Properties

        public Version RevisionNumber => GetRevisionNumber();

        public override TextProperty Path => GetPath();

        public override TextProperty CreatedBy
        {
            get => GetCreator();
            set => SetCreator(value);
        }

        public override DateTimeProperty CreatedDate => GetCreationTime();

        public override TextProperty Description
        {
            get => GetDescription();
            set => SetDescription(value);
        }

        public override DateTimeProperty LastModified => GetLastModifiedDate();

        public override TextProperty LastModifiedBy => GetLastModifiedBy();

        public override IList<UserDefinedProperty> UserDefinedProperties
        {
            get => GetUserDefinedProperties();
            set => SetUserDefinedProperties(value);
        }

        public override bool IsValid => GetValidity();

        #endregion

        #region Constructor

        /// <summary>
        /// Performs no lookup, so an instance can exist for an ID that no longer resolves; IsValid
        /// reports that case and the other members throw ObjectInvalidException.
        /// </summary>
        internal Revision(string id) : base(id) { }

        #endregion

        #region HpdAccessBegin / HpdAccessEnd

        /// <summary>
        /// Checks run in a fixed order: API state first, then object lookup, then data loading. So
        /// an uninitialized API raises HpdApiNotInitializedException even when the ID is also
        /// unknown.
        /// </summary>
        internal FlexRevision HpdAccessBegin(ApiDataReaderRequest dataRequest)
        {
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
                throw new HpdApiNotInitializedException("API is not in the 'initialized' state.");

            FlexRevision hpdObject = SelfControler<FlexRevision>.FindInstance(_ID);
            if (hpdObject == null)
                throw new ObjectInvalidException($"Object with this ID ({_ID}) does not exist.");

            // Compares the two enums by their integer values, so this relies on DataReaderStatus
            // and ApiDataReaderRequest ranking their levels in the same order. If the object is
            // already loaded to the requested level or higher, nothing is read and it is returned
            // as is.
            if ((int)hpdObject.ReaderStatus < (int)dataRequest)
            {
                // Data loaded beyond the Common level is disposed before reading at the new level.
                // For example, an object at Common asked for Full is read at Full without
                // disposing anything first.
                if (hpdObject.ReaderStatus > DataReaderStatus.Common)
                    hpdObject.DisposeData();
                hpdObject.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
            }

            return hpdObject;
        }

        /// <summary>
        /// Accepts null and then does nothing. Full-level data is released here so it does not stay
        /// loaded between calls, while Common-level data is kept for later reads.
        /// </summary>
        internal void HpdAccessEnd(FlexRevision hpdObject)
        {
            if (hpdObject != null)
            {
                if (hpdObject.ReaderStatus == DataReaderStatus.Full)
                    hpdObject.DisposeData();

                // Refreshes the stored ID from the object, so later calls look it up by whatever
                // ID the object now reports.
                _ID = hpdObject.ID;
            }
        }
        #endregion

        #region Internal methods (Getters, Setters)

        private Version GetRevisionNumber()
        {
            Version result;
            try
            {
                // All read-only getters follow this pattern at the Common level. They pass
                // ExceptionResolver the not-initialized and invalid-object exception types, while
                // setters and list operations pass null.
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                result = hpdObject.RevisionNumber;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, new[] { typeof(HpdApiNotInitializedException),
                                                                        typeof(ObjectInvalidException) });
            }

            return result;
        }

        private DateTimeProperty GetLastModifiedDate()
        {
            DateTimeProperty result;
            try
            {
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                result = hpdObject.LastModified;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, new[] { typeof(HpdApiNotInitializedException),
                                                                        typeof(ObjectInvalidException) });
            }

            return result;
        }

        private TextProperty GetLastModifiedBy()
        {
            TextProperty result;
            try
            {
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                result = hpdObject.LastModifiedBy;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, new[] { typeof(HpdApiNotInitializedException),
                                                                        typeof(ObjectInvalidException) });
            }

            return result;
        }

        private DateTimeProperty GetCreationTime()
        {
            DateTimeProperty result;
            try
            {
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Creation date, creator and description come from the object's CommonProps rather
                // than from properties on the revision itself.
                result = hpdObject.CommonProps.CreatedDate;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, new[] { typeof(HpdApiNotInitializedException),
                                                                        typeof(ObjectInvalidException) });
            }

            return result;
        }

        private TextProperty GetPath()
        {
            TextProperty result;
            try
            {
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                result = hpdObject.Path;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, new[] { typeof(HpdApiNotInitializedException),
                                                                        typeof(ObjectInvalidException) });
            }

            return result;
        }

        private TextProperty GetCreator()
        {
            TextProperty result;
            try
            {
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                result = hpdObject.CommonProps.CreatedBy;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, new[] { typeof(HpdApiNotInitializedException),
                                                                        typeof(ObjectInvalidException) });
            }

            return result;
        }

        private void SetCreator(TextProperty value)
        {
            try
            {
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Only the Value of the incoming TextProperty is stored, cast to string. A null
                // argument or a non-string Value fails here and is passed to the resolver.
                hpdObject.CommonProps.CreatedBy = (string)value.Value;
                // Runs while the object is still loaded, before HpdAccessEnd can dispose its data.
                AfterChangeProperty(hpdObject);
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        private TextProperty GetDescription()
        {
            TextProperty result;
            try
            {
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                result = hpdObject.CommonProps.Description;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, new[] { typeof(HpdApiNotInitializedException),
                                                                        typeof(ObjectInvalidException) });
            }

            return result;
        }

        private void SetDescription(TextProperty value)
        {
            try
            {
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                hpdObject.CommonProps.Description = (string)value.Value;
                AfterChangeProperty(hpdObject);
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        /// <summary>
        /// Builds a new list on every read, so two reads return separate lists and each one writes
        /// back the whole collection independently.
        /// </summary>
        private IList<UserDefinedProperty> GetUserDefinedProperties()
        {
            var userDefinedProperties = new BindingList<UserDefinedProperty>();
            try
            {
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);

                // Each custom property on the object is wrapped in a UserDefinedProperty that
                // keeps its name and an API-side property made by ApiObjectFactory.
                var allProps = hpdObject.CustomProperties
                                        .Select(p =>
                                                    new UserDefinedProperty(p.PropertyName,
                                                                            ApiObjectFactory.CreateApiProperty(p)))
                                        .ToList()
                                        .ToList();
                userDefinedProperties = new BindingList<UserDefinedProperty>(allProps);

                // Turning on list-change events and subscribing ChangeUserDefinedProperties means
                // that edits to the returned list are written straight back to the revision
                // through the setter.
                userDefinedProperties.RaiseListChangedEvents = true;
                userDefinedProperties.ListChanged += ChangeUserDefinedProperties;
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }

            return userDefinedProperties;
        }

        /// <summary>
        /// Replaces the entire custom property collection with the given list rather than merging
        /// it.
        /// </summary>
        private void SetUserDefinedProperties(IList<UserDefinedProperty> value)
        {
            try
            {
                var propListValues = value.ToList();
                // Two entries count as duplicates only when both the name and the runtime type of
                // Property match. Two "Weight" entries that are both TextProperty throw, but a
                // "Weight" TextProperty alongside a "Weight" DateTimeProperty is allowed. A null
                // list fails in ToList and reaches the resolver.
                var hasDupeKeys = propListValues.Exists(p =>
                                                            propListValues.Count(r =>
                                                                                     r.Name == p.Name &&
                                                                                     r.Property.GetType() ==
                                                                                     p.Property.GetType()) > 1
                                  );
                // The check runs before the object is touched, so a rejected list leaves the
                // existing properties unchanged.
                if (hasDupeKeys)
                {
                    throw new DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                }

                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Common);
                // Clearing before AddRange makes the result exactly the given list, converted one
                // entry at a time by CreateHpDUserDefinedProperty. An empty list removes all
                // custom properties.
                hpdObject.CustomProperties.Clear();
                hpdObject.CustomProperties.AddRange(
                    propListValues
                        .Select(p => p.CreateHpDUserDefinedProperty())
                        .ToList()
                );
                // Raises Project_Refresh with the revision object as the argument, so listeners
                // see the new properties before any data is released.
                Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, hpdObject);
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }


        /// <summary>
        /// HpdAccessBegin either returns an object or throws, so any successful return yields true.
        /// Only ObjectInvalidException becomes false; an uninitialized API still throws
        /// HpdApiNotInitializedException.
        /// </summary>
        private bool GetValidity()
        {
            try
            {
                return HpdAccessBegin(ApiDataReaderRequest.Common) != null;
            }
            catch (ObjectInvalidException)
            {
                return false;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the documents from the revised version.
        /// </summary>
        /// <returns>List of the documents from the revised version.</returns>
        public List<RevisionableDocument> RevisionedDocuments
        {
            get
            {
                try
                {
                    // Loads at the Full level before asking the owning project for the documents
                    // tied to this revision.
                    var revision = HpdAccessBegin(ApiDataReaderRequest.Full);
                    var revisionedDocs = revision.Project.GetRevisionDocuments(revision);

                    // The project returning null is treated as a failure rather than as an empty
                    // list, whereas an empty collection gives an empty result.
                    if (revisionedDocs == null)
                        throw new OperationFailedException();

                    // Documents that have no API counterpart, where GetApiDocument returns null,
                    // are left out, so the result can be shorter than the project's list.
                    var apiDocuments = revisionedDocs.Select(n => n.GetApiDocument())
                                                     .Where(n => n != null)
                                                     .ToList();

                    HpdAccessEnd(revision);
                    return apiDocuments;
                }
                catch (Exception e)
                {
                    throw ExceptionResolver.ResolveAllExceptions(e, null);
                }
            }
        }

        /// <summary>
        /// Removes this revision from the project.
        /// </summary>
        public void Remove()
        {
            try
            {
                // The revision is deleted from its project and then disposed; HpdAccessEnd still
                // runs on the same reference afterwards and copies its ID.
                FlexRevision hpdObject = HpdAccessBegin(ApiDataReaderRequest.Full);
                hpdObject.Project.DeleteDocument(hpdObject);
                hpdObject.Dispose();
                HpdAccessEnd(hpdObject);
            }
            catch (Exception e)
            {
                throw ExceptionResolver.ResolveAllExceptions(e, null);
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// The sender is the BindingList handed out by GetUserDefinedProperties. The whole list is
        /// assigned back through the property setter, which repeats the duplicate check and
        /// replaces the collection. A sender that is not an IList is passed on as null.
        /// </summary>
        private void ChangeUserDefinedProperties(object sender, ListChangedEventArgs e)
        {
            // Loads the revision at the Full level; the object obtained here is used as the
            // argument of the Project_Refresh event raised after the write-back.
            var revision = HpdAccessBegin(ApiDataReaderRequest.Full);
            UserDefinedProperties = sender as IList<UserDefinedProperty>;
            Singleton<EventProvider>.Instance.Invoke(NamedEvents.Project_Refresh, null, revision);
        }
        #endregion
    }
}
