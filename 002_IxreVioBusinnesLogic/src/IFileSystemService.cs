/*
 * Lets callers check whether a file exists at a given path.
 */
namespace IxreVio.BusinnesLogic
{
    public interface IFileSystemService
    {
        bool FileExists(string filePath);
    }
}
