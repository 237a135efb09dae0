/*
 * Extends library placing toward replacing an existing occurrence. It tests whether an occurrence
 * can take a new part, reports a failure message, and exposes switches for browsing, the link
 * dialog, forced checks and rendering.
 */
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Actuator.Commands.CommonOcc
{
    public interface ILibraryRePlaceCommand : ILibraryPlaceCommand
    {
        bool IsReplaceble(BaseOccurrence oldOccurrence, GUIDVer newPart);

        bool ForceCheckIsPartReplacable { get; set; }

        string FailMessage { get; }

        BaseOccurrence OccToReplace { get; set; }

        bool BrowseForPart { get; set; }

        bool ShowLinkDialog { get; set; }

        bool AllowRender { get; set; }
    }
}
