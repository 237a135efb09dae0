/*
 * A user-defined accessory occurrence that adds no members of its own. Unlike the sibling attached
 * parts, neither constructor assigns _type, so it keeps whatever the base class sets.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsUserDefinedAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdUserDefinedAccessory")]
    [SerializedClass("o3_custattpart")]
    public class OccCustomAttachedPart : OccAttachedPart, IUVPDOccCustomAttachedPart
    {

        public OccCustomAttachedPart() // some serialization mechanism uses this
        {
        }

        public OccCustomAttachedPart(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
        }

    }
}
