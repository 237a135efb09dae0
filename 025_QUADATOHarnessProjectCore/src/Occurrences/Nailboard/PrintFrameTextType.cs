/*
 * Names the kinds of generated text a print frame can hold, a page number or a scale. PageNumber
 * is 0 and so the default.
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

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    public enum PrintFrameTextType
    {
        PageNumber,
        Scale
    }
}
