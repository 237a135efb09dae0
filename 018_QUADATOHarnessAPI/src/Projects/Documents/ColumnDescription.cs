namespace QUADATO.Harness.API.Projects.Documents
{
    /// <summary>
    /// Describes a column of the view.
    /// Objects of this type cannot be created explicitly by callers.
    /// </summary>
    public class ColumnDescription
    {
        /// <summary>
        /// Only the library creates these; callers read Name and Used but cannot construct or
        /// change them.
        /// </summary>
        internal ColumnDescription(string name, bool used, string id)
        {
            Name = name;
            Used = used;
            Id = id;
        }

        /// <summary>
        /// The name.
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// true if the column is used.
        /// </summary>
        public bool Used { get; internal set; }

        /// <summary>
        /// Kept internal so callers identify a column by Name while the library keeps its own key.
        /// </summary>
        internal string Id { get; set; }
    }
}
