/*
 * Holds the Excel version string and the platform detected for excel.exe, as built by
 * ExcelProgram.GetInfo.
 */
namespace IxreVio.Common.Excel
{
    public class ExcelProgramInfo
    {
        public string Version { get; set; }

        public Platform Platform { get; set; }     

        public ExcelProgramInfo(string version, Platform platform)
        {
            Version = version;
            Platform = platform;
        }
    }
}
