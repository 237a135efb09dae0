// The library's storage logic that 017's platform geometry import asks for a
// part's stored dimensions (Cmd3DImportGeometryFromP8R, inside a transaction of a library that is an
// ITransactionProvider). The libraries here (XML, memory, SQL Server tables HxParts/HxCategories/HxChunks/
// HxAppearances) keep no dimensions of a part, so there are none to give.
using System.Data;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.StdProviders.SqlCommon.SqlHelpers
{
    public static class StorageLogicBase
    {
        /// <summary>The part's stored dimensions; null when the library keeps none for it.</summary>
        public static Vector3? GetDimensions(GUIDVer partGuidVer, IDbTransaction transaction)
        {
            return null;
        }
    }
}
