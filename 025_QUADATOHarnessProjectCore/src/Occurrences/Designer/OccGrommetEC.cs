/*
 * Models a grommet accessory placed in a harness design, registered for the designer and
 * wiring-diagram APIs and saved under its own serialized class tag. It derives directly from
 * OccPartBaseEC, so it has none of the special-component properties such as RefDes or Size_VH. It
 * adds no members beyond its constructors, which chain down to the three-argument one.
 */
using System;
using System.Xml.Serialization;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Leading part accessory - grommet
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsGrommetAccessory" )]
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdGrommetAccessory" )]
    [Serializable,
    SerializedClassAttribute( "o3_grometEC" )]
    public class OccGrommetEC : OccPartBaseEC, IUVPDOccGrommet
    {
        /// <summary>
        /// OccGrommetEC constructor
        /// </summary>
        public OccGrommetEC() : this(null) { }

        /// <summary>
        /// OccGrommetEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        public OccGrommetEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }

        /// <summary>
        /// OccGrommetEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        /// <param name="libID">libraryID</param>
        /// <param name="libVersion">libraryVersion</param>
        /// <exception cref="UnknownComponentGuidException">Library entity not found</exception>
        public OccGrommetEC(FlexBaseOrganizer organizer, string libID, int libVersion) : base(organizer, libID, libVersion)
        {
            // Grommets share the leading-part occurrence type with OccLeadingPartEC, so code that
            // branches on _type treats both alike. Only the class and its serialized tag tell them
            // apart.
            _type = OCC_TYPE.wLEADING_PART;
        }
    }
}
