using System;
using System.Xml.Serialization;
using QUADATO.Harness.Accessor;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Comp.Composites;
using QUADATO.Harness.Comp.Panels;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Constants;
using QUADATO.Harness.Common.Enums;
using QUADATO.Harness.Common.LrsSystem.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Shapes;
using QUADATO.Harness.Common.Shapes.Base;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Exceptions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Entities.Style;
using QUADATO.Harness.Core.LibEntities.Entities.Style.Enums;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.LibEntities.Enums.Note;
using QUADATO.Harness.Core.LibEntities.Managers;
using QUADATO.Harness.Core.Managers;
using QUADATO.Harness.Core.Managers.TextManagement;
using QUADATO.Harness.Core.Occurrences;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.References;
using QUADATO.Harness.Core.Request.DataRequests;
using QUADATO.Harness.Core.Request.DataRequests.Enums;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Constants;
using QUADATO.Harness.ProjectCore.Constants.Resources;
using QUADATO.Harness.ProjectCore.Helpers;
using QUADATO.Harness.ProjectCore.Occurrences.Dimensions;
using QUADATO.Harness.ProjectCore.Occurrences.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Menus;
using QUADATO.Harness.ProjectCore.Occurrences.Pin;
using QUADATO.Harness.ProjectCore.Occurrences.Properties;
using QUADATO.Harness.ProjectCore.Occurrences.Regions;
using QUADATO.Harness.ProjectCore.Occurrences.Separators;
using QUADATO.Harness.ProjectCore.Occurrences.Settings;
using QUADATO.Harness.ProjectCore.Occurrences.Settings.Groups;
using QUADATO.Harness.ProjectCore.Occurrences.Style;
using QUADATO.Harness.ProjectCore.Occurrences.UniversalVariantProgrammer;
using QUADATO.Harness.StdProviders.Resources;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence of capacitor accessory
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.DesktopHarness, ApiName = "OccWsCapacitorAccessory" )]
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
            // Sets the capacitor type after the base constructor has run, in the constructor body.
            _type = OCC_TYPE.wCapacitor;
        }

        /// <summary>
        /// Gets max voltage
        /// </summary>
        [
        ApiProperty( ApiName = "MaxVoltage", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MaxVoltage/*", PropertyType = "VoltageProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Part),
        EditableAttribute( "pgnMaxVoltage", "pgdMaxVoltage", "pgcGeneral", UNIT_CLASS.VOLTAGE, true )
        ]
        public ValueHolder MaxVoltage { get { return CapacitorEntity?.MaxVoltage?.ValueHolder; } }

        /// <summary>
        /// Gets capaciity
        /// </summary>
        [
        ApiProperty( ApiName = "Capacity", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Capacity/*", PropertyType = "CapacitanceProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Part),
        EditableAttribute( "pgnCapacity", "pgdCapacity", "pgcGeneral", UNIT_CLASS.CAPACITANCE, true )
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
            // Returns null when the entity is not a Capacitor. MaxVoltage, Capacity and their _VH
            // aliases then return null.
            get { return GetLibEntity() as Capacitor; }
        }

        #endregion
    }
}
