namespace IxreVio.Common
{
    /// <summary>
    /// Bitness of an executable (see Excel.PortableExecutableService).
    /// </summary>
    public enum Platform
    {
        x86,
        x64
    }
}
