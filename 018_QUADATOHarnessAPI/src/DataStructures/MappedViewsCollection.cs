using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace QUADATO.Harness.API.DataStructures
{
    /// <summary>
    /// Represents a list of <see cref="View"/> instances with events for mapper.
    /// </summary>
    public class MappedViewsCollection : ReadOnlyCollection<View>
    {
        /// <summary>
        /// This is the same list given to the base, so writes here show up through the read-only
        /// view.
        /// </summary>
        private readonly IList<View> _views;

        internal MappedViewsCollection(IList<View> views) : base(views)
        {
            _views = views;
        }

        /// <summary>
        /// Occurs when the list or an item in the list changes.
        /// </summary>
        internal event ViewsChangedEventHandler ViewChanged;

        /// <summary>
        /// Gets or sets the view at the specified index.
        /// </summary>
        public new View this[ int index ]
        {
            get { return base[ index ]; }
            set
            {
                // The write goes to the underlying list first and the event is raised afterwards,
                // so handlers read the new value.
                _views[index] = value;
                // Raised only for indexer writes; changes made to the underlying list directly
                // raise no event.
                ViewChanged?.Invoke(this, new ListChangedEventArgs(ListChangedType.ItemChanged, index));
            }
        }
    };
}
