/*
 * Three settable flags for snap, length annotation and fixed length state.
 */
namespace QUADATO.Harness.ProjectCore
{
    public interface ICorrectSnapLength
    {
        bool HasSnap { get; set; }
        bool HasLengthAnnotation { get; set; }
        bool HasFixedLength { get; set; }
    }
}
