// Written by helper GH (with the Graphics owner's leave) from its users in parts 017 and 022:
// the anchor handles of the nailboard and cable drawing views.
using QUADATO.Harness.Graphics.Renderables.Lib2D;

namespace QUADATO.Harness.Graphics.Renderables.Nailboard
{
    /// <summary>The anchor that harness segments are turned about.</summary>
    public class R2DAnchorRotate : R2DManipulator
    {
        public R2DAnchorRotate(long keyId) : base(keyId) { }
    }

    /// <summary>The anchor that harness segments are shrunk towards.</summary>
    public class R2DAnchorShrink : R2DManipulator
    {
        public R2DAnchorShrink(long keyId) : base(keyId) { }
    }
}
