using System;
using System.Xml.Serialization;
using QUADATO.Harness.Accessor;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Comp.Composites;
using QUADATO.Harness.Comp.Panels;
using QUADATO.Harness.Comp.Panels.GridColumns;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Constants;
using QUADATO.Harness.Common.Enums;
using QUADATO.Harness.Common.LrsSystem;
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
using QUADATO.Harness.ProjectCore.Occurrences.Points;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence of splice accessory
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.DesktopHarness, ApiName = "OccWsSpliceAccessory" )]
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdSpliceAccessory" )]
    [Serializable, 
    SerializedClassAttribute( "o3_spliceEC" )]
    public class OccSpliceEC : OccSpecialComponentBaseEC, IUVPDOccSplice
    {
        /// <summary>
        /// OccSpliceEC constructor
        /// </summary>
        public OccSpliceEC() : this(null) { }

        /// <summary>
        /// OccSpliceEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        public OccSpliceEC(FlexBaseOrganizer organizer) : this(organizer, String.Empty, 0) { }

        /// <summary>
        /// OccSpliceEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        /// <param name="libID">libraryID</param>
        /// <param name="libVersion">libraryVersion</param>
        /// <exception cref="UnknownComponentGuidException">Library entity not found</exception>
        public OccSpliceEC(FlexBaseOrganizer organizer, String libID, Int32 libVersion) : base(organizer, libID, libVersion) { _type = OCC_TYPE.wSPLICE; }

        /// <summary>
        /// Gets embeded length
        /// </summary>
        [
        ApiProperty( ApiName = "EmbeddedLength", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/EmbeddedLength/*", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Part),
        EditableAttribute(Name = "pgnEmbededLength", Description = "pgdEmbededLength", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH)
        ]
        public ValueHolder EmbededLength
        {
            get
            {
                // Never returns null. With no splice entity, or no embedded length, it returns 0.0
                // in the current length unit from the settings. For example, with millimetres set,
                // a missing value reads as 0 mm rather than an empty cell.
                return SpliceEntity?.EmbededLength?.ValueHolder ?? new ValueHolder(0.0, QUADATO.Harness.Core.Settings.Settings.GetUnits().Length);
            }
        }

        /// <summary>
        /// Gets splice type
        /// </summary>
        [EditableAttribute(Name = "pgnSpliceType", Description = "pgdSpliceType", Category = "pgcAdvanced")]
        public string SpliceType
        {
            get
            {
                // The entity is read once into a local, so the null check and the later read use
                // the same object.
                var splice = SpliceEntity;
                if (splice != null)
                {
                    // The numeric library value is cast straight to the SpliceType enum and then
                    // turned into its localized text from the "Library" resources. A number with
                    // no matching enum member still casts without error.
                    return LRS.Instance.GetEnum<QUADATO.Harness.Core.LibEntities.Enums.SpliceType>("Library", (QUADATO.Harness.Core.LibEntities.Enums.SpliceType) splice.SpliceType.ValueHolder.NumVal);
                }
                else
                {
                    // Without a splice entity the grid shows an empty string instead of null.
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets library entity
        /// </summary>
        private Splice SpliceEntity
        {
            // Null when the library entity is not a Splice; both properties above check for that.
            get { return LibEntity as Splice; }
        }
    }
}
