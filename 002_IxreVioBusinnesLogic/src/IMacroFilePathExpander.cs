namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// User can specify macro file path containing environment variables.
    /// The purpose of this service is to expand those variables before the file path
    /// is used to read or write.
    /// </summary>
    public interface IMacroFilePathExpander
    {
        /// <summary>
        /// Returns the path with its environment variables expanded, ready for reading or writing.
        /// </summary>
        string ExpandPath(string path);
    }
}
