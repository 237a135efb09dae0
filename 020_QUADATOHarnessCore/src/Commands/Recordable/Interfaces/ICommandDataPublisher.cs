/*
 * Lets a command offer output data, report whether it is ready to collect, and say whether it
 * passes to the next recordable command.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.Core.Commands.Recordable.Interfaces
{
    public interface ICommandDataPublisher
    {
        IEnumerable<CommandDataOutput> OutputData { get; }

        bool DataReadyToCollect { get; }

        bool PassOutputDataToNextRecordableCommand { get; }
    }
}
