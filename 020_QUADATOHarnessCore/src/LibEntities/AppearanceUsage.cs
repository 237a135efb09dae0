/*
 * Holds a serialized reference to an appearance: its id, an optional version and whether it is a
 * material. AppearanceList is a serialized list of these references. ToString joins the id text
 * and the version.
 */
using QUADATO.Harness.Common.Persistence;
using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.Core.LibEntities
{
    [SerializedClass("apeusage")]
    public class AppearanceUsage
    {
        [Serialized("mat", true)]
        public bool IsMaterial = false;
        [Serialized("id", true)]
        public Guid Id = default(Guid);
        [Serialized("ver", true)]
        public int? Version = null;

        public override string ToString()
        {
            // A null Version adds an empty string when concatenated, so unversioned entries give
            // just the id text.
            return GuidUtils.GUIDtoString(Id) + Version;
        }
    }

    [SerializedClass("apeusagelist")]
    public class AppearanceList : List<AppearanceUsage>
    {
        public AppearanceList() { }

        public AppearanceList(int capacity):base(capacity) { }

        public AppearanceList(IEnumerable<AppearanceUsage> collection): base(collection) { }

        /// <summary>
        /// Internal shortcut that appends an entry with Version left null.
        /// </summary>
        internal void Add(Guid g, bool isMaterial)
        {
            Add(new AppearanceUsage() { Id = g, IsMaterial = isMaterial });
        }
    }
}
