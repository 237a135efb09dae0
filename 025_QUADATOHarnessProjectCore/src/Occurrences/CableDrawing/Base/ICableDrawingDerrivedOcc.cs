/*
 * Declares the contract for cable-drawing occurrences that are derived from another occurrence. It
 * joins the two base occurrence interfaces and adds one step for copying properties.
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
    public interface ICableDrawingDerrivedOcc : ICableDrawingOccurrence, IDerivedDrawingOccurrence
    {
        /// <summary>
        /// Copies properties from the given source occurrence into this occurrence.
        /// </summary>
        void CopyProperties(BaseOccurrence sourceOccurrence);
    }
}
