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
    /// Occurrence of resistor accessory
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.DesktopHarness, ApiName = "OccWsResistorAccessory" )]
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
            // Sets the resistor type after the base constructor has run, in the constructor body.
            _type = OCC_TYPE.wResistor;
        }

        /// <summary>
        /// Gets resistance
        /// </summary>
        [
        ApiProperty( ApiName = "Resistance", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Resistance/*", PropertyType = "ResistanceProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Part),
        EditableAttribute( "pgnResistance", "pgdResistance", "pgcGeneral", UNIT_CLASS.RESISTANCE, true )
        ]
        public ValueHolder Resistance { get { return ResistorEntity?.Resistance?.ValueHolder; } }

        /// <summary>
        /// Gets power dissipation
        /// </summary>
        [
        ApiProperty( ApiName = "PowerDissipation", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/PowerDissipation/*", PropertyType = "PowerProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Part),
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
            // Returns null when the entity is not a Resistor. Resistance, PowerDissipation and
            // their _VH aliases then return null instead of throwing.
            get { return GetLibEntity() as Resistor; }
        }

        #endregion
    }
}
