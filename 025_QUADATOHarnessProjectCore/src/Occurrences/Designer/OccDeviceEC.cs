using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// This class represents the Designer Device type.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsDeviceAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWdDeviceAccessory")]
    [SerializedClass("o3_devC")]
    public class OccDeviceEC : OccAssemblyBaseEC, IUVPDOccDevice
    {
        #region Constructors

        /// <summary>
        /// Initializes an instance of the OccDeviceEC class.
        /// </summary>
        public OccDeviceEC() : this(null)
        {
        }

        /// <summary>
        /// Initializes an instance of the OccDeviceEC class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        public OccDeviceEC(FlexBaseOrganizer organizer)
            : this(organizer, string.Empty, 0)
        {
        }

        /// <summary>
        /// Initializes an instance of the OccDeviceEC class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        /// <param name="libID">Id of occurrence library entity</param>
        /// <param name="libVersion">Version of occurrence library entity</param>
        public OccDeviceEC(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            // Only this constructor sets the device type; the others reach it by chaining.
            _type = OCC_TYPE.wDEVICE;
        }

        #endregion

        #region Method Overrides

        /// <summary>
        /// Filters desired properties
        /// </summary>
        /// <param name="name">Name of the prop</param>
        /// <returns>True on desired props otherwise false</returns>
        public override bool ShowProperty(string name)
        {
            // Adds no filtering beyond the base, so a device shows the same properties as an
            // assembly.
            if (!base.ShowProperty(name))
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
