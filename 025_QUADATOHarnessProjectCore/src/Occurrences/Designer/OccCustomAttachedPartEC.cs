/*
 * Declares a user-defined attached-part accessory occurrence, registered for serialization and API
 * generation by its attributes. Its three constructors only pass their arguments on to
 * OccAttachedPartEC and add no state of their own.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    [System.Serializable]
    [SerializedClass("o3_custattpartEC")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsUserDefinedAccessoryAccessory", GenerateAccessEnd = false)]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWdUserDefinedAccessoryAccessory", GenerateAccessEnd = false)]
    public class OccCustomAttachedPartEC : OccAttachedPartEC, IUVPDOccCustomAttachedPart
    {
        /// <summary>
        /// None of these constructors assigns _type, so the occurrence keeps whatever value the
        /// base constructors leave there.
        /// </summary>
        public OccCustomAttachedPartEC()
          : base()
        {
        }

        public OccCustomAttachedPartEC(FlexBaseOrganizer organizer)
          : base(organizer)
        {
        }

        public OccCustomAttachedPartEC(FlexBaseOrganizer organizer, string libID, int libVersion)
          : base(organizer, libID, libVersion)
        {
        }

    }
}
