// The two enums CtrlProjectTree names; the values follow
// CtrlProjectTree itself (the order of its image list and the depths at which it inserts its rows).
namespace QUADATO.Harness.AppCore.Controls
{
    /// <summary>
    /// Image of a document row in the project tree: the index in CtrlProjectTree's image list. The image after each
    /// one (index + 1) is the same document shown as failed to read.
    /// </summary>
    public enum IconIndex
    {
        Project = 0,
        Variant = 2,
        Workspace = 4,
        Nailboard = 6,
        Report = 8,
        AttachedDoc = 10,
        Workdesk = 12
    }

    /// <summary>Tree depth of a row in the project tree.</summary>
    public enum RowLevel
    {
        /// <summary>The project row.</summary>
        FlexProject = 0,
        /// <summary>A variant (under the Variants heading at depth 1).</summary>
        FlexVariants = 2,
        /// <summary>The headings in a variant (Workspaces, Workdesks, Nailboards, Reports, Attached documents).</summary>
        SubStructure = 3,
        /// <summary>A document under its heading.</summary>
        Project = 4,
        /// <summary>A revision of a document, under the document.</summary>
        SubRevision = 5,
        /// <summary>A document of a revision, under the revision.</summary>
        ProjectRevisions = 6
    }
}
