/*
 * Keeps properties in a dictionary keyed by a PropID built from each property, so adding one whose
 * key matches an existing entry replaces it instead of throwing. Lookups by FLEX_PROPERTY turn the
 * enum into the same kind of key through PropDefArray.Instance.GetPropID. CreatePropertyList and
 * Clone both take Clone of each value: the first into an ordered PropertyList, the second into a
 * new collection under the same keys. A debugger proxy shows only the values.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Props.Collections
{
    [Serializable]
    [SerializedClass("propcoll")]
    [DebuggerTypeProxy(typeof(PropertyCollectionDebugProxy))]
    public class PropertyCollection : Dictionary<PropID, Property>, IReportable<Property>
    {
        public PropertyCollection()
        {
        }

        public PropertyCollection(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Uses the indexer setter, not Dictionary.Add, so a second property with an equal PropID
        /// overwrites the first instead of throwing.
        /// </summary>
        public void Add(Property P)
        {
            PropID propID = new PropID(P);
            this[propID] = P;
        }

        /// <summary>
        /// A null sequence is ignored. Duplicate keys inside the sequence follow Add, so the last
        /// one wins.
        /// </summary>
        public void AddRange(IEnumerable<Property> props)
        {
            if (props == null)
            {
                return;
            }

            foreach (var p in props)
            {
                Add(p);
            }
        }

        /// <summary>
        /// The getter returns null when the key is absent instead of throwing. The setter inserts a
        /// new entry or replaces an existing one.
        /// </summary>
        public Property this[FLEX_PROPERTY f]
        {
            get
            {
                var propId = PropDefArray.Instance.GetPropID(f);
                Property r = null;
                TryGetValue(propId, out r);
                return r;
            }

            set
            {
                var propId = PropDefArray.Instance.GetPropID(f);
                this[propId] = value;
            }
        }

        public bool Contains(Property P)
        {
            PropID ID = new PropID(P);
            return ContainsKey(ID);
        }

        public bool Contains(FLEX_PROPERTY fp)
        {
            return ContainsKey(PropDefArray.Instance.GetPropID(fp));
        }

        /// <summary>
        /// Does nothing when the property is absent. Otherwise the key is rebuilt from the stored
        /// property and that entry is removed.
        /// </summary>
        public void Remove(FLEX_PROPERTY fp)
        {
            Property pd = null;
            if (Contains(fp))
            {
                pd = this[fp];
                PropID pi = new PropID(pd);
                Remove(pi);
            }
        }

        public IEnumerable<Property> Iterator
        {
            get { return this.Values; }
        }

        #region IUpdateable<Property> Members

        /// <summary>
        /// Event to trigger "node data has been changed" action
        /// </summary>
        public event EventHandler DataChanged;

        /// <summary>
        /// Raises DataChanged with empty EventArgs. Nothing in this class calls it, so a caller has
        /// to invoke it after making changes.
        /// </summary>
        public void OnDataChange()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

        #endregion

        /// <summary>
        /// Returns properties as PropList
        /// </summary>
        public PropertyList CreatePropertyList()
        {
            var result = new PropertyList();
            foreach (var pair in Values)
            { 
                result.Add(pair.Clone());
            }

            return result;
        }

        public PropertyCollection Clone()
        {
            // Presized to the current count. The same key values are reused, and only the values
            // are cloned.
            var result = new PropertyCollection(this.Count);
            foreach (var pair in this)
                result.Add(pair.Key, pair.Value.Clone());
            return result;
        }

        /// <summary>
        /// Passes the pairs through the EmptyIfNull and WhereNotNull extensions, then keeps the
        /// values whose PropDef has IsUserDefined set.
        /// </summary>
        public IEnumerable<Property> GetUserDefinedProperties()
        {
            return
                this.EmptyIfNull().WhereNotNull().Select(kvp => kvp.Value).Where(p => p.PropDef.IsUserDefined);
        }
    }

    /// <summary>
    /// Debugger view that hides the dictionary wrapper: RootHidden makes the values appear directly
    /// as the collection's children.
    /// </summary>
    internal sealed class PropertyCollectionDebugProxy
    {
        private readonly PropertyCollection _propertyCollection;

        public PropertyCollectionDebugProxy(PropertyCollection propertyCollection)
        {
            _propertyCollection = propertyCollection;
        }

        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        public Dictionary<PropID, Property>.ValueCollection Properties => _propertyCollection.Values;
    }
}
