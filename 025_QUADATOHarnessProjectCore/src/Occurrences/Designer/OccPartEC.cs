/*
 * Declares the generic part occurrence for schematic and device designs, with its own API names
 * and serialized class key. It relies entirely on its base part class and only sets the occurrence
 * type.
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
    /// Repräsentiert ein Bauteil in einem Design.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsPartAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device, ApiName = "OccWdPartAccessory")]
    [SerializedClass("o3_partEC")]
    public class OccPartEC : OccPartBaseEC, IUVPDOccPart
    {
        /// <summary>
        /// Chains to the three-argument constructor with a null organizer, an empty library ID and
        /// version 0.
        /// </summary>
        public OccPartEC() : this(null) { }
        public OccPartEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) {}
        public OccPartEC(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            _type = OCC_TYPE.wPART;
        }
    }
}
