/*
 * Extends the nailboard dimension contract with one settable flag, ShowLines, for dimensions that
 * can draw lines. Every text and font member comes from the base interface.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;

using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Core.Props.Collections;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces
{
    public interface IOccNDimensionWithLines : IOccNDimension
    {
        bool ShowLines { get; set; }


    }
}
