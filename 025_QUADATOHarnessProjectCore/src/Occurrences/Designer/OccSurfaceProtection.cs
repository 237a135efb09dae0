using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    ///     Surface protection occurrence for wires and cables.
    /// </summary>
    [Serializable]
    [ApiClass(ApiName = "OccWsSurfaceProtection", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workspace)]
    [ApiClass(ApiName = "OccWdSurfaceProtection", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Workdesk)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "InBom", "P8Exportable", "Length_VH", "Supplier", "Manufacturer" })]
    [SerializedClass("o3_sf")]
    public class OccSurfaceProtection : OccSurfaceProtectionBase, IUVPDOccSurfaceProtection
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="OccSurfaceProtection" /> class.
        /// </summary>
        protected OccSurfaceProtection() => this._type = OCC_TYPE.wSURFACE_PROTECTION;

        /// <summary>
        ///     Initializes a new instance of the <see cref="OccSurfaceProtection" /> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="libID">The lib unique identifier.</param>
        /// <param name="libVersion">The lib version.</param>
        public OccSurfaceProtection(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            // The type tag is set after the base constructor has already resolved material and
            // pattern, so that resolution never depends on it.
            this._type = OCC_TYPE.wSURFACE_PROTECTION;
        }
    }
}
