using System.IO;

namespace IxreVio.BusinnesLogic
{
    /// <summary>
    /// Where a project's typical text file lives: beside the project file, named after it, e.g.
    /// "C:\p\P1.elk" gives "C:\p\P1_Typical.txt".
    /// </summary>
    public static class TypicalFilesUtils
    {
        public static string GetTypicalTxtFilePath(string projectPath)
        {
            var directory = Path.GetDirectoryName(Path.GetFullPath(projectPath));
            return Path.Combine(directory, Path.GetFileNameWithoutExtension(projectPath) + "_Typical.txt");
        }
    }
}
