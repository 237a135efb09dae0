/*
 * Declares a command that reports its created occurrences as an enumerable. Unlike
 * ICreateOccCommand, it does not extend IUndoable.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using System.Collections.Generic;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public interface ICreateOccsCommand:ICommand
    {
        IEnumerable<BaseOccurrence> CreatedOccurrences { get; }

    }
}
