// Its users (025's occurrences and drawings, 017's nailboard commands) all see it through the
// namespace QUADATO.Harness.ProjectCore, so it stands there (kept in this assembly, below 025).
namespace QUADATO.Harness.ProjectCore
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
