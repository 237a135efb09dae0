/*
 * Gives nailboard occurrences one read-only box used for cable-drawing layout, so layout code can
 * size them through this interface alone.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;

using QUADATO.Harness.ProjectCore.Occurrences.Common2D;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces
{
    public interface IOccNCDBoundingBox
    {
        Box BoundingBoxForCDLayout { get; }
    }
}
