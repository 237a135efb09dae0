/*
 * Declares a named converter between XML files and other files, given a Context. Each Can check
 * reports progress support through its ref flag, and Import and Export take the two file paths.
 * The other members give a file filter, an error message, an IOptions object and post-import and
 * post-export steps.
 */
using Quadato.DorvaLix.Base;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Quadato.DorvaLix.ApplicationFramework
{
  public interface IXMLProcessor : IInterface
  {
    string GetName();

    [return: MarshalAs(UnmanagedType.U1)]
    bool CanImport(Context oContext, ref bool bSupportsProgress);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Import(string strInputFile, string strXmlFile, Context oContext);

    [return: MarshalAs(UnmanagedType.U1)]
    bool CanExport(Context oContext, ref bool bSupportsProgress);

    [return: MarshalAs(UnmanagedType.U1)]
    bool Export(string strXmlFile, string strOutputFile, Context oContext);

    string GetFileFilter();

    string GetErrorMessage();

    IOptions GetOption();

    [return: MarshalAs(UnmanagedType.U1)]
    bool PostImport();

    [return: MarshalAs(UnmanagedType.U1)]
    bool PostExport();
  }
}
