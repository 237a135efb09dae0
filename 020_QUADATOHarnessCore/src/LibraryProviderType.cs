namespace QUADATO.Harness.Core
{
    /// <summary>
    /// Bit flags for specifying library requirements.
    /// Only one LibraryProviderType flag bit should be used to initialize type for each library.
    /// </summary>
    [System.Flags]
    public enum LibraryProviderType
    {
        XmlLibrary=0x00000001,
        SqlLibrary=0x00000002,
        CpmLibrary=0x00000004,
        LibpoolLibrary=0x00000008,
        MemoryLibraryProvider=0x00000010,
        /// <summary>
        /// Invalid is 0x7fffffff, every bit below the sign bit, so it overlaps all provider flags;
        /// test it by equality.
        /// </summary>
        Invalid = 0x7fffffff
    }
}
