/*
 * Maps a project-core organizer to the API document wrapper of the matching kind, built from the
 * organizer's ID, so callers can work with API documents instead of core organizer types.
 */
using QUADATO.Harness.API.Projects.Documents;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.API.Internal.Factories
{
    class RevisionableDocumentFactory
    {
        internal static RevisionableDocument GetApiDocument(FlexBaseOrganizer organizer)
        {
            // Checks run in order and the first match decides, so an organizer matching several
            // checks gets the earliest wrapper.
            if (organizer is FlexWorkdesk)
            {
                return new Workdesk(organizer.ID);
            }
            else if (organizer is FlexWorkspace)
            {
                return new Workspace(organizer.ID);
            }
            else if (organizer is FlexNailboard)
            {
                return new Projects.Documents.Nailboard(organizer.ID);
            }
            else if (organizer is FlexCableDrawing)
            {
                return new Projects.Documents.CableDrawing(organizer.ID);
            }

            // Any other organizer type, or a null organizer, gives null, which callers must
            // handle.
            return null;
        }
    }
}
