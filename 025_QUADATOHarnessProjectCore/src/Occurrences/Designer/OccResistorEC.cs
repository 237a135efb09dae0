/*
 * Models a resistor accessory placed in a harness design. It is exposed to the designer and
 * wiring-diagram APIs under separate names and is saved under its own serialized class tag. Both
 * shorter constructors chain to the three-argument one, which passes the library ID and version to
 * OccSpecialComponentBaseEC and then sets the resistor occurrence type. Resistance and
 * PowerDissipation are read-only views onto the library resistor reached through ResistorEntity,
 * shown in resistance and power units, and they are never stored on the occurrence. Each _VH
 * property returns the same holder as its plain counterpart, and all of them give null when the
 * entity is missing or not a Resistor.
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
    /// Occurrence of resistor accessory
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsResistorAccessory" )]
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdResistorAccessory" )]
    [Serializable,
    SerializedClassAttribute( "o3_resistorEC" )]
    public class OccResistorEC : OccSpecialComponentBaseEC, IOccResistor
    {
        /// <summary>
        /// OccResistorEC constructor
        /// </summary>
        public OccResistorEC() : this(null) { }

        /// <summary>
        /// OccResistorEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        public OccResistorEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }

        /// <summary>
        /// OccResistorEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        /// <param name="libID">libraryID</param>
        /// <param name="libVersion">libraryVersion</param>
        /// <exception cref="UnknownComponentGuidException">Library entity not found</exception>
        public OccResistorEC(FlexBaseOrganizer organizer, string libID, int libVersion) : base(organizer, libID, libVersion)  
        {
            // This is assigned only after the base constructor returns, so it overrides whatever
            // _type held before. The parameterless path reaches this point with a null organizer,
            // an empty library ID and version 0.
            _type = OCC_TYPE.wResistor;
        }

        /// <summary>
        /// Gets resistance
        /// </summary>
        [
        ApiProperty( ApiName = "Resistance", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Resistance/*", PropertyType = "ResistanceProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( "pgnResistance", "pgdResistance", "pgcGeneral", UNIT_CLASS.RESISTANCE, true )
        ]
        public ValueHolder Resistance { get { return ResistorEntity?.Resistance?.ValueHolder; } }

        /// <summary>
        /// Gets power dissipation
        /// </summary>
        [
        ApiProperty( ApiName = "PowerDissipation", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PowerDissipation/*", PropertyType = "PowerProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( "pgnPowerDissipation", "pgdPowerDissipation", "pgcGeneral", UNIT_CLASS.POWER, true )
        ]
        public ValueHolder PowerDissipation { get { return ResistorEntity?.PowerDissipation?.ValueHolder; } }

        /// <summary>
        /// Gets resistance value holder
        /// </summary>
        public ValueHolder Resistance_VH { get { return Resistance; } }

        /// <summary>
        /// Gets power dissipation value holder
        /// </summary>
        public ValueHolder PowerDissipation_VH { get { return PowerDissipation; } }

        #region Lib Entity

        /// <summary>
        /// Gets library entity
        /// </summary>
        private Resistor ResistorEntity
        {
            // Every read calls GetLibEntity and casts the result with as. Any entity that is not a
            // Resistor, or no entity at all, becomes null, which Resistance and PowerDissipation
            // return as a null ValueHolder.
            get { return GetLibEntity() as Resistor; }
        }

        #endregion
    }
}
