/*
 * Models a light accessory placed in a harness design. It is exposed to the designer and
 * wiring-diagram APIs under separate names and is saved under its own serialized class tag. Both
 * shorter constructors chain to the three-argument one, which passes the library ID and version to
 * OccSpecialComponentBaseEC and then sets the light occurrence type. RatedCurrent and
 * PowerConsumption are read-only views onto the library light reached through LightEntity;
 * PowerConsumption reads the entity's Consumption member. Each _VH property returns the same
 * holder as its plain counterpart, and all four yield null when the entity is missing or is not a
 * Light.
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
    /// Occurrence of light accessory
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsLightAccessory" )]
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdLightAccessory" )]
    [Serializable,
    SerializedClassAttribute( "o3_lightEC" )]
    public class OccLightEC : OccSpecialComponentBaseEC, IOccLight
    {
        /// <summary>
        /// OccLightEC constructor
        /// </summary>
        public OccLightEC() : this(null) { }

        /// <summary>
        /// OccLightEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        public OccLightEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }

        /// <summary>
        /// OccLightEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        /// <param name="libID">libraryID</param>
        /// <param name="libVersion">libraryVersion</param>
        /// <exception cref="UnknownComponentGuidException">Library entity not found</exception>
        public OccLightEC(FlexBaseOrganizer organizer, string libID, int libVersion) : base(organizer, libID, libVersion) 
        {
            // This is set after base construction, so it replaces the value _type had while the
            // base constructor ran. A parameterless construction arrives here with a null
            // organizer, an empty library ID and version 0.
            _type = OCC_TYPE.wLight;
        }

        /// <summary>
        /// Gets rated current
        /// </summary>
        [
        ApiProperty( ApiName = "RatedCurrent", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RatedCurrent/*", PropertyType = "CurrentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( "pgnRatedCurrent", "pgdRatedCurrent", "pgcGeneral", UNIT_CLASS.CURRENT, true )
        ]
        public ValueHolder RatedCurrent { get { return LightEntity?.RatedCurrent?.ValueHolder; } }

        /// <summary>
        /// Gets power consumption
        /// </summary>
        [
        ApiProperty( ApiName = "PowerConsumption", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PowerConsumption/*", PropertyType = "PowerProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( "pgnConsumption", "pgdConsumption", "pgcGeneral", UNIT_CLASS.POWER, true )
        ]
        public ValueHolder PowerConsumption { get { return LightEntity?.Consumption?.ValueHolder; } }

        /// <summary>
        /// Gets rated current value holder
        /// </summary>
        public ValueHolder RatedCurrent_VH { get { return RatedCurrent; } }

        /// <summary>
        /// Gets power consumption value holder
        /// </summary>
        public ValueHolder PowerConsumption_VH { get { return PowerConsumption; } }

        #region Lib Entity

        /// <summary>
        /// Gets library entity
        /// </summary>
        private Light LightEntity
        {
            // GetLibEntity is called anew on each access, and this class does no caching of its
            // own. The as cast makes any non-Light or missing entity null, and RatedCurrent and
            // PowerConsumption pass that on as a null ValueHolder.
            get { return GetLibEntity() as Light; }
        }
        #endregion
    }
}
