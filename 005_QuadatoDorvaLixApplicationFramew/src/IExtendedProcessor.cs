/*
 * Declares a named processor that imports from and exports to files directly, given a Context.
 * Each Can method answers whether that direction is possible and reports progress support through
 * its ref flag. GetExtendedOptions covers further settings.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  public interface IExtendedProcessor : IInterface
  {
    [return: MarshalAs(UnmanagedType.U1)]
    bool CanImportDirect(Context oContext, ref bool bSupportsProgress);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ImportDirect(string strInputFile, Context oContext);

    [return: MarshalAs(UnmanagedType.U1)]
    bool CanExportDirect(Context oContext, ref bool bSupportsProgress);

    [return: MarshalAs(UnmanagedType.U1)]
    bool ExportDirect(string strOutputFile, Context oContext);

    [return: MarshalAs(UnmanagedType.U1)]
    bool GetExtendedOptions(Context oContext);
  }
}
