using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// This class represents the Designer Assembly type.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWsAssemblyAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace, ApiName = "OccWdAssemblyAccessory")]
    [SerializedClass("o3_asmEC")]
    public class OccAssemblyEC : OccAssemblyBaseEC, IUVPDOccAssembly, IUVPDBaseAssemblyOcc
    {
        #region Constructors

        /// <summary>
        /// Initializes an instance of the OccAssemblyEC class.
        /// </summary>
        public OccAssemblyEC() : this(null)
        {
        }

        /// <summary>
        /// Initializes an instance of the OccAssemblyEC class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        public OccAssemblyEC(FlexBaseOrganizer organizer)
            : this(organizer, string.Empty, 0)
        {
        }

        /// <summary>
        /// Initializes an instance of the OccAssemblyEC class.
        /// </summary>
        /// <param name="organizer">Serialization organizer</param>
        /// <param name="libID">Id of occurrence library entity</param>
        /// <param name="libVersion">Version of occurrence library entity</param>
        public OccAssemblyEC(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            // Subclasses set their own type; the abstract base sets none.
            _type = OCC_TYPE.wASSEMBLY;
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
            // The override adds no filtering of its own beyond the base, which already fixes the
            // cost and weight rows.
            if (!base.ShowProperty(name))
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
