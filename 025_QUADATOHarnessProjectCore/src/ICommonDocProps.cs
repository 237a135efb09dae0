namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Provides the properties and methods that are common to all documents.
    /// </summary>
    public interface ICommonDocProps
    {
        /// <summary>
        /// Gets the document type.
        /// </summary>
        FlexDocType Type { get; }

        /// <summary>
        /// Gets or sets the document name.
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Gets the document path.
        /// </summary>
        string Path { get; }

        /// <summary>
        /// Gets the CommonDocProps
        /// </summary>
        CommonDocProps CommonProps { get; }

        /// <summary>
        /// Gets the document message prefix.
        /// </summary>
        string MsgPrefix { get; }
    }
}
