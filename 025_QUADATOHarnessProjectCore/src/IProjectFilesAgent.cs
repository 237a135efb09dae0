/*
 * Declares a project-files agent member that returns error messages for a document ID.
 */
using QUADATO.Harness.ProjectCore.Occurrences;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// All the file related actions and project agent logic.
    /// </summary>
    public partial interface IProjectFilesAgent
    {
        string GetDocumentErrorMessages(string docId);
    }
}
