/*
 * Holds a list of links to library entities, filled from GUID/version entries, and resolves each
 * entity from the library provider only when it is first needed. Setting GUIDVerLinkEntries
 * rebuilds the entry list with one placeholder EntityLinkEntry per GUID/version entry, so both
 * lists share indexes. The indexer, enumeration and GetLinksFlattened all go through LoadEntity,
 * which fetches the part and creates the entity through LibEntityFactory only while the entry's
 * Entity is still null. GetLinksFlattened replaces accessory-list entries with the links of their
 * part, scaled by the link's unit count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.LibEntities;

namespace QUADATO.Harness.Core.LibEntities
{
    /// <summary>
    /// Creates one EntityLinkList in the constructor and exposes that same instance through Links,
    /// which has no setter, so callers fill and clear it in place.
    /// </summary>
    public class LibEntLinkHolder
    {
        #region Fields

        private EntityLinkList _links;

        #endregion Fields

        /// <summary>
        /// Instantiates the object
        /// </summary>
        public LibEntLinkHolder()
        {
            _links = new EntityLinkList();
        }

        #region Public Accessor Methods

        /// <summary>
        /// Link list
        /// </summary>
        public EntityLinkList Links
        {
            get { return _links; }
        }

        #endregion Public Accessor Methods
    }
    public class EntityLinkList : System.Collections.Generic.IEnumerable<EntityLinkEntry>
    {

        #region Fields
        /// <summary>
        /// _links and _gvLinks are read at the same index in LoadEntity and GetLinksFlattened, so
        /// they must stay the same length and order.
        /// </summary>
        private List<EntityLinkEntry> _links;
        private List<GUIDVerLinkEntry> _gvLinks;
        #endregion

        #region Contructor

        public EntityLinkList()
        {
            _links = new List<EntityLinkEntry>();
            _gvLinks = new List<GUIDVerLinkEntry>();
        }

        #endregion

        #region Methods
        /// <summary>
        /// Counts only _links.
        /// </summary>
        public int Count { get { return _links.Count; } }

        /// <summary>
        /// Returns the entry at index after trying to resolve its entity; if the provider finds no
        /// part, Entity stays null.
        /// </summary>
        public EntityLinkEntry this[int index] { get { return LoadEntity(index); } }

        #endregion

        #region Public Properties

        public List<GUIDVerLinkEntry> GUIDVerLinkEntries
        {
            get { return _gvLinks; }
            // Stores the given list itself rather than a copy, then rebuilds _links with Type and
            // Count_Unit taken from each entry and Entity set to null. Items added to that list
            // later get no matching entry in _links.
            set
            {
                _gvLinks = value;
                _links.Clear();
                foreach (GUIDVerLinkEntry l in value)
                    _links.Add(new EntityLinkEntry(null, l.Type, l.Count_Unit));
            }
        }
        #endregion

        #region Public Methods
        public void Clear()
        {
            _links.Clear();
            _gvLinks.Clear();
        }
        #endregion

        /// <summary>
        /// Looks up the part only while Entity is null, using the GUID and version at the same
        /// index. If the provider returns null, the entry stays unresolved and the lookup runs
        /// again on the next access.
        /// </summary>
        private EntityLinkEntry LoadEntity(int index)
        {
            EntityLinkEntry link = _links[index];
            if (link.Entity == null)
            {
                GUIDVerLinkEntry gl = _gvLinks[index];
                var part = LibrarySystem.Provider.GetPart(gl.GUID, gl.Version);
                if (part != null)
                {
                    link.Entity = LibEntityFactory.CreateInstance(part);
                }
            }

            return link;
        }

        #region IEnumerable<EntityLinkEntry> Members

        /// <summary>
        /// Non-accessory or unresolved entries contribute their own GUID/version entry, which is
        /// skipped if missing or null. AccessoryList entries are replaced by the links of their
        /// library part.
        /// </summary>
        public List<GUIDVerLinkEntry> GetLinksFlattened()
        {
            List<GUIDVerLinkEntry> output = new List<GUIDVerLinkEntry>();
            for (int i = 0; i < _links.Count; i++)
            {
                if (_links[i].Entity == null)
                    LoadEntity(i);

                if (_links[i].Entity == null || _links[i].Entity.CategoryType != CategoryType.AccessoryList)
                {
                    if (_gvLinks.Count > i && _gvLinks[i] != null)
                        output.Add(_gvLinks[i]);
                }
                else
                {
                    //we must preload accessories...
                    var acc_part = LibrarySystem.Provider.GetPart(_links[i].Entity.GuidVer);
                    if (acc_part != null)
                    {
                        // Count_Unit is truncated to int, so 2.7 becomes 2, and any value up to 1
                        // adds the accessory links once, unscaled.
                        int acc_units = (int)_links[i].Count_Unit;
                        if (acc_units <= 1)
                        {
                            output.AddRange(acc_part.Links);
                        }
                        else
                        {
                            //for subassemblies i must add count for each part in the set

                            foreach (var subpart in acc_part.Links.Where(p => p.Unit <= 0))
                                subpart.Count_Unit *= acc_units;

                            // Example with acc_units 3: links with Unit <= 0 had Count_Unit
                            // tripled on the link objects themselves and are added once, while
                            // links with Unit > 0 are added here and twice more in the loop, three
                            // copies in total.
                            output.AddRange(acc_part.Links);

                            var parts_with_unit = acc_part.Links.Where(p => p.Unit > 0);
                            for (int j = 0; j < acc_units - 1; j++)
                            {
                                output.AddRange(parts_with_unit);
                            }
                        }
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Resolves every entry before handing out the enumerator of _links, so iteration sees an
        /// entity wherever the provider found one.
        /// </summary>
        public IEnumerator<EntityLinkEntry> GetEnumerator()
        {
            for (int i = 0; i < _links.Count; i++)
            {
                LoadEntity(i);
            }
            return _links.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
        #endregion
    }
    /// <summary>
    /// Entity may be null until EntityLinkList.LoadEntity resolves it.
    /// </summary>
    public class EntityLinkEntry
    {
        public EntityLinkEntry(LibEntity e, LinkType type, double countunit)
        {
            Type = type;
            Entity = e;
            Count_Unit = countunit;
        }
        public LinkType Type { get; set; }

        public LibEntity Entity { get; set; }

        public double Count_Unit { get; set; }
    }
}
