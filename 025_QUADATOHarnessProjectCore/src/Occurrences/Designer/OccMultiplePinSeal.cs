/*
 * An attached-part occurrence for a seal that serves several pins; both constructors set its type
 * tag. The static CanAddMultiplePinSeal decides whether a host occurrence may take such a seal,
 * using the host's slave relations in its parent organizer.
 */
using System;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsMultipleSeal")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk, ApiName = "OccWdMultipleSeal")]
    [SerializedClass("o3_mpseal")]
    public class OccMultiplePinSeal : OccAttachedPart, IUVPDOccMultiplePinSeal
    {
        public OccMultiplePinSeal()
        {
            _type = OCC_TYPE.wMULTIPLEPIN_SEAL;
        }

        public OccMultiplePinSeal(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            _type = OCC_TYPE.wMULTIPLEPIN_SEAL;
        }

        public static bool CanAddMultiplePinSeal(BaseOccurrence occ)
        {
            if (occ == null)
                return false;

            // Any slave occurrence of type OccMultiplePinSeal under occ counts as an existing
            // seal, so a second one is refused.
            bool hasSeal = occ.ParentOrganizer.GetSlavedOccsIs<OccMultiplePinSeal>(occ).Any();

            // Only special components and connectors may host the seal; any other occurrence type
            // returns false even when it has no seal.
            return (occ is OccSpecialComponentBase || occ is OccConnector) && !hasSeal;
        }
    }
}
