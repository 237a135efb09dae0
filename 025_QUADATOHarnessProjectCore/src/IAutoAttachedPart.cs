namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Accessory that can be attached automatically.
    /// </summary>
    public interface IAutoAttachedPart : IOccAccessory
    {
        /// <summary>
        /// Gets or sets whether the part was attached automatically.
        /// </summary>
        bool AutoAttached { get; set; }
    }
}
