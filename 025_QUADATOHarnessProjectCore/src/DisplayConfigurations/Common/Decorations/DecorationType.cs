namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Common.Decorations
{
    /// <summary>
    /// Represents the type of the decoration line endpoints
    /// </summary>
    public enum DecorationType
    {
        /// <summary>
        /// the decoration line endpoint uses property value
        /// </summary>
        PropertyValue = 0,
        /// <summary>
        /// the decoration line endpoint uses library symbol 
        /// </summary>
        LibrarySymbol = 1,
        /// <summary>
        /// the decoration line endpoint uses static text
        /// </summary>
        Statictext
    }
}
