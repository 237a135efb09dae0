/*
 * Gives cable-drawing occurrences one read-only box, so callers can read an occurrence's extent
 * through this interface alone without knowing its concrete type.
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
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;



namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base
{
    public interface IOccBoundingBox
    {
        Box BoundingBox { get; }
    }
}
