namespace QUADATO.Harness.Graphics.Renderables.Lib3D
{
    /// <summary>A group of an imported 3D file's structure (a node without geometry of its own).</summary>
    public class R3DFileGroup : R3DBaseTransformRenderable
    {
        public R3DFileGroup(IRenderableParams prms) : base(prms) { }
    }

    /// <summary>An entity of an imported 3D file (a node with geometry).</summary>
    public class R3DFileEntity : R3DBaseTransformRenderable
    {
        public R3DFileEntity(IRenderableParams prms) : base(prms) { }
    }

    /// <summary>An entity of an imported 3D file whose geometry is a shell.</summary>
    public class R3DFileShell : R3DFileEntity
    {
        public R3DFileShell(IRenderableParams prms) : base(prms) { }
    }
}
