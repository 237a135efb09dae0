/*
 * Empty data type with no members.
 */
namespace QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer
{
    public class AbortData
    {
    }
}
