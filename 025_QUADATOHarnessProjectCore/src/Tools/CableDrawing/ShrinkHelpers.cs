using QUADATO.Harness.Common;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Primitives;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;

using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;

using Enums = QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
}
