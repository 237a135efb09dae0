using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer.SelectionRules.ControlSupport
{
    /// <summary>
    /// An object linked to a tree node, identified by its ID, with a name, a visibility and a UI
    /// type name.
    /// </summary>
    interface ITreeNodeLinkedObj : IIDentifiable
    {
        string Name { get; }
        bool Visible { get; }

		/// <summary>
		/// the type name to be shown in the UI
		/// </summary>
		/// <returns></returns>
		string GetTypeName();
	}
}
