/*
 * Describes an add-in by its full path and name, and whether it is installed.
 */
namespace IxreVio.Common
{
    public interface IApplicationAddin
    {
        string FullPath { get; }
        string Name { get; }
        bool Installed { get; }
    }
}
