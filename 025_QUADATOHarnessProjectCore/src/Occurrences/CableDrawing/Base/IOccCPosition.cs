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
    /// <summary>
    /// default interface of occurrences that are ITranslatable with a parent in C drawing, that is used for layouting
    /// </summary>
    public interface IOccCPosition : ITranslatable
    {
        /// <summary>
        /// Typed as Vector3 although the drawing is 2D, so the position keeps the same type as the
        /// MathLib geometry.
        /// </summary>
        Vector3 Translation { get; set; }
    }
}
