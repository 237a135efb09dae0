/*
 * Declares an undoable command that reports what it created, both as one occurrence and as a
 * SortedOccurrences collection.
 */
using QUADATO.Harness.Core.Commands.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public interface ICreateOccCommand:ICommand, IUndoable
    {
        BaseOccurrence CreatedOccurrence { get; }
        SortedOccurrences CreatedOccurrenceSorted { get; }

    }
}
