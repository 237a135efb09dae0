/*
 * Keeps a two-way relation graph between objects identified by string IDs and walks it to pass
 * actions along. RelationHolder2 stores every link twice: under the master ID in one
 * RelationHolder, listing slave relations, and under the slave ID in another, listing master
 * relations. Its add and remove methods update both sides and stamp a fresh ModificationTag.
 * InvokeRelatedObjects starts at an ID, visits its masters and then its slaves, and lets each
 * target react through IRelationTarget. It then recurses from that target, gathering the returned
 * DynamicCommandItems. Visited state for a walk lives in two non-serialized fields, which are
 * reset only when a walk is initiated.
 */
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.DataStructures;
using QUADATO.Harness.Core.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Core.Relations
{
    /// <summary>
    /// Only the two mirrored holders are persisted; walk state and the tag are rebuilt or left at
    /// their defaults.
    /// </summary>
    [Serializable]
    [SerializedClass("relholder2")]
    public class RelationHolder2 : IDisposable
    {
        /// <summary>
        /// Key is a master ID; the value lists relation objects whose ID is a slave of that master.
        /// </summary>
        [Serialized("master")]
        RelationHolder _masterRel;
        /// <summary>
        /// Key is a slave ID; the value lists relation objects whose ID is a master of it, the
        /// mirror of _masterRel.
        /// </summary>
        [Serialized("slave")]
        RelationHolder _slaveRel;

        // because of the performance reasons, these are NEVER cloned 
        [NonSerialized]
        private List<DynamicCommandItem> _relActionItems;
        /// <summary>
        /// During a walk, maps each ID already visited to the keys (target ID plus type) of
        /// relations followed from it. The start ID also carries _initialRelationKey.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, HashSet<string>> _invokedRels;

        /// <summary>
        /// Evaluates to "INITIATOR_Temporary" and marks the ID that started the current walk.
        /// </summary>
        [NonSerialized]
        readonly string _initialRelationKey = BuildRelationKey("INITIATOR", RelationType.Temporary);
        /// <summary>
        /// Every mutating method replaces this with a new GUID in "N" format (32 hex digits), so
        /// callers can compare tags to detect changes. Clone does not carry it over.
        /// </summary>
        public string ModificationTag = string.Empty;

        /// <summary>
        /// Builds the visited-set key, for example "W1" with RelationType.Temporary gives
        /// "W1_Temporary".
        /// </summary>
        static string BuildRelationKey(string ID, RelationType type)
        {
            return ID + "_" + type.ToString();
        }

        public RelationHolder2()
        {
            _masterRel = new RelationHolder();
            _slaveRel = new RelationHolder();
        }

        public RelationHolder __masterRel { get { return _masterRel; } }
        public RelationHolder __slaveRel { get { return _slaveRel; } }

        /// <summary>
        /// The master is filed under the slave's ID and the slave under the master's ID, keeping
        /// both holders in step. A relation with the same ID and Type already listed is not added
        /// twice.
        /// </summary>
        public void AddRelation(IRelation master, IRelation slave)
        {
            UpdateModificationTag();
            _masterRel.AddRelation(master.ID, slave);
            _slaveRel.AddRelation(slave.ID, master);
        }

        /// <summary>
        /// For each master key and slave relation in relHolder, this finds the matching master
        /// relation (same ID and Type) in relHolder's slave holder and adds clones of both. It
        /// needs relHolder to be mirrored: a missing slave key or match makes First throw.
        /// </summary>
        public void AddRelations(RelationHolder2 relHolder)
        {
            UpdateModificationTag();
            foreach (var masterList in relHolder.__masterRel)
            {
                foreach (var slave in masterList.Value)
                {
                    // The slave holder's entry for this slave must contain a relation back to
                    // masterList.Key with the same Type.
                    var master = relHolder.__slaveRel[slave.ID].First(irel => irel.ID == masterList.Key && irel.Type == slave.Type);
                    AddRelation(master.Clone(), slave.Clone());
                }
            }
        }

        /// <summary>
        /// Removes the ID both in its role as a master and as a slave, together with every
        /// back-reference pointing to it.
        /// </summary>
        public void RemoveRelations(string ID)
        {
            RemoveRelations(ID, true);
            RemoveRelations(ID, false);
        }

        /// <summary>
        /// Both sides are matched using the master relation's Type.
        /// </summary>
        public void RemoveRelations(IRelation master, IRelation slave)
        {
            RemoveRelations(master.ID, slave.ID, master.Type);
        }

        /// <summary>
        /// After Dispose the holders are null and the call does nothing; the tag is updated only
        /// past this check.
        /// </summary>
        public void RemoveRelations(string ID, bool isMaster)
        {
            if (_slaveRel == null || _masterRel == null)
                return;

            UpdateModificationTag();
            if (isMaster)
            {
                // The list is captured before its key is dropped, so the counterparts can still be
                // visited to remove their back-references of every type.
                List<IRelation> slaveRels = _masterRel[ID];
                _masterRel.RemoveRelations(ID);
                if (slaveRels != null)
                {
                    foreach (IRelation rel in slaveRels)
                        _slaveRel.RemoveRelations(rel.ID, ID);
                }
            }
            else
            {
                // Mirror of the master branch: each master loses its entries pointing to this
                // slave.
                List<IRelation> masterRels = _slaveRel[ID];
                _slaveRel.RemoveRelations(ID);
                if (masterRels != null)
                {
                    foreach (IRelation rel in masterRels)
                        _masterRel.RemoveRelations(rel.ID, ID);
                }
            }
        }

        /// <summary>
        /// Removes only links of the given type; other types between the same pair stay.
        /// </summary>
        public void RemoveRelations(string masterID, string slaveID, RelationType type)
        {
            UpdateModificationTag();
            _masterRel.RemoveRelations(masterID, slaveID, type);
            _slaveRel.RemoveRelations(slaveID, masterID, type);
        }

        /// <summary>
        /// Removes every link between the pair, whatever its type, on both sides.
        /// </summary>
        public void RemoveRelations(string masterID, string slaveID)
        {
            UpdateModificationTag();
            _masterRel.RemoveRelations(masterID, slaveID);
            _slaveRel.RemoveRelations(slaveID, masterID);
        }

        /// <summary>
        /// Returns the relations filed under masterID in _masterRel, meaning its slaves; an unknown
        /// ID yields an empty sequence.
        /// </summary>
        public IEnumerable<IRelation> GetSlaves(string masterID, bool cloneRel = false)
        {
            return GetRelations(_masterRel, masterID, cloneRel);
        }

        /// <summary>
        /// Filters to a single relation type; the read-only view is not cloned.
        /// </summary>
        public IEnumerable<IRelation> GetSlaves(string masterID, RelationType type)
        {
            return GetRelations(_masterRel, masterID, false).Where(r => r.Type == type);
        }

        /// <summary>
        /// An empty type array matches nothing and so yields an empty sequence.
        /// </summary>
        public IEnumerable<IRelation> GetSlaves(string masterID, params RelationType[] type)
        {
            return GetRelations(_masterRel, masterID, false).Where(r => type.Contains(r.Type));
        }

        /// <summary>
        /// Reads _slaveRel, so the result holds the masters of slaveID.
        /// </summary>
        public IEnumerable<IRelation> GetMasters(string slaveID, bool cloneRel = false)
        {
            return GetRelations(_slaveRel, slaveID, cloneRel);
        }

        public IEnumerable<IRelation> GetMasters(string slaveID, RelationType type)
        {
            return GetRelations(_slaveRel, slaveID, false).Where(r => r.Type == type);
        }

        public IEnumerable<IRelation> GetMasters(string slaveID, params RelationType[] type)
        {
            return GetRelations(_slaveRel, slaveID, false).Where(r => type.Contains(r.Type));
        }

        /// <summary>
        /// Without cloning this returns a read-only view of the live list, so later changes show
        /// through it. With cloning the Select is deferred, so each enumeration produces fresh
        /// clones.
        /// </summary>
        static IEnumerable<IRelation> GetRelations(RelationHolder holder, string id, bool cloneRelations)
        {
            if (holder == null)
                return Enumerable.Empty<IRelation>();

            if (holder.TryGetValue(id, out var relList))
            {
                return cloneRelations ? relList.Select(rel => rel.Clone()) : relList.AsReadOnly();
            }

            return Enumerable.Empty<IRelation>();
        }

        /// <summary>
        /// Invokes all necessary methods (according to given relation or meets ID) over related objects via given relation action.
        /// </summary>
        /// <param name="source">Class that invokes the action.</param>
        /// <summary>As the full form, without data and without the snapshot (the short calls of 017/021/025).</summary>
        public List<DynamicCommandItem> InvokeRelatedObjects(object source, string ID, RelationAction action)
            => InvokeRelatedObjects(source, ID, action, null, false);

        /// <summary>As the full form, without the snapshot.</summary>
        public List<DynamicCommandItem> InvokeRelatedObjects(object source, string ID, RelationAction action, object data)
            => InvokeRelatedObjects(source, ID, action, data, false);

        /// <summary>
        /// Public entry point: the source is both the original and the previous invoker, no invoker
        /// is forced, and initiate is true, so walk state is reset first.
        /// </summary>
        public List<DynamicCommandItem> InvokeRelatedObjects(object source, string ID, RelationAction action, object data, bool useSnapshot)
        {
            return InvokeRelatedObjects(source, null, source, ID, action, data, XSwitch.InvokeRelatedObjects, true, useSnapshot);
        }

        /// <summary>
        /// Runs the same walk, but each target builds an internal snapshot instead of receiving a
        /// signal, and the collected items are discarded.
        /// </summary>
        public void CreateInternalSnaphotInObjects(object source, string ID, RelationAction action, object data)
        {
            BuildSnapshot(source, ID, action, data, true);
        }

        /// <summary>
        /// Only key presence is checked; a key whose list was set empty through AssignRelations
        /// still counts.
        /// </summary>
        public bool HasRelations(string ID)
        {
            return _masterRel.Contains(ID) || _slaveRel.Contains(ID);
        }

        /// <summary>
        /// Both holders are renamed with the same old-to-new map, so keys and the IDs stored in
        /// relations stay consistent.
        /// </summary>
        public void ReNumber(Dictionary<string, string> oldNewHash)
        {
            UpdateModificationTag();
            _slaveRel.ReNumber(oldNewHash);
            _masterRel.ReNumber(oldNewHash);
        }

        /// <summary>
        /// Yields one (master ID, slave ID) pair per stored relation.
        /// </summary>
        public StringPairList DumpMasterSlaveRelations()
        {
            StringPairList pairList = new StringPairList();
            foreach (var rls in _masterRel)
                foreach (var rel in rls.Value)
                    pairList.Add(new StringPair(rls.Key, rel.ID));
            return pairList;
        }

        /// <summary>
        /// Yields one (slave ID, master ID) pair per stored relation, read from the mirrored
        /// holder.
        /// </summary>
        public StringPairList DumpSlaveMasterRelations()
        {
            StringPairList pairList = new StringPairList();
            foreach (var rls in _slaveRel)
                foreach (var rel in rls.Value)
                    pairList.Add(new StringPair(rls.Key, rel.ID));
            return pairList;
        }

        /// <summary>
        /// Deep-copies both holders. The copy's ModificationTag starts as the empty string and it
        /// has no walk state.
        /// </summary>
        public RelationHolder2 Clone()
        {
            var obj = new RelationHolder2();
            obj._masterRel = _masterRel.Clone();
            obj._slaveRel = _slaveRel.Clone();

            return obj;
        }

        void UpdateModificationTag()
        {
            ModificationTag = Guid.NewGuid().ToString("N");
        }

        /// <summary>
        /// Builds internal snapshots of related objects (according to given relation or meets ID) via given relation action.
        /// </summary>
        void BuildSnapshot(object source, string ID, RelationAction action, object data, bool initiate)
        {
            InvokeRelatedObjects(source, null, source, ID, action, data, XSwitch.BuildSnapshot, initiate, false);
        }

        /// <summary>
        /// Invokes all necessary methods (according to given relation or meets ID) over related objects via given relation action.
        /// </summary>
        /// <param name="forcedInvoker">Null - no particular invoker.</param>
        List<DynamicCommandItem> InvokeRelatedObjects(object origInvoker, object forcedInvoker, object prevInvoker, string ID, RelationAction action, object data, XSwitch todo, bool initiate, bool useSnapshot)
        {
            // Only the outer call initiates; recursive calls pass false, so the whole walk shares
            // one visited map and one result list.
            if (initiate)
            {
                _invokedRels = new Dictionary<string, HashSet<string>>();
                _invokedRels.KeyHashSetSafeAdd(ID, _initialRelationKey);
                _relActionItems = new List<DynamicCommandItem>();
            }
           
            // first take all masters, then all slaves and add them to _relActionItems and _invokedRels
            List<IRelation> masters = GetMasters(ID).ToList();
            // ToList copies the live lists, so relation changes made by targets during the walk do
            // not disturb these loops.
            List<IRelation> slaves = GetSlaves(ID).ToList();

            // all masters
            foreach (IRelation rel in masters)
            {
                // avoid invoking from the opposite side - there is really no point in doing so
                if (_invokedRels.ContainsKey(rel.ID) && _invokedRels[rel.ID].Contains(_initialRelationKey))
                    continue;

                // stop infinite loop
                if (_invokedRels.ContainsKey(ID) && _invokedRels[ID].Contains(BuildRelationKey(rel.ID, rel.Type)))
                    continue;

                // Example: a walk from A with slave B of type Temporary records {A:
                // INITIATOR_Temporary, B_Temporary}. At B, its master A is then skipped because A
                // holds the initiator key.
                _invokedRels.KeyHashSetSafeAdd(ID, BuildRelationKey(rel.ID, rel.Type));
                InvokeMethod(origInvoker, forcedInvoker, prevInvoker, rel, action, data, todo, useSnapshot);
            }
            

            // The visited map is shared with the master loop, so a target reached from this ID
            // with the same ID and type is invoked only once.
            foreach (IRelation rel in slaves)
            {
                // avoid invoking from the opposite side - there is really no point in doing so
                if (_invokedRels.ContainsKey(rel.ID) && _invokedRels[rel.ID].Contains(_initialRelationKey))
                    continue;

                // stop infinite loop
                if (_invokedRels.ContainsKey(ID) && _invokedRels[ID].Contains(BuildRelationKey(rel.ID, rel.Type)))
                    continue;

                _invokedRels.KeyHashSetSafeAdd(ID, BuildRelationKey(rel.ID, rel.Type));
                InvokeMethod(origInvoker, forcedInvoker, prevInvoker, rel, action, data, todo, useSnapshot);
            }

            // Returns the shared list, which accumulates across the whole walk; the next initiated
            // walk replaces it.
            return _relActionItems;
        }

        /// <summary>
        /// Does nothing unless the relation supports the action or RelationAction.All, in which
        /// case it also skips the recursion.
        /// </summary>
        void InvokeMethod(object origInvoker, object forcedInvoker, object prevInvoker, IRelation rel, RelationAction action, object data, XSwitch todo, bool useSnapshot)
        {
            bool invokeRel = true;
            // explicit check OR when All specified
            if (rel.RelationSupportedActions.Contains(action) || rel.RelationSupportedActions.Contains(RelationAction.All))
            {
                object newInvoker;
                object newData;
                RelationAction newAction;
                List<DynamicCommandItem> items = new List<DynamicCommandItem>();
                // The related object must implement IRelationTarget or the cast throws. The target
                // returns the invoker, action and data to use for the next step.
                if (todo == XSwitch.InvokeRelatedObjects)
                    items = ((IRelationTarget)rel.GetObject()).SendSignal(origInvoker, forcedInvoker, prevInvoker, action, this, data, out newInvoker, out invokeRel, out newAction, out newData, useSnapshot);
                else
                    ((IRelationTarget)rel.GetObject()).InternalSnaphotCreate(origInvoker, forcedInvoker, prevInvoker, action, this, data, out newInvoker, out invokeRel, out newAction, out newData);

                // SendSignal may return null, and the snapshot path leaves the list empty, so
                // nothing is added in those cases.
                if (items != null)
                    _relActionItems.AddRange(items);

                // The target can stop further propagation through invokeRel or by returning
                // RelationAction.Nothing. Otherwise the walk continues from the related object with
                // its chosen invoker, action and data.
                if ((invokeRel) && (newAction != RelationAction.Nothing))
                    InvokeRelatedObjects(origInvoker, newInvoker, rel.GetObject(), rel.ID, newAction, newData, todo, false, useSnapshot);
            }
        }

        /// <summary>
        /// Clears the dictionaries before dropping them. Afterwards only RemoveRelations(ID,
        /// isMaster) checks for the null holders.
        /// </summary>
        public void Dispose()
        {
            _masterRel.Clear();
            _slaveRel.Clear();

            _slaveRel = null;
            _masterRel = null;
            _relActionItems = null;
            _invokedRels = null;
        }

        // used to set whether perform an action of just update snapshot
        public enum XSwitch
        {
            InvokeRelatedObjects = 0,
            BuildSnapshot = 1
        }
    }

    /// <summary>
    /// A RelationList treats two relations as the same when their ID and Type match.
    /// </summary>
    [SerializedClass("irellst")]
    public class RelationList : List<IRelation>
    {
        
        public RelationList():base()
        {
        }

        public RelationList(IEnumerable<IRelation> ir) : base(ir)
        {
        }

        public RelationList Clone()
        {
            // Each relation is cloned, so the copy shares no IRelation objects with the original.
            return new RelationList(this.Select(rel => rel.Clone()));
        }

        public bool ContainsRelation(IRelation rel)
        {
            var id = rel.ID;
            var type = rel.Type;

            // Other fields of IRelation are ignored in the match.
            return this.Any(r => r.Type == type && r.ID == id);
        }
    }

    /// <summary>
    /// Holds a pair of master and slave lists; the constructor stores the given list references as
    /// they are.
    /// </summary>
    public class RelSnapshot
    {
        List<IRelation> _slaves;
        List<IRelation> _masters;

        public List<IRelation> Slaves { get { return _slaves; } set { _slaves = value; } }
        public List<IRelation> Masters { get { return _masters; } set { _masters = value; } }

        public RelSnapshot(List<IRelation> masters, List<IRelation> slaves)
        {
            this._slaves = slaves;
            this._masters = masters;
        }
    }

    /// <summary>
    /// Maps an object ID to its RelationList. The three removal overloads drop a key once its list
    /// becomes empty.
    /// </summary>
    [Serializable]
    [SerializedClass("relholder")]
    public class RelationHolder : IEnumerable<KeyValuePair<string, RelationList>>
    {
        [Serialized("dict")]
        protected Dictionary<string, RelationList> _rels;

        public RelationHolder()
        {
            _rels = new Dictionary<string, RelationList>();
        }

        /// <summary>
        /// Checks whether holder contains any relations (master or slave) of given object.
        /// </summary>
        public bool Contains(string ID)
        {
            // do not use any other method!
            return _rels.ContainsKey(ID);
        }

        public bool TryGetValue(string id, out RelationList relList)
        {
            return _rels.TryGetValue(id, out relList);
        }

        /// <summary>
        /// Adds new relation of given master object. 
        /// </summary>
        /// <param name="master">ID of object.</param>
        /// <param name="relation">Relation to add.</param>
        public virtual void AddRelation(string master, IRelation relation)
        {
            RelationList relList;
            // The list is created on the first relation added for a master.
            if (!_rels.TryGetValue(master, out relList))
                _rels[master] = relList = new RelationList();

            if (!relList.ContainsRelation(relation))
                relList.Add(relation);
        }

        /// <summary>
        /// Sets all relations of given master object to given union.
        /// </summary>
        /// <param name="master">ID of object.</param>
        /// <param name="relations">Union of all relations.</param>
        public virtual void AssignRelations(string master, List<IRelation> relations)
        {
            // Replaces the whole list without a duplicate check; an empty argument leaves an empty
            // entry under the key.
            _rels[master] = new RelationList(relations);
        }

        public virtual void RemoveRelations(string master)
        {
            _rels.Remove(master);
        }

        /// <summary>
        /// Removes relation with given master and slave.
        /// </summary>
        /// <param name="master">Master ID of removed relation.</param>
        /// <param name="slave">Slave ID.</param>
        public virtual void RemoveRelations(string master, string slave)
        {
            // An unknown master is a no-op.
            if (!_rels.ContainsKey(master))
                return;

            var rels = _rels[master];
            // The loop walks backwards so RemoveAt does not shift an unvisited item into the
            // current index.
            for (int i = rels.Count - 1; i >= 0; i--)
            {
                if (rels[i].ID == slave)
                    rels.RemoveAt(i);
            }

            // nothing left
            if (_rels[master].Count == 0)
                _rels.Remove(master);
        }

        /// <summary>
        /// Removes every relation of the given type from the master, whatever its target ID.
        /// </summary>
        public virtual void RemoveRelations(string master, RelationType type)
        {
            if (!_rels.ContainsKey(master))
                return;

            var rels = _rels[master];
            for (int i = rels.Count - 1; i >= 0; i--)
            {
                if (rels[i].Type == type)
                    rels.RemoveAt(i);
            }

            // nothing left
            if (_rels[master].Count == 0)
                _rels.Remove(master);
        }

        /// <summary>
        /// Removes only relations that match both the slave ID and the type.
        /// </summary>
        public virtual void RemoveRelations(string master, string slave, RelationType type)
        {
            if (!_rels.ContainsKey(master))
                return;

            var rels = _rels[master];
            for (int i = rels.Count - 1; i >= 0; i--)
            {
                if (rels[i].ID == slave && rels[i].Type == type)
                    rels.RemoveAt(i);
            }

            // nothing left
            if (_rels[master].Count == 0)
                _rels.Remove(master);
        }

        public virtual void Clear()
        {
            _rels.Clear();
        }

        public void ReNumber(Dictionary<string, string> oldNewHash)
        {
            // Keys are rebuilt into a new dictionary, and relation IDs are renamed in place on the
            // existing objects. With {"A"→"X"}, entry A:[B] becomes X:[B] and C:[A] becomes C:[X].
            // Two keys mapping to the same new key make Add throw.
            Dictionary<string, RelationList> newRels = new Dictionary<string, RelationList>();
            foreach (var kvp in _rels)
            {
                if (oldNewHash.ContainsKey(kvp.Key))
                    newRels.Add(oldNewHash[kvp.Key], kvp.Value);
                else
                    newRels.Add(kvp.Key, kvp.Value);

                foreach (var r in kvp.Value)
                {
                    if (oldNewHash.ContainsKey(r.ID))
                        r.ID = oldNewHash[r.ID];
                }
            }
            _rels = newRels;
        }

        /// <summary>
        /// Each list is cloned through RelationList.Clone, so relation objects are not shared with
        /// the source.
        /// </summary>
        public RelationHolder Clone()
        {
            var rh = new RelationHolder();
            rh._rels = new Dictionary<string, RelationList>();

            foreach (var kvp in _rels)
                rh._rels.Add(kvp.Key, kvp.Value.Clone());

            return rh;
        }

        /// <summary>
        /// Returns null for an unknown ID, otherwise the live list, so edits go straight into the
        /// holder.
        /// </summary>
        public List<IRelation> this[string ID]
        {
            get
            {
                if (_rels.ContainsKey(ID))
                    return _rels[ID];
                else
                    return null;
            }
        }

        #region IEnumerable<KeyValuePair<string,RelationList>> Members

        public IEnumerator<KeyValuePair<string, RelationList>> GetEnumerator()
        {
            return _rels.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _rels.GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Counts IDs (keys), not individual relations.
        /// </summary>
        public int Count
        {
            get { return _rels.Count; }
        }
    }
}
