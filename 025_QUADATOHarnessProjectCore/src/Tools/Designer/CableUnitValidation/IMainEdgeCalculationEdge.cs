/*
 * Wraps an edge used in main-edge calculation and exposes the wrapped instance. The type parameter
 * is covariant, so a wrapper of a derived edge type can be used where a base edge type is
 * expected.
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
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation
{
    public interface IMainEdgeCalculationEdge<out TCuEdge>
    {
        TCuEdge Instance { get; }
    }
}
