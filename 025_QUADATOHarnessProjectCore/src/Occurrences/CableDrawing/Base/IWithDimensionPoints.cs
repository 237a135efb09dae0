/*
 * Adds dimensioning data on top of keypoints. It holds a map from each dimension point type
 * (center, left, right, dimension point, free text) to a position, and a dimension width.
 */
using System.Collections.Generic;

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
    public interface IWithDimensionPoints : IWithKeypoints
    {
        Dictionary<DimensionPointType, Point3> DimensionPoints { get; }
        float DimensionWidth { get; }
    }
}
