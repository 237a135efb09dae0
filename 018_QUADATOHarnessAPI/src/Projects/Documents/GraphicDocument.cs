using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.API.DataStructures;
using QUADATO.Harness.API.DataStructures.OccurrenceSet;
using QUADATO.Harness.API.Internal.Factories;
using QUADATO.Harness.API.Occurrences;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore;
using IOccurrence = QUADATO.Harness.API.Occurrences.Interfaces.IOccurrence;

namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    ///     Base class for document that can contain occurrences.
    /// </summary>
    public abstract class GraphicDocument : RevisionableDocument
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="GraphicDocument" /> class.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <param name="occFactory">The occFactory.</param>
        internal GraphicDocument(string id, BaseOccsFactory occFactory) : base(id)
        {
            OccFactory = occFactory;
        }

        /// <summary>
        ///     Occurrence factory of the document.
        /// </summary>
        internal readonly BaseOccsFactory OccFactory;

        /// <summary>
        ///     Gets the occurrences of this document. (Read only)
        /// </summary>
        public abstract IEnumerable<BaseOccurrence> GetAllOccurrences();

        /// <summary>
        ///     Gets the environment occurrences from the current document.
        /// </summary>
        /// <returns></returns>
        public abstract IEnumerable<BaseOccurrence> GetEnvironmentOccurrences();

        /// <summary>
        ///     Gets the occurrences of this document. (Read only)
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public IEnumerable<T> GetAllOccurrences<T>() where T : IOccurrence
        {
            // Filters the abstract sequence by runtime type, so occurrences that do not implement
            // T are skipped rather than causing a cast failure.
            return GetAllOccurrences().OfType<T>();
        }

        /// <summary>
        ///     Items in the occurrence which are currently selected.
        /// </summary>
        public SelectSet SelectSet => !IsOpened ? null : new SelectSet(this);

        /// <summary>
        ///     Items in the occurrence which are currently highlighted.
        /// </summary>
        public HighlightSet HighlightSet => !IsOpened ? null : new HighlightSet(this);

        /// <summary>
        ///     Gets the currently visible views.
        /// </summary>
        public ViewsController Views => !IsOpened ? null : new ViewsController(this);

        /// <summary>
        ///     Reload form displaying properties.
        /// </summary>
        public void ReloadPropertyPanel()
        {
            try
            {
                // A full data read is requested because the property panel event receives the
                // loaded object, not just its identifier.
                var hpdObject = HpdAccessBegin(Common.Enums.ApiDataReaderRequest.Full);
                // The open state is checked on the loaded object and not on IsOpened of this
                // wrapper, so the event is never raised for a closed document.
                if (!hpdObject.IsOpened)
                {
                    throw new Exceptions.FileClosedException("Document is closed.");
                }
                QUADATO.Harness.Common.Singleton<Core.Events.EventProvider>.Instance.Invoke(Core.Events.NamedEvents.PropGrid_Reload, hpdObject);
                // HpdAccessEnd releases the full data again; it is skipped when the event or the
                // check throws, leaving the data loaded.
                HpdAccessEnd(hpdObject);
            }
            catch (System.Exception ex)
            {
                // Every exception, including FileClosedException, passes through the resolver
                // before it reaches the caller.
                throw Exceptions.ExceptionResolver.ResolveAllExceptions(ex);
            }
        }

        /// <summary>
        ///     Runs the command in the document.
        /// </summary>
        /// <param name="cmd">The command.</param>
        internal abstract void RunCommand(Core.Commands.Interfaces.ICommand cmd);
    }
}
