namespace QUADATO.Harness.ProjectCore {

    using QUADATO.Harness.ProjectCore.Occurrences;

    /// <summary>
    /// Interface providing treeview icons registration for occurrence. Use it if your occurrence needs special icons you need.
    /// </summary>
	public interface IOccurrenceIconProvider {
        /// <summary>
        /// Returns icon index for currentry registered icons
        /// </summary>
		int GetTreeViewIconIndex(BaseOccurrence occ);
        /// <summary>
        /// Returns index of unknown icon
        /// </summary> 
		int GetInvalidIconIndex();
	}
}
