using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Exposes leading part of the leaf connector to position dependents properly.
    /// </summary>
    public interface IEndPointLeadingPart
	{
		/// <summary>
		/// Leading part of the leaf connector, used to place objects that depend on it.
		/// </summary>
		OccLeadingPart LeadingPart { get; }
	}
}
