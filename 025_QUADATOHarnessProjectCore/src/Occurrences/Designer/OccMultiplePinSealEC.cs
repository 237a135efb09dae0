using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence that represents multiple pin seal accessory
    /// </summary>
    [System.Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsMultipleSealAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWdMultipleSealAccessory")]
    [SerializedClass("o3_mpsealEC")]
    public class OccMultiplePinSealEC : OccAttachedPartEC, IUVPDOccMultiplePinSeal
    {
        #region Constructors
        /// <summary>
        /// Initializes an instance of the OccMultiplePinSealEC class.
        /// </summary>
        public OccMultiplePinSealEC()
        {
            // This constructor sets the multiple pin seal type directly.
            _type = OCC_TYPE.wMULTIPLEPIN_SEAL;
        }

        /// <summary>
        /// Initializes an instance of the OccMultiplePinSealEC class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        public OccMultiplePinSealEC(FlexBaseOrganizer organizer)
            : this(organizer, string.Empty, 0)
        {
        }

        /// <summary>
        /// Initializes an instance of the OccMultiplePinSealEC class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        /// <param name="libID">Id of occurrence library entity</param>
        /// <param name="libVersion">Version of occurrence library entity</param>
        public OccMultiplePinSealEC(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            // This constructor sets the cavity seal type, not the multiple pin seal type the
            // parameterless constructor uses, so the type depends on which constructor built the
            // object.
            _type = OCC_TYPE.wCAVITY_SEAL;
        }
        #endregion
    }
}
