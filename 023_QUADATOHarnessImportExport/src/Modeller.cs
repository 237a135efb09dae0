/*
 * Declares a public class that holds no state. Its only member is a parameterless constructor that
 * does nothing, so creating an instance has no side effects.
 */
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.SymbolDerivation;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Geometries;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using System.Security;

namespace QUADATO.Harness.ImportExport
{
    public class Modeller
    {
        public Modeller()
        {
        }
    }
}
