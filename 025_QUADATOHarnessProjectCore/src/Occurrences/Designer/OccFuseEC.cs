/*
 * Models a fuse accessory placed in a harness design. It is exposed to the designer and
 * wiring-diagram APIs under separate names and is saved under its own serialized class tag. Both
 * shorter constructors chain to the three-argument one, which passes the library ID and version to
 * OccSpecialComponentBaseEC and then sets the fuse occurrence type. RatedCurrent and TimeToRespond
 * are read-only views onto the library fuse reached through FuseEntity, shown in current and time
 * units, and the occurrence keeps no copy of them. Each _VH property returns the same holder as
 * its plain counterpart, and a missing or non-Fuse entity gives null.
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
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence of fuse accessory EC
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsFuseAccessory" )]
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdFuseAccessory" )]
    [Serializable,
    SerializedClassAttribute( "o3_fuseEC" )]
    public class OccFuseEC : OccSpecialComponentBaseEC, IOccFuse
    {
        /// <summary>
        /// OccFuseEC constructor
        /// </summary>
        public OccFuseEC() : this(null) { }

        /// <summary>
        /// OccFuseEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        public OccFuseEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }

        /// <summary>
        /// OccFuseEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        /// <param name="libID">libraryID</param>
        /// <param name="libVersion">libraryVersion</param>
        /// <exception cref="UnknownComponentGuidException">Library entity not found</exception>
        public OccFuseEC(FlexBaseOrganizer organizer, string libID, int libVersion) : base(organizer, libID, libVersion)  
        {
            // This is assigned after the base constructor has finished, so it overrides any
            // earlier value of _type. The parameterless constructor arrives here with a null
            // organizer, an empty library ID and version 0.
            _type = OCC_TYPE.wFuse;
        }

        /// <summary>
        /// Gets rated current
        /// </summary>
        [
        ApiProperty( ApiName = "RatedCurrent", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RatedCurrent/*", PropertyType = "CurrentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( "pgnRatedCurrent", "pgdRatedCurrent", "pgcGeneral", UNIT_CLASS.CURRENT, true )
        ]
        public ValueHolder RatedCurrent { get { return FuseEntity?.RatedCurrent?.ValueHolder; } }

        /// <summary>
        /// Gets time to respond.
        /// </summary>
        [
        ApiProperty( ApiName = "TimeToRespond", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/TimeToRespond/*", PropertyType = "TimeProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( "pgnResponseTime", "pgdResponseTime", "pgcGeneral", UNIT_CLASS.TIME, true )
        ]
        public ValueHolder TimeToRespond { get { return FuseEntity?.TimeToRespond?.ValueHolder; } }

        /// <summary>
        /// Gets rated current value holder
        /// </summary>
        public ValueHolder RatedCurrent_VH { get { return RatedCurrent; } }

        /// <summary>
        /// Gets time to respond value holder
        /// </summary>
        public ValueHolder TimeToRespond_VH { get { return TimeToRespond; } }

        #region Lib Entity

        /// <summary>
        /// Gets library entity
        /// </summary>
        private Fuse FuseEntity
        {
            // Each read calls GetLibEntity again and casts the result with as. A library entity of
            // another kind, or none at all, becomes null, which RatedCurrent and TimeToRespond
            // then turn into a null ValueHolder.
            get { return GetLibEntity() as Fuse; }
        }

        #endregion
    }
}
