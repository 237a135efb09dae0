// Stand-in for the spreadsheet program's COM interop assembly (a host program that cannot run on
// this machine). It holds only what IxreVio.Common.Excel.ExcelProgram calls; starting the program
// fails as it does where no spreadsheet program is registered.
namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.InteropServices;

    public interface _Application
    {
        string Version { get; }

        string Path { get; }

        void Quit();
    }

    public class Application : _Application
    {
        public Application()
        {
            throw new COMException("No spreadsheet program is registered on this machine.");
        }

        public string Version => null;

        public string Path => null;

        public void Quit()
        {
        }
    }
}
