/*
 * Exposes a document selection set to API callers as a collection of API occurrences. Each change
 * takes the same path: check arguments, require an open document, open access with HpdAccessBegin
 * to get the organizer, map each API occurrence to the internal one by ID, change the selection
 * set chosen by the subclass, re-render the current view, and end access. Any exception is passed
 * through ExceptionResolver.ResolveAllExceptions and the result is thrown. Enumeration takes a
 * snapshot list of API occurrences built while access is open.
 */
#region References

using QUADATO.Harness.API.Common.Enums;
using QUADATO.Harness.API.Exceptions;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

#endregion

namespace QUADATO.Harness.API.DataStructures.OccurrenceSet
{
    using Designer = QUADATO.Harness.API.Projects.Documents.Designer; // here, not at the top: 021's namespace QUADATO.Harness.Designer would hide it
    public abstract class OccurrenceSet : IEnumerable<IOccurrence>
    {
        #region Instance constructors

        internal OccurrenceSet(GraphicDocument document)
        {
            _document = document;
        }

        #endregion

        #region Properties and indexers

        /// <summary>
        /// The document is reached through HpdAccessBegin and HpdAccessEnd; it must be a Designer
        /// or Drawing2D for enumeration to work.
        /// </summary>
        protected GraphicDocument _document;

        #endregion

        #region Instance methods

        public void Add(IOccurrence occurrence)
        {
            try
            {
                // A null occurrence fails here, before the document state is checked.
                Common.Validations.ValidateNonNullArguments(() => new[] {occurrence});

                if (!_document.IsOpened)
                {
                    throw new FileClosedException("Document is closed.");
                }

                FlexBaseOrganizer organizer = _document.HpdAccessBegin(ApiDataReaderRequest.Full);
                try
                {
                    // Only the ID of the passed occurrence is used to find the internal
                    // occurrence.
                    GetSelectionSet(organizer).Add(organizer.GetOccurrenceByID(occurrence.ID));
                    // The view is rendered again after the selection change.
                    organizer.CurrentView.Render();
                }
                finally
                {
                    // Access is ended even when the lookup, the selection change or the render throws.
                    _document.HpdAccessEnd(organizer);
                }
            }
            catch (Exception ex)
            {
                // All failures, including FileClosedException and validation errors, are
                // translated by the resolver before leaving the method.
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public void Add(IEnumerable<IOccurrence> occurrences)
        {
            try
            {
                Common.Validations.ValidateNonNullArgumentsWithCollections(() => new[] {occurrences});

                if (!_document.IsOpened)
                {
                    throw new FileClosedException("Document is closed.");
                }

                FlexBaseOrganizer organizer = _document.HpdAccessBegin(ApiDataReaderRequest.Full);

                try
                {
                    // Select is lazy: the ID lookups run as the selection set reads the sequence.
                    GetSelectionSet(organizer)
                        .Add(occurrences.Select(o => organizer.GetOccurrenceByID(o.ID)));
                    organizer.CurrentView.Render();
                }
                finally
                {
                    _document.HpdAccessEnd(organizer);
                }
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public void Clear()
        {
            try
            {
                if (!_document.IsOpened)
                {
                    throw new FileClosedException("Document is closed.");
                }

                FlexBaseOrganizer organizer = _document.HpdAccessBegin(ApiDataReaderRequest.Full);
                // Empties the whole selection set; there is no argument to validate.
                GetSelectionSet(organizer).Clear();
                organizer.CurrentView.Render();
                _document.HpdAccessEnd(organizer);
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        public void Remove(IOccurrence occurrence)
        {
            try
            {
                Common.Validations.ValidateNonNullArguments(() => new[] {occurrence});

                if (!_document.IsOpened)
                {
                    throw new FileClosedException("Document is closed.");
                }

                FlexBaseOrganizer organizer = _document.HpdAccessBegin(ApiDataReaderRequest.Full);
                try
                {
                    // Like Add, maps by ID to the internal occurrence before changing the set.
                    GetSelectionSet(organizer).Remove(organizer.GetOccurrenceByID(occurrence.ID));
                    organizer.CurrentView.Render();
                }
                finally
                {
                    _document.HpdAccessEnd(organizer);
                }
            }
            catch (Exception ex)
            {
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        #endregion

        #region Interface methods

        /// <summary>
        /// Each enumeration builds a fresh snapshot, so it reflects the selection when
        /// GetEnumerator is called and is not affected by later changes.
        /// </summary>
        public IEnumerator<IOccurrence> GetEnumerator()
        {
            return GetCollection().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetCollection().GetEnumerator();
        }

        #endregion

        #region Auxiliary instance methods

        /// <summary>
        /// Chooses which selection set of the organizer this instance edits and enumerates; it is
        /// called only between HpdAccessBegin and HpdAccessEnd.
        /// </summary>
        protected abstract BaseSelectionSet<BaseOccurrence> GetSelectionSet(FlexBaseOrganizer organizer);

        /// <summary>
        /// Unlike the public members, errors here are thrown without going through the resolver; a
        /// closed document throws FileClosedException and an empty selection yields an empty list.
        /// </summary>
        protected IEnumerable<IOccurrence> GetCollection()
        {
            if (!_document.IsOpened)
            {
                throw new FileClosedException("Document is closed.");
            }

            FlexBaseOrganizer organizer = _document.HpdAccessBegin(ApiDataReaderRequest.Full);
            IEnumerable<IOccurrence> occurrenceList;

            // The document type decides which occurrence factory turns internal occurrences into
            // API ones; any other GraphicDocument type throws OperationFailedException.
            switch (_document)
            {
                case Designer designer:
                    // The internal occurrences are mapped to API occurrences and copied to a list
                    // here, while access is still open.
                    occurrenceList = GetSelectionSet(organizer)
                        .Select(o => designer.OccFactory.GetApiOccurrence(o)).ToList();

                    break;

                case Drawing2D drawing:
                    occurrenceList = GetSelectionSet(organizer)
                        .Select(o => drawing.OccFactory.GetApiOccurrence(o)).ToList();

                    break;

                default:
                    throw new OperationFailedException();
            }

            _document.HpdAccessEnd(organizer);

            return occurrenceList;
        }

        #endregion
    }

    /// <summary>
    /// Occurrence set bound to the organizer's SelectSet.
    /// </summary>
    public class SelectSet : OccurrenceSet
    {
        internal SelectSet(GraphicDocument document) : base(document)
        {
        }

        protected override BaseSelectionSet<BaseOccurrence> GetSelectionSet(FlexBaseOrganizer organizer)
        {
            return organizer.SelectSet;
        }
    }
}
