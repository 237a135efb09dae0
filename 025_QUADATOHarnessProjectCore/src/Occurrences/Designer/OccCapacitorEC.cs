/*
 * Models a capacitor accessory placed in a harness design. It is exposed to the designer and
 * wiring-diagram APIs under separate names and is saved under its own serialized class tag. Both
 * shorter constructors chain to the three-argument one, which passes the library ID and version to
 * OccSpecialComponentBaseEC and then sets the occurrence type. MaxVoltage and Capacity are
 * read-only views onto the library capacitor reached through CapacitorEntity, and the occurrence
 * stores none of these values itself. Each _VH property returns the same ValueHolder as its plain
 * counterpart, and every getter yields null when the library entity is missing, is not a
 * Capacitor, or lacks the value.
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
    /// Occurrence of capacitor accessory
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsCapacitorAccessory" )]
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdCapacitorAccessory" )]
    [Serializable,
    SerializedClassAttribute( "o3_capacitorEC" )]
    public class OccCapacitorEC : OccSpecialComponentBaseEC, IOccCapacitor
    {
        /// <summary>
        /// OccCapacitorEC constructor
        /// </summary>
        public OccCapacitorEC() : this(null) { }

        /// <summary>
        /// OccCapacitorEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        public OccCapacitorEC(FlexBaseOrganizer organizer) : this(organizer,string.Empty, 0) { }

        /// <summary>
        /// OccCapacitorEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        /// <param name="libID">libraryID</param>
        /// <param name="libVersion">libraryVersion</param>
        /// <exception cref="UnknownComponentGuidException">Library entity not found</exception>
        public OccCapacitorEC(FlexBaseOrganizer organizer, string libID, int libVersion) : base(organizer, libID, libVersion) 
        {
            // This runs after the base constructor has returned, so the type set here replaces
            // whatever _type held during base construction. The parameterless constructor reaches
            // this point with a null organizer, an empty library ID and version 0.
            _type = OCC_TYPE.wCapacitor;
        }

        /// <summary>
        /// Gets max voltage
        /// </summary>
        [
        ApiProperty( ApiName = "MaxVoltage", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*", PropertyType = "VoltageProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( "pgnMaxVoltage", "pgdMaxVoltage", "pgcGeneral", UNIT_CLASS.VOLTAGE, true )
        ]
        public ValueHolder MaxVoltage { get { return CapacitorEntity?.MaxVoltage?.ValueHolder; } }

        /// <summary>
        /// Gets capaciity
        /// </summary>
        [
        ApiProperty( ApiName = "Capacity", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Capacity/*", PropertyType = "CapacitanceProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Occurrence),
        EditableAttribute( "pgnCapacity", "pgdCapacity", "pgcGeneral", UNIT_CLASS.CAPACITY, true )
        ]
        public ValueHolder Capacity { get { return CapacitorEntity?.Capacity?.ValueHolder; } }

        /// <summary>
        /// Gets max voltage value holder
        /// </summary>
        public ValueHolder MaxVoltage_VH { get { return MaxVoltage; } }

        /// <summary>
        /// Gets capacity value holder
        /// </summary>
        public ValueHolder Capacity_VH { get { return Capacity; } }

        #region Lib Entity

        /// <summary>
        /// Gets library entity
        /// </summary>
        private Capacitor CapacitorEntity
        {
            // GetLibEntity is called on every read, so the values always follow the current
            // library entity. The as cast turns a missing entity, or one of another kind, into
            // null, and the getters above pass that on as a null ValueHolder.
            get { return GetLibEntity() as Capacitor; }
        }

        #endregion
    }
}
