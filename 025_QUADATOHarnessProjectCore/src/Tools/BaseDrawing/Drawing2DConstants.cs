/*
 * Holds shared constants for 2D drawing. ArcPointsUnset is -1 and marks an arc point count that
 * has not been set, since no real count is negative.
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

namespace QUADATO.Harness.ProjectCore.Tools.BaseDrawing
{
    public static class Drawing2DConstants
    {
        public const int ArcPointsUnset = -1;

    }
}
