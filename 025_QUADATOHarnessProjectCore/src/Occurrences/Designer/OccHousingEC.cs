/*
 * Declares the housing occurrence for schematic and device designs, with its own API names and
 * serialized class key. It adds nothing to its base part class except the occurrence type set at
 * construction.
 */
using System;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Repräsentiert ein Gehäuse in einem Design.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsHousingAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device, ApiName = "OccWdHousingAccessory")]
    [SerializedClass("o3_housingEC")]
    public class OccHousingEC : OccPartBaseEC, IUVPDOccHousing
    {
        /// <summary>
        /// Chains to the three-argument constructor with a null organizer, an empty library ID and
        /// version 0 as defaults.
        /// </summary>
        public OccHousingEC() : this(null) { }
        public OccHousingEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }
        public OccHousingEC(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            _type = OCC_TYPE.wPART;
        }
    }
}
