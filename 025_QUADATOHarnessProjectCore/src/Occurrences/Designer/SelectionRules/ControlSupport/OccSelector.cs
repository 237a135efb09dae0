/*
 * Drives a tree of selection groups in which checking or unchecking one group spreads to other
 * groups through their relations. Load builds a GroupNodeMapper and its tree from a
 * SelectionDefinition via SelectionMapLoader, then selects the groups of the given occurrences.
 * Every selection change goes through SelectGroup: CanChangeChecked computes and caches a change
 * set, and ChangeCheckedState records that set and applies it. The query methods reload the
 * selector from the virtual group's related occurrences before they read the mapper, so each one
 * discards the current tree state. Subclasses decide which occurrences appear in the tree and
 * which occurrence represents each group.
 */
namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
    using System.Collections.Generic;
    using System.Linq;
    using System;
    using Common;
    using QUADATO.Harness.Common.Extensions;
    using MathLib.Graph.Algorithms;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport.NodeMappers;

    public abstract class OccSelector
    {
        private readonly OccRuleSet _selectionRules;
        private GroupNodeMapper _mapper;
        private BaseVirtualOccGroup _group;
        /// <summary>
        /// Holds the last state the user explicitly set for each group, written by
        /// ChangeCheckedState. Propagation reads it only for optional mates and drops it when a
        /// relation forces a different state.
        /// </summary>
        private readonly Dictionary<SelectionGroup, bool> _userChoice;

        protected OccSelector(OccRuleSet selectionRules, BaseVirtualOccGroup group = null)
        {
            this._selectionRules = selectionRules;
            this._group = group;
            this._userChoice = new Dictionary<SelectionGroup, bool>();

            this.PreselectOptional = true;
            this.PreselectContent = true;
        }

        /// <summary>
        /// Clear resets only the mapper, so this becomes false after Clear even though RootNode
        /// keeps its last tree.
        /// </summary>
        public bool Initialized { get { return this.RootNode != null && _mapper != null; } }

        public TreeNodeBase RootNode { get; private set; }

        public GroupNodeMapper Mapper
        {
            get { return _mapper; }
        }

        public BaseVirtualOccGroup GroupMaster
        {
            get { return RedPillMod.AssertNotNullRedPill(_group, "dev.user", null); }
        }

        public bool PreselectOptional { get; set; }

        public bool PreselectContent { get; set; }

        public void Clear()
        {
            this._mapper = null;
        }

        public void Load(SelectionDefinition def)
        {
            var selectedOccs = Enumerable.Empty<BaseOccurrence>();
            // First-level occurrences are preselected only when FirstLevelAction is isTrue; any
            // other value loads the tree without that extra selection.
            if (def.FirstLevelAction == Tristate.isTrue)
            {
                selectedOccs = def.FirstLevelOccs.ToArray();
            }

            this.Load(def, selectedOccs);
        }

        public void Load(SelectionDefinition def, IEnumerable<BaseOccurrence> selectedOccs)
        {
            // The mapper is rebuilt first. Each occurrence is then mapped to its group; groupless
            // occurrences are dropped and duplicates collapsed, so each group is selected once,
            // through SelectGroup so that relations propagate.
            this.Load_inner(def);
            ((selectedOccs ?? Enumerable.Empty<BaseOccurrence>()).Select(occ => _mapper.GetGroup(occ))
                .WhereNotNull().Distinct()).ForEach(g => this.SelectGroup(g, true));
        }

        private void Load_inner(SelectionDefinition def)
        {
            Clear();
            // The definition's virtual group replaces the one given at construction. The
            // subclass's visibility and representant hooks are handed to the mapper and the
            // loader.
            _group = def.VirtualGroupOccurrence;
            _mapper = new GroupNodeMapper() { ShouldDisplayTreeNodeFunc = this.IsTreeNodeVisible };

            var loader = new SelectionMapLoader(_selectionRules) { ShouldDisplayOccInTree = this.IsOccVisibleInTree, GetGroupRepresentant = this.GetGroupRepresentant };
            var root = loader.LoadMapper(def, _mapper, this.PreselectContent);
            this.RootNode = root;
        }

        private void LoadGivenOccs(IEnumerable<BaseOccurrence> selectedOccs)
        {
            // Builds a definition that allows adding but not removing, with the given occurrences
            // as the selected first level. _group must be set here, because its ParentOrganizer is
            // read.
            var def = new SelectionDefinition
                          {
                              CanAdd = true,
                              CanRemove = false,
                              FirstLevelOccs = selectedOccs.ToArray(),
                              FirstLevelAction = Tristate.isTrue,
                              VirtualGroupOccurrence = _group,
                              Organizer = _group.ParentOrganizer
                          };

            this.Load(def);
        }

        protected abstract bool IsOccVisibleInTree(BaseOccurrence occ);

        private bool IsTreeNodeVisible(TreeNodeBase tNode)
        {
            if (tNode == null)
            {
                return false;
            }

            // The root is always shown. Any other node is shown when its group's Superior
            // occurrence is visible; a node with no linked group passes null to the subclass
            // check.
            if (tNode.IsRoot)
            {
                return true;
            }

            BaseOccurrence parentOcc = tNode.LinkedObject?.Superior;
            return this.IsOccVisibleInTree(parentOcc);
        }

        protected abstract BaseOccurrence GetGroupRepresentant(BaseOccurrence occ);

        public void InitFirstLevel(bool selected)
        {
            // Does nothing until Load has built both the tree and the mapper.
            if (!Initialized)
            {
                return;
            }

            this.GetFirstLevelGroups().ForEach(g => SelectGroup(g, selected));
        }

        public void SelectAll()
        {
            // The groups are copied to an array, so the mapper is fully enumerated before any
            // selection changes.
            this.GetAllGroups().ToArray().ForEach(g => this.SelectGroup(g, true));
        }

        public void UnselectAll()
        {
            this.GetAllGroups().ToArray().ForEach(g => this.SelectGroup(g, false));
        }

        public IEnumerable<BaseOccurrence> GetSelectedOccs()
        {
            return this._mapper.GetSelectedOccs();
        }

        public IEnumerable<BaseOccurrence> GetMandatoryOccurrences(IEnumerable<BaseOccurrence> selectedOccs)
        {
            // Reloads the selector with these occurrences as the first level, so the result also
            // holds every occurrence that relations forced into the selection.
            this.LoadGivenOccs(selectedOccs);

            return this.GetSelectedOccs();
        }

        public IEnumerable<BaseOccurrence> GetAllGroupOccurrences()
        {
            // Each group stands for its Superior occurrence.
            return this.GetAllGroups().Select(g => g.Superior);
        }

        public IEnumerable<BaseOccurrence> GetMissingOccurrences()
        {
            // Example: if only A is related and selecting A forces B's group, the mandatory set is
            // A and B. Each is mapped to its representant, and any representant that is already a
            // related occurrence is removed, which leaves B's representant.
            var occs = this.GroupMaster.GetRelatedOccs().ToArray();

            return this.GetMandatoryOccurrences(occs)
                .Select(GetGroupRepresentant)
                .Distinct()
                .Except(occs);
        }

        public IEnumerable<BaseOccurrence> GetAdditionalOccurrences(IEnumerable<BaseOccurrence> toAdd)
        {
            // The representants of the occurrences to add join the already related occurrences to
            // form the preselection. Nulls are dropped before and after mapping, and duplicates
            // are removed.
            var toAddReps = toAdd.EmptyIfNull().WhereNotNull().Select(GetGroupRepresentant).WhereNotNull().ToArray();
            var preselect = this._group.GetRelatedOccs().Concat(toAddReps).Distinct().ToArray();

            this.LoadGivenOccs(preselect);

            // Returns, as representants, the occurrences the mapper knows but propagation left
            // unselected. The result is limited to those the virtual group should relate to and
            // excludes any that are part of a cable unit. Except and Select are deferred, so the
            // comparison runs when the result is enumerated.
            var actualSelected = _mapper.GetSelectedOccs();

            return _mapper.GetAllOccurrences()
                .Except(actualSelected)
                .Select(GetGroupRepresentant)
                .WhereNotNull()
                .Where(this._group.ShouldHaveRelation)
                .WhereNot(occ => occ.IsPartOfCableUnit);
        }

        public IEnumerable<BaseOccurrence> GetAllPossibleAdditionalOccurrences(IEnumerable<BaseOccurrence> toAdd)
        {
            var toAddReps = toAdd.EmptyIfNull().WhereNotNull().Select(GetGroupRepresentant).WhereNotNull().ToArray();
            var preselect = this._group.GetRelatedOccs().Concat(toAddReps).Distinct().ToArray();

            this.LoadGivenOccs(preselect);

            // Unlike GetAdditionalOccurrences, every occurrence in any selection group is
            // excluded, whether selected or not, so only occurrences outside all groups remain.
            var allSelectableOccs = this._mapper.GetAllGroups().SelectMany(g => g.Items);

            return _mapper.GetAllOccurrences()
                .Except(allSelectableOccs)
                .Select(GetGroupRepresentant)
                .WhereNotNull()
                .Where(this._group.ShouldHaveRelation)
                .WhereNot(occ => occ.IsPartOfCableUnit);
        }

        public IEnumerable<BaseOccurrence> GetOccurrencesToRemove(IEnumerable<BaseOccurrence> occs2remove)
        {
            // Starts from the currently related occurrences, then unchecks the group of each
            // occurrence to remove. Propagation may uncheck further groups.
            this.LoadGivenOccs(_group.GetRelatedOccs());

            foreach (var occ in occs2remove)
            {
                var group = this.Mapper.GetGroup(occ);
                this.SelectGroup(group, false);
            }

            // Returns every related occurrence that is no longer selected among those the virtual
            // group should relate to, including occurrences that propagation pulled out.
            return this._group.GetRelatedOccs().Except(this.GetSelectedOccs().Where(this._group.ShouldHaveRelation));
        }

        internal void SelectGroup(SelectionGroup g, bool selected)
        {
            var tNode = _mapper[g];

            // Missing nodes are ignored, and so are nodes already in the requested state.
            if (tNode == null || tNode.IsSelected == selected)
            {
                return;
            }

            if (this.CanChangeChecked(tNode, selected))
            {
                // Run enumerates the lazy ChangeCheckedState sequence, and that enumeration is
                // what applies the changes and clears the cache.
                this.ChangeCheckedState(tNode, selected).Run();
            }
        }

        private IEnumerable<SelectionGroup> GetFirstLevelGroups()
        {
            return this.Mapper.SelectionDefinition.FirstLevelOccs.Select(bo => _mapper.GetGroup(bo)).WhereNotNull().Distinct();
        }

        private IEnumerable<SelectionGroup> GetAllGroups()
        {
            return this._mapper.GetAllGroups();
        }

        private void SetUsersChoice(SelectionGroup g, bool state)
        {
            _userChoice[g] = state;
        }

        private bool? UnsetUsersChoice(SelectionGroup g)
        {
            // Removes a stored choice and returns it, or returns null when none was stored.
            var user = GetUsersChoice(g);
            if (user.HasValue)
            {
                _userChoice.Remove(g);
            }
            return user;
        }

        private bool? GetUsersChoice(SelectionGroup g)
        {
            bool value;
            return _userChoice.TryGetValue(g, out value) ? value : null;
        }

        /// <summary>
        /// Stores the change sets computed by CanChangeChecked, keyed by node and requested state,
        /// so ChangeCheckedState can apply them without recomputing. ChangeCheckedState clears it
        /// after applying a set.
        /// </summary>
        StateChangeCache __cache = new StateChangeCache();

        public bool CanChangeChecked(TreeNodeBase node, bool newState)
        {
            // A reference node is replaced by the node it refers to, so the cache key and the
            // linked group come from the real node.
            if (node.IsReference)
            {
                node = ((TreeNodeRef)node).Reference;
            }

            IEnumerable<Tuple<SelectionGroup, bool>> toChange;
            if (!__cache.TryGetChangeSet(node, newState, out toChange))
            {
                var group = node.LinkedObject;
                var selGroups = _mapper.GetSelectedGroups();
                // The set is computed from the currently selected groups. A failed propagation
                // clears its state before the set is read. This returns true only when the set has
                // at least one entry.
                toChange = this.PropagateSelectionChangeBFS(group, newState, selGroups);
                __cache.Add(node, newState, toChange);
            }

            return toChange.Any();
        }

        public IEnumerable<TreeNode> ChangeCheckedState(TreeNodeBase node, bool newState)
        {
            if (node.IsReference)
            {
                node = ((TreeNodeRef)node).Reference;
            }
            var group = node.LinkedObject;
            this.SetUsersChoice(group, newState);
            IEnumerable<Tuple<SelectionGroup, bool>> toChange;
            if (!__cache.TryGetChangeSet(node, newState, out toChange))
            {
                var selGroups = _mapper.GetSelectedGroups();
                toChange = this.PropagateSelectionChangeBFS(group, newState, selGroups);
            }

            foreach (var tup in toChange)
            {
                // Each group in the change set gets its new state, and its tree node is yielded to
                // the caller.
                _mapper[tup.Item1].IsSelected = tup.Item2;
                yield return _mapper[tup.Item1];
            }

            __cache.Clear();
        }

        private IEnumerable<Tuple<SelectionGroup, bool>> PropagateSelectionChange(SelectionGroup group, bool newState, IEnumerable<SelectionGroup> selecedGroups)
        {
            // Recursive form of the propagation. It starts from the selected groups and discards
            // the whole result if any step fails.
            var recState = new SelectionState(selecedGroups);
            var success = this.PropagateSelectionChange(group, newState, ref recState);

            if (!success)
            {
                recState.Clear();
            }

            return recState.GetChangeSet();
        }

        private bool PropagateSelectionChange(SelectionGroup g, bool newState, ref SelectionState recState)
        {
            // A group already decided in this pass succeeds only if it was decided the same way,
            // which also stops cycles among relations.
            if (recState.IsDefined(g))
            {
                return newState == recState.IsSelected(g);
            }

            recState.SetState(g, newState);

            Log.WriteSuperVerbose("OccSelector.PropagateSelection for {0} -> {1}".FormatMe(g.Name, newState));
            foreach (var rel in g.Relations)
            {
                var mate = rel.GetMate(g);

                bool? newMateState;
                bool mateIsOptional;

                // The relation can reject the new state outright, and that fails the whole
                // propagation.
                if (!rel.DetermineMateState(g, newState, this.PreselectOptional, out newMateState, out mateIsOptional))
                {
                    return false;
                }

                // A mate the relation does not mark as optional must follow the relation's result;
                // an optional mate only receives a suggestion.
                var mateIsSuperior = !mateIsOptional;

                // real state regardless of preffered state
                var curMateState = recState.IsSelected(mate);

                // preferred state
                var recMateState = recState.GetPreferedState(mate);

                // non optional state passed
                var definedMateState = recState.IsDefined(mate) ? curMateState : (bool?)null;

                // user input
                var userMateState = mateIsSuperior ? null : GetUsersChoice(mate);

                // real optional state
                var relMateChoice = mateIsSuperior ? newMateState : null;

                // priority only
                if (definedMateState.HasValue)
                {
                    // An already decided mate conflicts only when the relation forces a different
                    // value; a suggestion never overrides a decision.
                    if (!relMateChoice.HasValue)
                    {
                        continue;
                    }

                    if (definedMateState.Value != relMateChoice.Value)
                    {
                        return false;
                    }

                    continue; // no change
                }

                // Priority for the mate's state: the forced value, then the user's choice, then
                // the relation's suggestion, then the preferred state, then the current state.
                // Example: for an optional mate the user set to false, a relation suggesting true
                // still yields false.
                var callerState = relMateChoice ?? userMateState ?? newMateState ?? recMateState ?? curMateState;

                if (callerState == curMateState)
                {
                    continue;
                }

                if (mateIsSuperior)
                {
                    // A forced mate is propagated on a copy of the state. The copy replaces the
                    // caller's state only on success, which is why the state is passed by ref.
                    var recChild = recState.CloneState();
                    if (!this.PropagateSelectionChange(mate, callerState, ref recChild))
                    {
                        return false;
                    }

                    recState = recChild;
                }
                else
                {
                    var recChildPref = recState.CloneState();
                    var recChildNotPref = recState.CloneState();

                    // An optional mate is tried both ways. If both succeed, only the preference is
                    // noted and the mate stays undecided. If exactly one succeeds, its state is
                    // adopted. If neither succeeds, propagation fails.
                    var doPreferedFork = this.PropagateSelectionChange(mate, callerState, ref recChildPref);
                    var doNotPreferedFork = this.PropagateSelectionChange(mate, !callerState, ref recChildNotPref);

                    if (doPreferedFork)
                    {
                        if (doNotPreferedFork)
                        {
                            recState.PreferState(mate, callerState);
                        }
                        else
                        {
                            recState = recChildPref;
                        }
                    }
                    else
                    {
                        if (doNotPreferedFork)
                        {
                            recState = recChildNotPref;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private IEnumerable<Tuple<SelectionGroup, bool>> PropagateSelectionChangeBFS(SelectionGroup group, bool newState, IEnumerable<SelectionGroup> selecedGroups)
        {
            var recState = new SelectionState(selecedGroups);
            // The changed group is fixed first and queued as the start of a breadth-first walk
            // over relations. On failure the state is cleared before its change set is read.
            recState.SetState(group, newState);
            IOpenList<SelectionGroup> openList = new OpenListBFS<SelectionGroup>();
            openList.Put(group);
            var success = this.PropagateSelectionChangeBFS(openList, recState);

            if (!success)
            {
                recState.Clear();
            }

            return recState.GetChangeSet();
        }

        private bool PropagateSelectionChangeBFS(IOpenList<SelectionGroup> openList, SelectionState recState)
        {
            SelectionGroup current;
            var closed = new HashSet<SelectionGroup>();
            // Takes groups until the open list returns null. A group's value is its decided state,
            // or else its preferred state, or else whether it was selected before the change.
            while ((current = openList.Take()) != null)
            {
                var value = recState.IsDefined(current) ? recState.IsSelected(current) : (recState.GetPreferedState(current) ?? recState.WasSelected(current));
                if (!PropagateSelectionChangeBFS_EvaluateNode(current, value, recState, openList, closed))
                {
                    return false;
                }
            }

            return true;
        }

        private bool PropagateSelectionChangeBFS_EvaluateNode(SelectionGroup g, bool newState, SelectionState recState, IOpenList<SelectionGroup> openList, HashSet<SelectionGroup> closeList)
        {
            Log.WriteSuperVerbose("OccSelector.PropagateSelectionBFS for {0} -> {1}".FormatMe(g.Name, newState));
            foreach (var rel in g.Relations)
            {
                var mate = rel.GetMate(g);

                bool? newMateState;
                bool mateIsOptional;

                if (!rel.DetermineMateState(g, newState, this.PreselectOptional, out newMateState, out mateIsOptional))
                {
                    return false;
                }

                var mateIsSuperior = !mateIsOptional;

                var curMateState = recState.IsSelected(mate);
                var recMateState = recState.GetPreferedState(mate);
                var definedMateState = recState.IsDefined(mate) ? curMateState : (bool?)null;
                var userMateState = mateIsSuperior ? null : GetUsersChoice(mate);
                var relMateChoice = mateIsSuperior ? newMateState : null;

                // A decided mate fails only against a differing forced value, as in the recursive
                // form.
                if (definedMateState.HasValue)
                {
                    if (!relMateChoice.HasValue || definedMateState.Value == relMateChoice.Value)
                    {
                        continue;
                    }

                    return false;
                }

                // Uses the same priority as the recursive form. Forced mates are decided here;
                // optional mates only get a preferred state.
                var newValue = relMateChoice ?? userMateState ?? newMateState ?? recMateState ?? curMateState;

                if (mateIsSuperior)
                {
                    recState.SetState(mate, newValue);
                }
                else
                {
                    recState.PreferState(mate, newValue);
                }

                // Only mates whose value differs from their current state are queued, and closed
                // groups are never requeued.
                if (newValue != curMateState)
                {
                    if (!closeList.Contains(mate))
                    {
                        openList.Put(mate);
                    }
                }

                // When a relation forces a mate, any stored user choice that disagrees is dropped
                // so it no longer outranks later suggestions. Example: checking A forces its
                // superior mate B to true; B's stored false is removed, and B is queued if it was
                // unchecked.
                if (relMateChoice != null)
                {
                    var mateUserChoice = GetUsersChoice(mate);
                    if (mateUserChoice != relMateChoice)
                    {
                        UnsetUsersChoice(mate);
                    }
                }
            }

            // A group is closed only after all of its relations have been handled.
            closeList.Add(g);

            return true;
        }
    }
}
