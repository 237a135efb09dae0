// The context a recordable command is given (IRecordableCommand.SetContext);
// 020 only stores and passes it; 017's CommandContext implements it.
namespace QUADATO.Harness.Core.Commands.Interfaces
{
    public interface ICommandContext
    {
    }
}
