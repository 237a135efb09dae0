/*
 * Visibility flags for columns. Each can be set except PageName, which implementers expose as
 * read-only.
 */
namespace IxreVio.Common
{
    public interface IColumnsVisibility
    {
        bool FunctionalAssignment { get; set; }
        bool HigherLevelFunction { get; set; }
        bool InstallationSite { get;set; }
        bool MountingLocation { get; set; }
        bool HigherLevelFunctionNumber { get; set; }
        bool DocumentType { get; set; }
        bool UserDefined { get; set; }
        bool PageName { get; }
    }
}
