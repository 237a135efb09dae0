using QUADATO.Harness.API.Common;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Occurrences.Interfaces;
using QUADATO.Harness.API.Occurrences.Workspace;

namespace QUADATO.Harness.API.Occurrences.Workspace
{
    /// <summary>
    /// Occurrence class represents interface for creation and editing of fuse occurrence.
    /// </summary>
    public class OccWsRapidFuse : BaseWsRapidSpecialComponent, IOccRapidFuse
    {
        /// <summary>
        /// Initializes an instance of <see cref="OccWsRapidFuse"/> with the passed id.
        /// </summary>
        /// <param name="id">Fully qualified id of a rapid special component occurrence (for instance "Fuse_1_2").
        /// ID must match the ID of an existing occurrence in the project file if it is to be opened. If there is a need to add a
        /// new rapid special component occurrence, the ID must contain only child index number (such as "#2"). New fuse will be added inside a new parent instance.
        /// If the ID does not match the requirements, an exception will be thrown.</param>
        internal OccWsRapidFuse(string id) : base(id)
        {

        }

        /// <summary>
        /// Proper encapsulation of parameter 'Rated current'
        /// </summary>
        public ApiProperties.CurrentProperty RatedCurrent
        {
            // The rated current is read on each access through an extension helper, so no stale
            // copy is kept in this wrapper.
            get => this.GetRatedCurrent();
            // Assigning the rated current hands the value to the helper, which updates the
            // occurrence.
            set => this.SetRatedCurrent(value);
        }
        /// <summary>
        /// Proper encapsulation of parameter 'Time to respond'
        /// </summary>
        public ApiProperties.TimeProperty TimeToRespond
        {
            // The response time is fetched anew on each read, in the same way as the rated
            // current.
            get => this.GetTimeToRespond();
            // Setting the response time goes through the helper, so the change is made on the
            // occurrence itself.
            set => this.SetTimeToRespond(value);
        }

    }
}
