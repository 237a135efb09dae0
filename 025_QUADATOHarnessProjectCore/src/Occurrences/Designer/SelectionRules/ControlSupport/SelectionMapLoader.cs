using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers;
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
  
    /// <summary>
    /// Loads the map using the rule set based on all first level or all occurrences.
    /// Loads the map using the  first level occurrences only.
    /// The map created consists of the Selection Groups only. There is no "tree" structure yet.
    /// </summary>
    public class SelectionMapLoader
    {
        /// <summary>
        /// Default True.
        /// If Set, it determines for a FLOccurrence, whether it shall be displayed in the tree.
        /// </summary>
        public Func<BaseOccurrence, bool> ShouldDisplayOccInTree { get; set; }

        /// <summary>
        /// Defaul Null;
        /// If Set, it is used before the collecting the second level occurrences.
        /// Enables a direct modification of the first level occurrences.
        /// </summary>
        public Func<BaseOccurrence, BaseOccurrence> GetGroupRepresentant { get; set; }

        private readonly OccRuleSet _rules;

        /// <summary>
        /// Creates new instance of <see cref="SelectionMapLoader"/>
        /// </summary>
        /// <param name="rules">The rule set guiding the loader for creating of the IOccurrenceTreeNodes.</param>
        public SelectionMapLoader(OccRuleSet rules)
        {
            _rules = rules;
        }
        /// <summary>
        /// Load selection mapper.
        /// The mapper contains all the information about the setting structure
        /// and the conditions how the Query Manager should treat them.
        /// </summary>
        /// <param name="def">The Selection Definition object.</param>
        /// <param name="mapper"></param>
        /// <param name="selectRelatedOccs">If true, the occurrences related to the virtual group are passed to the mapper as direct occurrences.</param>
        /// <returns></returns>
        public TreeNodeBase LoadMapper(SelectionDefinition def, GroupNodeMapper mapper, bool selectRelatedOccs)
        {           
            // Materialized once so the filtered list is enumerated again by ComposeGroups without
            // rerunning the display filter and representant lookup.
            def.FirstLevelOccs = FilterFirstLevel(def.FirstLevelOccs).ToList();            
            // GetGroupRepresentant is passed to ComposeGroups; when it is not set, each occurrence
            // stands for itself.
            var groups = ComposeGroups(def.Organizer, def.FirstLevelOccs, GetGroupRepresentant);

            // Related occurrences of the virtual group are passed only when requested; otherwise
            // the mapper receives an empty sequence, never null.
            var directOccs = selectRelatedOccs && def.VirtualGroupOccurrence != null ? 
                def.VirtualGroupOccurrence.GetRelatedOccs() : 
                Enumerable.Empty<BaseOccurrence>();

            mapper.LoadGroups(groups, def, directOccs);
            // Remapping must follow reorganization, because the mapper's nodes are rebound to the
            // tree returned here rather than to its original root.
            var globalMasterNode = GroupNodeFilter.ReorganizeTree(mapper.RootNode);
            mapper.RemapNodes(globalMasterNode);
            return globalMasterNode;
        }

        /// <summary>
        /// Gets the definite occurrences
        /// </summary>
        /// <param name="occs">The occurrences introducing the CE structure.</param>
        /// <returns>All Occurrences introducing the CE structure.</returns>
        private IEnumerable<BaseOccurrence> FilterFirstLevel(IEnumerable<BaseOccurrence> occs)
        {
            // Visible top-level items are kept as they are; hidden ones and assembly subparts are
            // replaced by their representants, which are appended after the kept items.
            List<BaseOccurrence> filteredOccs = new List<BaseOccurrence>();
            List<BaseOccurrence> unresolvedOccs = new List<BaseOccurrence>();
            foreach (BaseOccurrence bo in occs)
            {
                if (DisplayInTree(bo) && !bo.IsAssemblySubpart())
                {
                    filteredOccs.Add(bo);
                }
                else
                {
                    unresolvedOccs.Add(bo);
                }
            }
            // Nulls are dropped both before and after the lookup, because representants such as a
            // missing connector or a non-occurrence top cable can come back null. Distinct removes
            // an owner reached both directly and through a dependent.
            return filteredOccs.Concat(unresolvedOccs.WhereNotNull().SelectMany(GetRepresentant)).WhereNotNull().Distinct();
        }

        /// <summary>
        /// Gets the definite occurrence for the given occurrence.
        /// Result may be empty if the occurrence is unable to find a definite master occurrence.
        /// For example if the occurrence belongs to an assembly.
        /// </summary>
        /// <param name="dependant">Master occurrence</param>
        /// <returns></returns>
        private IEnumerable<BaseOccurrence> GetRepresentant(BaseOccurrence dependant)
        {
            // An assembly subpart resolves only to its master assembly; no further rules are
            // applied to it.
            if (dependant.IsAssemblySubpart())
            {
                yield return dependant.GetMasterAssembly();
                yield break;
            }
            // The rules below are not exclusive, so an occurrence matching several of them yields
            // several representants.
            if (dependant is OccPointLeadingPart)
            {
                yield return ((OccPointLeadingPart)dependant).LeadingPart;
            }
            OccEndPointLeadingPart lpOcc = dependant as OccEndPointLeadingPart;
            if (lpOcc != null)
            {
                yield return lpOcc.LeadingPart;
            }
            if (dependant is IOccCablesSubpart)
            {
                yield return ((IOccCablesSubpart)dependant).GetTopCable() as BaseOccurrence;
            }
            if (dependant is OccSubPart)
            {
                yield return ((OccSubPart)dependant).GetParentPart();
            }
            if (dependant is IOccPin)
            {                
                // A pin with no connector falls back to its special component; if both are
                // missing, null is yielded and filtered out by the caller.
                BaseOccurrence pin = ((IOccPin)dependant).Connector;
                if (pin == null)
                {
                    pin = ((IOccPin)dependant).SpecialComponent;
                }
                yield return pin;
            }
            // Annotations and accessories stand for themselves, so they survive the filter even
            // when hidden in the tree.
            if (dependant is OccAnnotation)
            {
                yield return dependant;
            }
            if(dependant.IsAccessory)
            {
                yield return dependant;
            }
        }

        /// <summary>
        /// Breadth-first walk over the groups that links each group to its neighbor groups through
        /// merged relations. Each group is expanded only once.
        /// </summary>
        private List<SelectionGroup> ComposeGroups(FlexBaseOrganizer org, IEnumerable<BaseOccurrence> firstLevel, Func<BaseOccurrence, BaseOccurrence> getGroupRepresentantFunc)
        {
            var bfsOccs = firstLevel as BaseOccurrence[] ?? firstLevel.ToArray();
            Dictionary<BaseOccurrence, SelectionGroup> groups = CreateGroups(bfsOccs, getGroupRepresentantFunc);
            Queue<SelectionGroup> groupsToCompare = new Queue<SelectionGroup>();
            HashSet<SelectionGroup> performed = new HashSet<SelectionGroup>();
            foreach (var occ in bfsOccs)
            {
                SelectionGroup firstGroup;
                if (groups.TryGetValue(occ, out firstGroup)) groupsToCompare.Enqueue(firstGroup);
            }
            while (groupsToCompare.Count > 0)
            {
                SelectionGroup comparing = groupsToCompare.Dequeue();
                // The same group is queued once per member occurrence and again from neighbors, so
                // repeats are skipped.
                if (performed.Contains(comparing)) continue;
                performed.Add(comparing);

                foreach (var rs in comparing.Items
                    .SelectMany(bo => GetNeighbors(bo)
                    .Where(rel =>
                        {
                            var neighbor = org.GetOccurrenceByRel(rel);
                            // Neighbors without a representant are ignored; the relation is
                            // attached to the representant's group, not to the neighbor's.
                            return neighbor != null && (getGroupRepresentantFunc == null || getGroupRepresentantFunc.Invoke(neighbor) != null);
                        })
                        .Select(rel =>
                            {
                                var neighbor = org.GetOccurrenceByRel(rel);
                                var rep = getGroupRepresentantFunc == null ? neighbor : getGroupRepresentantFunc.Invoke(neighbor);
                                return new GroupRelation(
                                    groups[bo], GetRelationEffect(bo, rel),
                                    groups[rep], GetRelationEffect(rep, GetOpositeRelation(bo, rel)));
                            })
                        .Where(gr => !gr.IsLoopback)).Distinct()
                        .GroupBy(r => r.GetMate(comparing)))
                {
                    var neighborGroup = rs.Key;
                    // An already expanded group has recorded this relation from its own side, so
                    // adding it again would duplicate it on both groups.
                    if (performed.Contains(neighborGroup)) continue;
                    groupsToCompare.Enqueue(neighborGroup);
                    // All relations between this group and a single neighbor collapse into one
                    // relation, which both groups share.
                    var relation = GroupRelation.MergeRelations(rs);
                    comparing.AddRelation(relation);
                    neighborGroup.AddRelation(relation);
                }
            }
            // Only groups reachable from the first level are returned; one group serves several
            // occurrences, hence Distinct.
            return performed.Distinct().ToList();
        }

        /// <summary>
        /// Creates Selection Groups for the coressponding occurrences.
        /// Selection groups represent the occurrences with the same attribute.
        /// </summary>
        /// <param name="firstLevel">First Level Occurrences, forming the CE tree.</param>
        /// <param name="getGroupRepresentantFunc">A functor to make occurrence changes
        /// before creating selection groups forthem.</param>
        /// <returns>A Hashmap mapping an occs to a group</returns>
        private Dictionary<BaseOccurrence, SelectionGroup> CreateGroups(IEnumerable<BaseOccurrence> firstLevel, Func<BaseOccurrence, BaseOccurrence> getGroupRepresentantFunc)
        {
            Dictionary<BaseOccurrence, SelectionGroup> groups = new Dictionary<BaseOccurrence, SelectionGroup>();
            Queue<BaseOccurrence> bfsOccs = new Queue<BaseOccurrence>();
            // The organizer comes from the last first-level occurrence that has one; with no
            // first-level items the loop below never runs.
            FlexBaseOrganizer org = null;

            foreach (var occ in
                        firstLevel.Where(occ => getGroupRepresentantFunc == null || getGroupRepresentantFunc.Invoke(occ) != null))
            {
                CreateGroup(occ, groups);
                bfsOccs.Enqueue(occ);
                org = occ.ParentOrganizer ?? org;
            }

            while (bfsOccs.Count > 0)
            {               
                // Neighbors of neighbors are explored as well, so groups are created for the whole
                // connected part of the design, not only for the first level.
                foreach (var relatedOcc in GetNeighbors(bfsOccs.Dequeue()).Select(r => org.GetOccurrenceByRel(r))
                    .Where(occ => getGroupRepresentantFunc == null || getGroupRepresentantFunc.Invoke(occ) != null)
                    .WhereNotNull())
                {
                    if (groups.ContainsKey(relatedOcc)) continue;
                    CreateGroup(relatedOcc, groups);
                    bfsOccs.Enqueue(relatedOcc);
                }
            }

            // Merging has left several keys pointing at one group; each group is sorted once so
            // that its superior and name are up to date.
            foreach (var group in groups.Values.Distinct())
            {
                group.Sort();
            }
            return groups;
        }

        /// <summary>
        /// Determines whether the given occurrence shall be displayed in the tree.
        /// </summary>
        /// <param name="related">The occurrence to be checked.</param>
        /// <returns>True if the occurrence is visible in the tree, false otherwise.</returns>
        private bool DisplayInTree(BaseOccurrence related)
        {
            return ShouldDisplayOccInTree == null || ShouldDisplayOccInTree.Invoke(related);
        }

        /// <summary>
        /// Creates a selection group for the given occurrence and inserts it
        /// into the dictionary.
        /// If a strongly related neighbor occurrence is included in a different group, a new group for a
        /// given occurrence will not be created but the group of the neighbor will be returned.
        /// </summary>
        /// <param name="occ">Occurrence to create new selection group for.</param>
        /// <param name="groups">The hashmap, mapping an occurrence with a group.</param>
        /// <returns></returns>
        private SelectionGroup CreateGroup(BaseOccurrence occ, Dictionary<BaseOccurrence, SelectionGroup> groups)
        {            
            SelectionGroup comparedGroup = null;
            // Guard: an occurrence belongs to exactly one group, and Dictionary.Add below would
            // throw on a duplicate.
            if(groups.ContainsKey(occ))
            {
                return groups[occ];
            }
            
            // Only relations that are strong in both directions join occurrences into one group.
            var allNeightbours = SelectStrongRelation(GetNeighbors(occ), occ).Select(r => occ.ParentOrganizer.GetOccurrenceByRel(r))
                .WhereNotNull();
            // An assembly subpart also joins its master assembly's group.
            foreach (var related in allNeightbours.Concat(occ.IsAssemblySubpart() ? occ.GetMasterAssembly().Enumerate() : Enumerable.Empty<BaseOccurrence>()))
            {                
                SelectionGroup sg;
                if (!groups.TryGetValue(related, out sg)) continue;
                // When the occurrence links two existing groups, the second is folded into the
                // first and every member is remapped, so no key keeps pointing at the absorbed
                // group.
                if (comparedGroup != null && comparedGroup != sg)
                {
                    comparedGroup.Merge(sg);
                    foreach (BaseOccurrence x in sg.Items)
                        groups[x] = comparedGroup;
                    continue;
                }
                comparedGroup = sg;
            }
            if (comparedGroup == null)
            {
                comparedGroup = new SelectionGroup
                {
                    ShouldDisplayOccInTreeFunc = ShouldDisplayOccInTree
                };
            }
            comparedGroup.Add(occ);
            groups.Add(occ, comparedGroup);
            return comparedGroup;
        }

        private static IEnumerable<IRelation> GetNeighbors(BaseOccurrence occ)
        {
            var prnt = occ.ParentOrganizer;
            // Both directions are returned: relations where the occurrence is master and those
            // where it is slave.
            return prnt.GetMasterRelationsOccEnumerable(occ).Concat(prnt.GetSlaveRelationsOccEnumerable(occ));
        }

        /// <summary>
        /// Gets strong relations of an occurrence from the IRelation enumeration given.
        /// </summary>
        /// <param name="rels">The relations to be filtered.</param>
        /// <param name="occ">The occurrence to compare relations with.</param>
        /// <returns>An Enumeration of Relations,</returns>
        private IEnumerable<IRelation> SelectStrongRelation(IEnumerable<IRelation> rels, BaseOccurrence occ)
        {       
            return rels.Where(r => IsStrongRelation(occ, r))
                       .Where(r => IsStrongRelation(occ.ParentOrganizer.GetOccurrenceByRel(r), GetOpositeRelation(occ, r)));
        }

        /// <summary>
        /// Determines whether the relation irelation belonging to the occurrence occ
        /// has a strong relation accoring to the rules which belong to this CS.
        /// </summary>
        /// <param name="occ">The relations origin</param>
        /// <param name="rel">The relations itself.</param>
        /// <returns></returns>
        private bool IsStrongRelation(BaseOccurrence occ, IRelation rel)
        {
            return IsRelationEffect(occ, rel, RelationPrescription.ShouldContain);
        }

        private bool IsRelationEffect(BaseOccurrence occ, IRelation rel, RelationPrescription effect)
        {
            return GetRelationEffect(occ, rel) == effect;
        }

        private RelationPrescription GetRelationEffect(BaseOccurrence occ, IRelation rel)
        {
            // The first matching rule wins; with no match the relation falls back to UserDecision.
            return _rules.GetMatchingRules(occ, rel).Select(r => (RelationPrescription?)r.Effect).FirstOrDefault() ?? RelationPrescription.UserDecision;   
        }

        /// <summary>
        /// Returns the opposite relation of an occurrences relation.
        /// </summary>
        /// <param name="occ">The occurrence owning the relation.</param>
        /// <param name="rel">Relation to be comared with.</param>
        /// <returns></returns>
        private static IRelation GetOpositeRelation(BaseOccurrence occ, IRelation rel)
        {
            BaseOccurrence neighbor = occ.ParentOrganizer.GetOccurrenceByRel(rel);
            if (neighbor == null)
                return null;
            // First throws if the neighbor has no relation back with the occurrence's ID, so the
            // relation must be present on both sides.
            return GetNeighbors(neighbor).First(r => r.ID == occ.ID); // opposite rel
        }

    }
}
