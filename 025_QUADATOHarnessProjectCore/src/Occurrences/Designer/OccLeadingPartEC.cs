/*
 * Models a leading-part accessory placed in a harness design. It is exposed to the designer and
 * wiring-diagram APIs under separate names and is serialized under its own class tag. It adds only
 * constructors to OccPartBaseEC: the parameterless and organizer-only forms pass a null organizer
 * or an empty library ID with version 0 to the three-argument form. That form builds the base part
 * and then sets the occurrence type.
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
    /// Occurrence of leading part accessory
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsLeadingPartAccessory" )]
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdLeadingPartAccessory" )]
    [Serializable,
    SerializedClassAttribute( "o3_lpEC" )]
    public class OccLeadingPartEC : OccPartBaseEC, IUVPDOccLeadingPart
    {
        /// <summary>
        /// OccLeadingPartEC constructor
        /// </summary>
        public OccLeadingPartEC() : this(null) { }

        /// <summary>
        /// OccLeadingPartEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        public OccLeadingPartEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }

        /// <summary>
        /// OccLeadingPartEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        /// <param name="libID">libraryID</param>
        /// <param name="libVersion">libraryVersion</param>
        /// <exception cref="UnknownComponentGuidException">Library entity not found</exception>
        public OccLeadingPartEC(FlexBaseOrganizer organizer, string libID, int libVersion) : base(organizer, libID, libVersion) 
        {
            // OccGrommetEC sets the same type value, so a check on _type alone matches grommets as
            // well as leading parts; use the class to tell them apart.
            _type = OCC_TYPE.wLEADING_PART;
        }
    }
}
