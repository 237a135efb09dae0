/*
 * Gives occurrences backed by library parts a way to query part number data. It covers the current
 * supplier, the first internal and cross-reference numbers, an ERP number, all providers of a
 * given PartnameType, and alternative parts as GUIDVerClass entries.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.IO;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore {
    public interface ILibraryPart : IOccurrence {
        PartnameValue GetCurrentSupplier();
        PartnameValue GetFirstInternalNr();
        PartnameValue GetFirstCrossReferenceNr();
        string GetERPNumber();
        List<PartnameValue> GetPartProvider(PartnameType type);
        List<GUIDVerClass> GetAlternativeParts();
    }
}
