/*
 * Names what a loop drawing is built from: a bundle, a wire or a cable. Bundle is the zero
 * default.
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

namespace QUADATO.Harness.ProjectCore.Tools.Flex2DDrawings
{
    public enum LoopDrawingType
    {
        Bundle,
        Wire,
        Cable
    }
}
