namespace QUADATO.Harness.API.Projects.Documents
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using BaseCommands = QUADATO.Harness.Actuator.Commands.BaseCommands;
    using CommandStatus = QUADATO.Harness.Core.Commands.CommandStatus;
    using CustomExceptions = QUADATO.Harness.API.Exceptions;
    using DataReaderRequest = QUADATO.Harness.API.Common.Enums.ApiDataReaderRequest;
    using EventProvider = QUADATO.Harness.Core.Events.EventProvider;
    using Events = QUADATO.Harness.Core.Events;
    using ProjectCore = QUADATO.Harness.ProjectCore;
    using Settings = QUADATO.Harness.API.Settings;
    using Validations = QUADATO.Harness.API.Common.Validations;

    #endregion

    /// <summary>
    ///     Represents base abstract class for document entity for HPD project.
    ///     Provides common functionality for its descendants.
    /// </summary>
    public abstract class RevisionableDocument : Document
    {
        /// <summary>
        /// Only code inside this assembly can build a document, and always from the identifier of
        /// an existing shell object.
        /// </summary>
        internal RevisionableDocument(string id) : base(id)
        {
        }

        /// <summary>
        ///     Template file extension
        /// </summary>
        internal abstract string TemplateFileExtension { get; }

        /// <summary>
        ///     Gets settings used by this document.
        /// </summary>
        /// <value>Read-only. <see cref="QUADATO.Harness.API.Settings" /> corresponding to this document.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        public Settings.BaseSettings Settings => GetSettings();

        /// <summary>
        ///     Gets all user defined properties as name-value collection.
        /// </summary>
        /// <value>
        ///     Read-write. <see cref="List{T}" /> of <see cref="QUADATO.Harness.API.ApiProperties.UserDefinedProperty" />
        ///     representing all user defined properties corresponding to this object.
        /// </value>
        /// <remarks>
        ///     Use <see cref="GetUserDefinedProperty" /> to get value of a single property.
        ///     Use <see cref="SetUserDefinedProperty" /> to set value of a single property.
        /// </remarks>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OperationFailedException">Failed to commit changes to Shell.</exception>
        public override IList<ApiProperties.UserDefinedProperty> UserDefinedProperties
        {
            get
            {
                // Start with an empty, unwired list so the result is never null.
                var output = new BindingList<ApiProperties.UserDefinedProperty>();

                try
                {
                    var hpdObject = HpdAccessBegin(DataReaderRequest.Common);

                    // Each custom property is wrapped with its own name, so the list holds fresh
                    // API objects rather than the shell's entries.
                    output = new BindingList<ApiProperties.UserDefinedProperty>(hpdObject.CustomProperties.Select(p => new ApiProperties.UserDefinedProperty(p.PropertyName, Internal.ApiObjectFactory.CreateApiProperty(p))).ToList().ToList());
                    // Change events stay switched on so that edits made through the returned list
                    // are written back to the shell.
                    output.RaiseListChangedEvents = true;
                    // Subscribe only after the list is filled, so that loading the items does not
                    // itself trigger a write-back.
                    output.ListChanged += ChangeUserDefinedProperties;

                    // Release only on success; if reading throws, the exception goes to the
                    // resolver and this call is skipped.
                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    // The resolver maps any inner exception to an API exception.
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, null);
                }

                return output;
            }

            set
            {
                try
                {
                    // A name counts as a duplicate only when the type matches too, so the same
                    // name with two different property types is accepted. The check runs before
                    // the shell is touched, so a rejected list leaves the stored properties as
                    // they were.
                    if (value.ToList().Exists(p => value.Count(r => r.Name == p.Name && r.Property.GetType() == p.Property.GetType()) > 1))
                    {
                        throw new CustomExceptions.DuplicateUserDefinedPropertyException("Property with this name and type already exists.");
                    }

                    // A null value fails on the duplicate check above, before this point, and
                    // surfaces through the resolver.
                    var hpdObject = HpdAccessBegin(DataReaderRequest.Common);

                    // Clear then add, so the stored properties end up exactly equal to the new
                    // list and no old entries remain.
                    hpdObject.CustomProperties.Clear();
                    hpdObject.CustomProperties.AddRange(value.Select(p => p.CreateHpDUserDefinedProperty()).ToList());

                    // Listeners are told of the change before the view renders, so anything they
                    // update is already in place for the redraw.
                    EventProvider.Instance.Invoke(Events.NamedEvents.Project_Refresh, null, hpdObject);

                    // CurrentView can be null, for example when no view is shown, so the render is
                    // skipped.
                    hpdObject?.CurrentView?.Render();

                    HpdAccessEnd(hpdObject);
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this document is open and its file is accessible.
        /// </summary>
        /// <value>Read-only. <b>true</b> if this document is open and file is accessible; otherwise, <b>false</b>.</value>
        public override bool IsValid
        {
            get
            {
                try
                {
                    // Existence is checked only by looking up the shell; any API-state exception
                    // other than ObjectInvalidException still propagates.
                    return HpdAccessBegin(DataReaderRequest.Common) != null;
                }
                catch (CustomExceptions.ObjectInvalidException)
                {
                    return false;
                }
            }
        }

        /// <summary>
        ///     Provides a high level way to write to a HPD object.
        /// </summary>
        /// <param name="dataRequest">The file part(s) that you will edit/read.</param>
        /// <returns>The object that can now be edited.</returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">Hpd Framework is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        internal ProjectCore.FlexBaseOrganizer HpdAccessBegin(DataReaderRequest dataRequest)
        {
            // Validate.
            if (HpdApi.GetInstance().Status != HpdApi.ApiState.Initialized)
            {
                // Checked first, so that no lookup is attempted while the API is not initialized.
                throw new CustomExceptions.HpdApiNotInitializedException("API is not in the 'initialized' state.");
            }

            // Get Shell.
            if (!(ProjectCore.SelfControler<ProjectCore.FlexBaseOrganizer>.FindInstance(this._ID) is ProjectCore.FlexBaseOrganizer organizer))
            {
                // The ID can be stale once the shell has been replaced after a revise or promote.
                throw new CustomExceptions.ObjectInvalidException("Object with this ID (" + _ID + ") does not exist.");
            }

            // Read/Write.
            if ((int)organizer.ReaderStatus < (int)dataRequest)
            {
                // Loaded data beyond Common is discarded before the larger read, so no partially
                // loaded level remains under the new one.
                if (organizer.ReaderStatus > ProjectCore.DataReaderStatus.Common)
                {
                    organizer.DisposeData();
                }

                // Read only when the loaded level is below the one requested; a higher level
                // already loaded is reused as is, so reads never downgrade.
                organizer.Read((QUADATO.Harness.ProjectCore.DataReaderRequest)dataRequest);
            }

            return organizer;
        }

        /// <summary>
        ///     Provides a high level way to write to a HPD object.
        /// </summary>
        /// <param name="hpdObject">The object in question.</param>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">Hpd Framework is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        internal void HpdAccessEnd(ProjectCore.FlexBaseOrganizer hpdObject)
        {
            // Null is tolerated so that callers can pass the result of a failed cast.
            if (hpdObject != null)
            {
                // Full data is released after each access to free memory; Common data stays
                // loaded.
                if (hpdObject.ReaderStatus == ProjectCore.DataReaderStatus.Full)
                {
                    hpdObject.DisposeData();
                }

                // Re-sync the ID in case the shell changed its identity during the edit.
                _ID = hpdObject.ID;
            }
        }

        /// <summary>
        ///     Determines whether this document is a revision.
        /// </summary>
        /// <value>Read-only. <b>true</b> if document is a revision; otherwise, <b>false</b>.</value>
        public bool IsRevision
        {
            get
            {
                try
                {
                    var hpdObject = HpdDocAccessBegin(DataReaderRequest.Common);

                    var isRevision = hpdObject.IsRevision;

                    HpdDocAccessEnd(hpdObject);

                    return isRevision;
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this document has a revision.
        /// </summary>
        /// <value>Read-only. <b>true</b> if document has revision; otherwise, <b>false</b>.</value>
        public bool HasRevision
        {
            get
            {
                try
                {
                    var hpdObject = HpdDocAccessBegin(DataReaderRequest.Common);

                    var hasRevision = hpdObject.HasRevision;

                    HpdDocAccessEnd(hpdObject);

                    return hasRevision;
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Gets the document's revisions.
        /// </summary>
        /// <value>
        ///     Read-only. <see cref="QUADATO.Harness.API.Projects.Documents.Revision" /> of this document's <see cref="Revisions" />.
        /// </value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        public List<Revision> Revisions
        {
            get
            {
                try
                {
                    var hpdObject = HpdDocAccessBegin(DataReaderRequest.Common);

                    var revisions = hpdObject.Project.GetRevisions(hpdObject).Select(n => new Revision(n.ID)).ToList();

                    HpdDocAccessEnd(hpdObject);

                    return revisions;
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Gets the document's variant.
        /// </summary>
        /// <value>Read-only. <see cref="QUADATO.Harness.API.Projects.Documents.Variant" /> of this document.</value>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        public Variant Variant
        {
            get
            {
                try
                {
                    var hpdObject = HpdDocAccessBegin(DataReaderRequest.Common);

                    var variant = new Variant(hpdObject.Project.GetVariant(hpdObject).ID);

                    HpdDocAccessEnd(hpdObject);

                    return variant;
                }
                catch (Exception ex)
                {
                    throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
                }
            }
        }

        /// <summary>
        ///     Revises this document. Cannot revise a document which is already a revision.
        /// </summary>
        /// <exception cref="QUADATO.Harness.API.Exceptions.CanNotReviseRevisionedDocumentException">The document is already part of a revision.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileOpenedException">This document file is opened.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OutOfMemoryException">Not enough memory.</exception>
        public void Revise()
        {
            try
            {
                // Checked before access to the shell, so a revision is rejected without reading
                // its data.
                if (IsRevision)
                {
                    throw new CustomExceptions.CanNotReviseRevisionedDocumentException("The document is already part of a revision.");
                }

                var hpdObject = HpdDocAccessBegin(DataReaderRequest.Common);

                // An open file cannot be revised; the caller has to close it first.
                if (hpdObject.IsOpened)
                {
                    throw new CustomExceptions.FileOpenedException("The document is open. Cannot revise an open document.");
                }

                var revisionedDocument = hpdObject.Project.ReviseDocument(hpdObject);

                // Observers are told to swap the old shell for the new revision.
                EventProvider.Instance.Invoke(Events.NamedEvents.Project_Refresh, null, hpdObject, revisionedDocument);

                HpdDocAccessEnd(hpdObject);
            }
            catch (Exception ex)
            {
                // Project revision errors of this type are passed as a hint, so they map to a
                // specific API exception.
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex, typeof(ProjectCore.Exceptions.FlexProjectErrorCreateRevison));
            }
        }

        /// <summary>
        ///     Promotes a revision. Cannot promote a document which is not a revision.
        /// </summary>
        /// <returns>New document instance which was created after promoting the old one.</returns>
        /// <exception cref="QUADATO.Harness.API.Exceptions.DocumentIsNotRevisionException">Cannot promote document which is not a revision.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.FileOpenedException">This document file is opened.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.HpdApiNotInitializedException">HPD API is not in the 'initialized' state.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ObjectInvalidException">This object's attributes do not correspond to a shell.</exception>
        public RevisionableDocument Promote()
        {
            try
            {
                if (!IsRevision)
                {
                    throw new CustomExceptions.DocumentIsNotRevisionException("Cannot promote document which is not a revision.");
                }

                var hpdObject = HpdDocAccessBegin(DataReaderRequest.Common);

                if (hpdObject.IsOpened)
                {
                    throw new CustomExceptions.FileOpenedException("The document is open. Cannot promote an open document.");
                }

                ProjectCore.IFlexStudioDocument promotedDocument;
                // A false result without an exception still means failure, so it is turned into an
                // exception here.
                if (!hpdObject.Project.PromotedDocument(hpdObject, out promotedDocument))
                {
                    throw new CustomExceptions.OperationFailedException();
                }

                // Access is released before the replace event, since observers may drop or swap
                // the old shell.
                HpdDocAccessEnd(hpdObject);

                EventProvider.Instance.Invoke(Events.NamedEvents.Project_Refresh, null, hpdObject, promotedDocument);

                // The returned object wraps the new promoted shell; this instance may no longer be
                // valid after the call.
                return Internal.ApiObjectFactory.GetApiDocument(promotedDocument);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        ///     Saves document as template.
        /// </summary>
        /// <param name="directoryPath">The directory path.</param>
        /// <param name="customFileName">Custom file name. If this parameter is undefined or null, shell name will be used.</param>
        /// <exception cref="ArgumentNullException"><paramref name="directoryPath" />'s value is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="directoryPath" />'s value is empty.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentHpdInvalidException"><paramref name="directoryPath" /> does not contain valid characters.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.ArgumentHpdInvalidException"><paramref name="directoryPath" /> is not a valid directory.</exception>
        /// <exception cref="QUADATO.Harness.API.Exceptions.OperationFailedException">Save document as template failed.</exception>
        public void SaveAsTemplate(string directoryPath, string customFileName = null)
        {
            // Validated outside the try block, so argument exceptions reach the caller unchanged
            // by the resolver.
            Validations.ValidateNonNullOrEmptyArguments(() => new[] { directoryPath });

            try
            {
                // A template needs the full document data, not only the Common part.
                var enOasisDoc = HpdDocAccessBegin(DataReaderRequest.Full);

                // A null custom name falls back to the document name; an empty string is passed
                // through as given.
                var filePath = Internal.HelperFunctions.GetSavedFilePath(directoryPath, customFileName ?? enOasisDoc.Name, TemplateFileExtension);

                var command = GetSaveTemplateCommand(enOasisDoc, filePath);
                command.Execute();

                // Any status other than Done counts as failure, even when Execute does not throw.
                if (command.Status != CommandStatus.FINISHED_SUCCESSFUL)
                {
                    throw new CustomExceptions.OperationFailedException("Save document as template failed.");
                }

                HpdDocAccessEnd(enOasisDoc);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        /// Gets settings of this document.
        /// </summary>
        /// <returns>
        /// <see cref="BaseSettings" /> corresponding to the current document type.
        /// Returns null if this type of entity has no settings.
        /// </returns>
        internal abstract Settings.BaseSettings GetSettings();

        /// <summary>
        /// Gets <see cref="BaseCommands.BaseSaveDocAsTemplateCmd"/> which can be used to save documented as template.
        /// </summary>
        /// <param name="organizer">Document as <see cref="ProjectCore.IFlexStudioDocument"/>.</param>
        /// <param name="filePath">File path <see cref="string"/>.</param>
        /// <returns><see cref="BaseCommands.BaseSaveDocAsTemplateCmd"/> which can be used to save documented as template.</returns>
        /// <remarks>All implementations should call base method.</remarks>
        internal abstract BaseCommands.BaseSaveDocAsTemplateCmd GetSaveTemplateCommand(ProjectCore.IFlexStudioDocument organizer, string filePath);
    }
}
