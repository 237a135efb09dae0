using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Common.Extensions;
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
    /// <summary>
    /// Represents a list of Occurrences sharing same properties, e.g. Ancestor Occurrence.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay}")]
    public class SelectionGroup : ITreeNodeLinkedObj, IIDentifiable, IDebuggerDisplayable
    {
        /// <summary>
        /// True by default.
        /// If functor is set, the functor decides
        /// whether an Occurrence shall be displayed in the tree.
        /// </summary>
        public Func<BaseOccurrence, bool> ShouldDisplayOccInTreeFunc { get; set; }
        
        private BaseOccurrence _superior;
        private string _name;

        private readonly List<BaseOccurrence> _occs;
        private readonly List<GroupRelation> _relations;

        /// <summary>
        /// Creates an instance of SelectionGroup.
        /// </summary>
        public SelectionGroup()
        {
            _occs = new List<BaseOccurrence>();
            _relations = new List<GroupRelation>();
        }

        /// <summary>
        /// Enumerates all group relations
        /// </summary>
        public IEnumerable<GroupRelation> Relations { get { return _relations; } }

        /// <summary>
        /// [For Debugging] Identifies a specific instance in VS Debugger watch window.
        /// </summary>
        public string DebuggerDisplay
        {
            get
            {
                return "CESelectionGroup {0}".FormatMe(Name);
            }
        }

        /// <summary>
        /// Sets a relation to current group.
        /// </summary>
        /// <param name="rel">The relation to be set.</param>
        public void AddRelation(GroupRelation rel)
        {
            _relations.Add(rel);
        }

        /// <summary>
        /// Gets the root occurrence.
        /// </summary>
        public BaseOccurrence Superior
        {
            get
            {
                if (_superior == null)
                {
                    // The superior is computed lazily; it stays null only when the group is empty.
                    Sort();
                }
                return _superior;
            }
        }

        /// <summary>
        /// Adds the occurrence into the map of occurrences
        /// </summary>
        /// <param name="item">An occurrence to be added to selection group.</param>
        public void Add(BaseOccurrence item)
        {
            _occs.Add(item);
        }

        /// <summary>
        /// Gets all occurrences contained in to the selection group.
        /// </summary>
        public IEnumerable<BaseOccurrence> Items
        {
            get
            {
                return _occs;
            }
        }

        /// <summary>
        /// Appends members and relations without removing duplicates; the caller must rebind the
        /// dictionary entries of the merged group.
        /// </summary>
        public void Merge(SelectionGroup grp)
        {
           
            _occs.AddRange(grp._occs);
            _relations.AddRange(grp._relations);
            
           
        }
       
        /// <summary>
        /// Sorts the occurrences of the group according to their hierarchy
        /// </summary>
        public void Sort()
        {
            // Clearing the name first makes Name fall back to its placeholder if the steps below
            // throw.
            _name = null;
            string separator = ", ";
            var sortList = SortOccurrences(_occs);
            // The superior is the first visible member with the fewest masters inside the group,
            // e.g. counts {0:[A], 2:[B]} give A. With no visible member it is simply the first
            // member and the group is hidden.
            _superior = sortList.Count > 0 ?
                    sortList[sortList.Keys.Min()].FirstOrDefault() :
                    _occs.FirstOrDefault();
            Visible = sortList.Count > 0;
            _name = sortList.Keys.SelectMany(k => sortList[k]).Where(ShouldDisplayOccInTree).Select(bo => bo.Name).Aggregate(separator);
        }

        /// <summary>
        /// Returns the hashcode of superior occurrence, serving as a group identifier.
        /// </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            // The hash follows Superior, which Sort can change, so a group must not be mutated
            // while it is a key in a hashed set.
            if (Superior == null) return 0;
            return Superior.GetHashCode();
        }

        /// <summary>
        /// Sorts occurrences according to their system occurrence hierarchy.
        /// E.g. SubCable has more parents than a VoltageLevel.
        /// </summary>
        /// <param name="occs">An enumeration of occurrences.</param>
        /// <returns></returns>
        private SortedDictionary<int, List<BaseOccurrence>> SortOccurrences(IEnumerable<BaseOccurrence> occs)
        {
            var occSet = new HashSet<BaseOccurrence>(occs);
            var sortList = new SortedDictionary<int, List<BaseOccurrence>>();

            foreach (var occ in occSet.Where(ShouldDisplayOccInTree))
            {
                // Depth counts only masters that belong to the same group, so the hierarchy is
                // measured within the group.
                var c = occ.ParentOrganizer.GetMasterOccs(occ).Where(occSet.Contains).Count();
                List<BaseOccurrence> lst;
                if (!sortList.TryGetValue(c, out lst))
                {
                    sortList.Add(c, lst = new List<BaseOccurrence>());
                }

                lst.Add(occ);
            }
            return sortList;
        }

        private bool ShouldDisplayOccInTree(BaseOccurrence occ)
        {
            return ShouldDisplayOccInTreeFunc == null || ShouldDisplayOccInTreeFunc.Invoke(occ);
        }
        
        /// <summary>
        /// True if the group contains an conditional occurrhence.
        /// </summary>
        public bool IsConditioned
        {
            get
            {
                var condOccs = _occs.OfType<ICEConditionalOccurrence>();
                return condOccs.Any();
            }
        }

        /// <summary>
        /// Returns all conditioned occurrences belonging to the group.
        /// </summary>
        public IEnumerable<BaseOccurrence> GetConditinatingOccs()
        {
            var masterOccs = _occs.OfType<ICEConditionalOccurrence>().SelectMany(cond => cond.GetCEMasters()).Distinct();
            return masterOccs;
        }

        /// <summary>
        /// Gets the relation prescription according to current state of selection of conditioned occurrences.
        /// </summary>
        /// <param name="state">Right set member contains true if the left set member is included.</param>
        /// <returns></returns>
        public RelationPrescription GetEffect(IEnumerable<KeyValuePair<SelectionGroup, bool>> state)
        {
            var selOccs = state.SelectMany(kvp => kvp.Key.Items.Select (occ => new Tuple<BaseOccurrence, bool>(occ, kvp.Value))).ToDictionary();
            var effects = _occs.OfType<ICEConditionalOccurrence>().Select(cond => cond.GetEffect(selOccs)).ToArray();
            // Any ShouldNotContain wins; otherwise all must be ShouldContain. A group without
            // conditional members gives ShouldContain, since All is true for an empty set.
            return effects.Any(e => e == RelationPrescription.ShouldNotContain) ? RelationPrescription.ShouldNotContain :
                                                                          effects.All(e => e == RelationPrescription.ShouldContain) ? RelationPrescription.ShouldContain : 
                                                                                                                                    RelationPrescription.UserDecision;
        }

        /// <summary>Gets the human readable name of current group.</summary>
        /// <remarks>
        /// The name is composed of names of all visible occurrences.
        /// Visible occurrences are the "parent" occurrences reducing the same attribute.
        /// </remarks>
        public string Name { get { return _name ?? "$$ Unspecified Group Name %%"; } }

        /// <summary>
        /// If returns true, the group should be visible in the tree otherwise not.
        /// </summary>
        public bool Visible { get; private set; }

        /// <summary>
        /// Gets the name of single occurrence type occurrence type of which the group consists of.
        /// E.g. all VoltageLevels.
        /// </summary>
        /// <returns></returns>
        public string GetTypeName()
        {
            return Superior == null ? "$$ Uspecified Group Type %%" : Superior.GetTypeName();
        }

        /// <summary>
        /// Identifies a group (unique string)
        /// </summary>
        public string ID { get { return Superior == null ? "x1234x" : Superior.ID; } }
    }
}
