// The part of MDSymbolLibrary: opening a symbol library file.
namespace Quadato.DorvaLix.MasterData
{
    public partial class MDSymbolLibrary
    {
        /// <summary>The symbol library in the file; null when there is no such file.</summary>
        public static unsafe MDSymbolLibrary Open(string strSymbolLibraryPath, MDSymbolLibrary.Mode mode)
        {
            BaseHandle* handle = NativeMasterData.OpenSymbolLibrary(strSymbolLibraryPath, (int)mode);
            if (handle == null)
            {
                return null;
            }
            try
            {
                return new MDSymbolLibrary(Module1.ToSymbolLibraryHandle(handle));
            }
            finally
            {
                Module1.DeleteHandle(handle);
            }
        }
    }
}
