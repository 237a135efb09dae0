using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.Core.Context;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Builders;
using QUADATO.Harness.Core.Plugins;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Routing;
using QUADATO.Harness.Core.Topology;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Primitives;
using QUADATO.Harness.MathLib.Topology;
using QUADATO.Harness.ProjectCore.Common.Properties;
using QUADATO.Harness.ProjectCore.Core;
using QUADATO.Harness.ProjectCore.Core.Actualization;
using QUADATO.Harness.ProjectCore.Core.Advanced;
using QUADATO.Harness.ProjectCore.Core.Updates;
using QUADATO.Harness.ProjectCore.ExtENV;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.ExtENV;
using QUADATO.Harness.ProjectCore.Occurrences.Designer.Primitives;
using QUADATO.Harness.ProjectCore.Occurrences.NonGraphical.Designer;
using System;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
	/// <summary>
	/// Ocurrence of a surface protection
	/// </summary>
	[Serializable, SerializedClass("o3_sfEC"), ApiClass(ApiName = "OccWsSurfaceProtectionAccessory", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Spatial), ApiClass(ApiName = "OccWdSurfaceProtectionAccessory", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]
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
