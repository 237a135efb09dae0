/*
 * Extends the occurrence-creating command with a settable library part given as a GUIDVer and a
 * method that returns an array of category types.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.ProjectCore.Organization.Support;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public interface ILibraryPlaceCommand : ICreateOccCommand
    {
        GUIDVer PartGuidVer { get; set; }
        CategoryType[] GetCategoryTypes();
    }
}
