using System;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Graphics.Geometrics;

namespace QUADATO.Harness.Graphics.LoadContext
{
    /// <summary>Finds the style that shows a material of the library (the document supplies it).</summary>
    public interface IMaterialStyleResolver
    {
        Style GetStyleFromMaterialId(LoadingContext context, Tuple<Guid, GUIDVer> materialId, Guid neededStyleId);
    }
}
