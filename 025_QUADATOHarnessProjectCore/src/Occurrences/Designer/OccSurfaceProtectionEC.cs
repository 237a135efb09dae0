using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.MathLib;
using System;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Ocurrence of a surface protection
	/// </summary>
	[Serializable, SerializedClass("o3_sfEC"), ApiClass(ApiName = "OccWsSurfaceProtectionAccessory", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer), ApiClass(ApiName = "OccWdSurfaceProtectionAccessory", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
	public class OccSurfaceProtectionEC : OccSurfaceProtectionBaseEC, IUVPDOccSurfaceProtection
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="OccSurfaceProtectionEC"/> class.
        /// </summary>
        public OccSurfaceProtectionEC() : this(null) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccSurfaceProtectionEC"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        public OccSurfaceProtectionEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0, null) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="OccSurfaceProtectionEC"/> class.
        /// </summary>
        /// <param name="organizer">The organizer.</param>
        /// <param name="libID">The lib identifier.</param>
        /// <param name="libVersion">The lib version.</param>
        /// <param name="length">The length.</param>
        public OccSurfaceProtectionEC(FlexBaseOrganizer organizer, String libID, int libVersion, ValueHolder length)
            : base(organizer, libID, libVersion, length)
        {
			// Set after the base constructor, which assigns the generic "other" type.
			_type = OCC_TYPE.wSURFACE_PROTECTION;
        }
	}
}
