/*
 * Extends the user-bendable control path contract with the two pins a path connects. Both are
 * read-only, so layout code can reach a path's end pins through this interface alone.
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
    public interface IUserBendableConnectableControlPath : IUserBendableControlPath
    {
        OccCPin StartPin { get; }
        OccCPin EndPin { get; }
    }
}
