/*
 * Marks a linked part as an alternative by wrapping its link entry in a LinkedLibraryPart.
 */
using QUADATO.Harness.Core.Library;

namespace QUADATO.Harness.API.DataStructures
{
    public class AlternativePartInfo : LinkedPartInfo
    {
        internal AlternativePartInfo(GUIDVerLinkEntry linkEntry)
        {
            _linkedLibraryPart = new LinkedLibraryPart(linkEntry);
        }
    }
}
