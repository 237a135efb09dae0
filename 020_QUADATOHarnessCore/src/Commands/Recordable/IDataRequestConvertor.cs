/*
 * Converts between a recorded Input and the plain object a command uses, with one method for each
 * direction.
 */
namespace QUADATO.Harness.Core.Commands.Recordable
{
    public interface IDataRequestConvertor 
    {

        object ConvertToObject(QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer.Input input);

        QUADATO.Harness.Core.Commands.Recordable.Recorder.Serializer.Input ConvertToInput(object data);

    }
}
