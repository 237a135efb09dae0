using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Occurrence that is member of assembly definition.
    /// </summary>
    public interface IAssemblyMemberOccurrence
    {
        /// <summary>
        /// A member ID - used for providing relations to internal full list of members.
        /// Either from <see cref="AssemblyDefinition"/>, or <see cref="AssemblyVariant"/>.
        /// </summary>
        string AssemblyMemberID { get; }
    }
}
