using System.Collections.Generic;
using System.Linq;
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
    /// <summary>
    /// Defines a selection structure according to user's prescription along with
    /// some additional rules for modification.
    /// </summary>
    public class SelectionDefinition
    {
        public SelectionDefinition()
        {
            CanAdd = true;
            CanRemove = true;
            // Defaults to an empty sequence, so the loader can filter it without a null check.
            FirstLevelOccs = Enumerable.Empty<BaseOccurrence>();
            FirstLevelAction = Tristate.isIndefinable;
        }

        /// <summary>
        /// If true, an Occurrence could be added to current Selection.
        /// </summary>
        public bool CanAdd { get; set; }

        /// <summary>
        /// If true, an Occurrence could be removed from current selection.
        /// </summary>
        public bool CanRemove { get; set; }

        /// <summary>
        /// Represents the occurrences, defining the selection structure. 
        /// </summary>
        public IEnumerable<BaseOccurrence> FirstLevelOccs { get; set; }

        /// <summary>
        /// If there is an action required while loading first level occurrences,
        /// we should rerun the definition loading so that modified first level occurrences
        /// could be handled as well.
        /// </summary>
        public Tristate FirstLevelAction { get; set; }

        /// <summary>
        /// Occurrence Hierarchy Organizer.
        /// </summary>
        public FlexBaseOrganizer Organizer { get; set; }

        /// <summary>
        /// Represents a VirtualOccurrence Group.
        /// </summary>
        public BaseVirtualOccGroup VirtualGroupOccurrence { get; set; }

        /// <summary>
        /// Clones a group.
        /// </summary>
        /// <returns>A cloned value of current object.</returns>
        public SelectionDefinition Clone()
        {
             return new SelectionDefinition
            {
                CanAdd = CanAdd,
                CanRemove = CanRemove,
                FirstLevelOccs = FirstLevelOccs.ToList(),
                FirstLevelAction = FirstLevelAction,
                Organizer = Organizer,
                VirtualGroupOccurrence = VirtualGroupOccurrence
            };
        }
    }
}
