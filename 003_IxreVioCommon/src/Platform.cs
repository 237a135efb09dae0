namespace IxreVio.Common
{
    /// <summary>
    /// Bitness of an executable (see Excel.PortableExecutableService).
    /// (Written for the build: the first commit uses it but holds no copy.)
    /// </summary>
    public enum Platform
    {
        x86,
        x64
    }
}
