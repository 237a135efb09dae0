/*
 * Starts Excel through COM to read its version and installation folder. It then asks
 * PortableExecutableService whether excel.exe in that folder is 32-bit or 64-bit. Any failure on
 * the way becomes ExcelNotFoundException. The COM instance is quit and released in the finally
 * block before the info is returned.
 */
namespace IxreVio.Common.Excel
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using IxreVio.Common.Exceptions;
    using Microsoft.Office.Interop.Excel;

    public class ExcelProgram
    {
        private readonly PortableExecutableService _portableExecutableService;

        public ExcelProgram(PortableExecutableService portableExecutableService)
        {
            _portableExecutableService = portableExecutableService;
        }

        public ExcelProgramInfo GetInfo()
        {
            var application = default(_Application);
            var version = default(string);
            var bitnesse = default(Platform);

            try
            {                
                application = new Application();
                version = application.Version;

                var excelPath = Path.Combine(application.Path, "excel.exe");
                bitnesse = _portableExecutableService.GetPlatform(excelPath);                
            }
            catch (Exception)
            { 
                throw new ExcelNotFoundException();
            }
            finally
            {
                if (application != null)
                {
                    application.Quit();
                    // ReleaseComObject drops this process's COM reference to the started Excel
                    // instance.
                    Marshal.ReleaseComObject(application);
                    application = null;
                }
            }

            return new ExcelProgramInfo(version, bitnesse);
        }
    }
}
