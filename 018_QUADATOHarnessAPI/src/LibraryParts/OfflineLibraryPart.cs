/*
 * General library part built only from a GUID and version reference, with no typed entity data and
 * no views.
 */
using System.Collections.Generic;
using core = QUADATO.Harness.Core;
using libPart = QUADATO.Harness.Core.Library;
using LibEntities = QUADATO.Harness.Core.LibEntities;
using DataStructures = QUADATO.Harness.API.DataStructures;

// ReSharper disable All

namespace QUADATO.Harness.API.LibraryParts
{
    /// <summary>
    /// Defines most general library parts.
    /// </summary>
    public class OfflineLibraryPart : BaseLibraryPart
    {
        internal OfflineLibraryPart(libPart.GUIDVerLinkEntry guidVerLink) : base(guidVerLink) { }

        internal OfflineLibraryPart(core.Common.GUIDVerClass guidVerClass) : base(guidVerClass) { }

        /// <summary>
        /// Always null, never an empty list, so callers must check for null before enumerating the
        /// views.
        /// </summary>
        public override List<DataStructures.LibPartViewInfo> Views => null;
    }
}
