/*
 * Describes a designer occurrence that carries a 3D path point, a sequence of FlatPoint values and
 * four orientation pairs, along with a FoldType classifying the point. All members are read-only,
 * so consumers can inspect the geometry but cannot change it through this interface.
 */
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Library;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Interpolation.Flat;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.IO;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.ProjectCore.Occurrences.Drawing;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.Core.Commands.Events;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.Core.Tasks;

namespace QUADATO.Harness.ProjectCore {
    public interface IFlatPoint : IDesignerOccurrence {
        Point3 PathPoint { get; }
        /// <summary>
        /// Exposed only as IEnumerable, so callers that need a count or several passes should copy
        /// it into a list first.
        /// </summary>
        IEnumerable<FlatPoint> FlatPoints { get; }
        Vector3Pair OrientationRnd { get; }
        Vector3Pair BaseOrientation { get; }
        Vector3Pair OrientationIn { get; }
        Vector3Pair OrientationOut { get; }
        FoldType PointType { get; }
    }
}
