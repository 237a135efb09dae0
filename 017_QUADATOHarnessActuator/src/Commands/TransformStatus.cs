/*
 * The phases of a transform in order, numbered 0 to 2: begin, ongoing and end.
 */
namespace QUADATO.Harness.Actuator.Commands
{
    public enum TransformStatus
    {
        Begin = 0,
        Transforming = 1,
        End = 2
    }
}
