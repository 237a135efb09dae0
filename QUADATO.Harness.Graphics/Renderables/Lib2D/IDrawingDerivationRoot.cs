namespace QUADATO.Harness.Graphics.Renderables.Lib2D
{
    /// <summary>
    /// Marks the occurrence a 2D drawing is derived from (a harness of a nailboard, a cable unit of
    /// a cable drawing); drawings keep relations from it to the occurrences derived from it.
    /// </summary>
    public interface IDrawingDerivationRoot
    {
        string ID { get; }
    }
}
