/*
 * Two collections of GenericPart. One is a dictionary keyed by each part's GUID and version that
 * ignores repeated adds. The other is a plain list with an optional initial capacity. Only the
 * dictionary exposes the reportable iterator and DataChanged.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.LibEntities;
namespace QUADATO.Harness.Core.Library.Collections
{
    #region GenericPartDict
    public class GenericPartDict : Dictionary<QUADATO.Harness.Core.Common.GUIDVer, GenericPart>, QUADATO.Harness.Core.Interfaces.IReportable<GenericPart>, IAddable<GenericPart>
    {
        /// <summary>
        /// A second part with the same GuidVer is silently ignored, so the first one stays; no
        /// event is raised.
        /// </summary>
        public void Add(GenericPart p)
        {
            if (!this.ContainsKey(p.GuidVer))
                base.Add(p.GuidVer, p);
        }

        public bool Contains(string guid, int version)
        {
            // Builds a temporary key, so this relies on GUIDVer equality rather than reference
            // identity.
            return this.ContainsKey(new QUADATO.Harness.Core.Common.GUIDVer(guid, version));
        }

        /// <summary>
        /// A live view of the dictionary values.
        /// </summary>
        public IEnumerable<GenericPart> Iterator { get { return this.Values; } }
        public event EventHandler DataChanged;
        public void OnDataChange()
        {
            if (DataChanged != null)
                DataChanged(this, new EventArgs());
        }

    }
    #endregion

    #region GenericPartList
    public class GenericPartList : List<GenericPart>, IAddable<GenericPart>
    {
        public GenericPartList() { }
        public GenericPartList(int capacity) : base(capacity)
        { }
    }
    #endregion
}
