using System;
using System.Xml.Serialization;
using QUADATO.Harness.Accessor;
using QUADATO.Harness.Catalog;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Comp.Composites;
using QUADATO.Harness.Comp.Panels;
using QUADATO.Harness.Comp.Panels.GridColumns;
using QUADATO.Harness.Comp.Panels.Grids;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Constants;
using QUADATO.Harness.Common.Enums;
using QUADATO.Harness.Common.LrsSystem.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Shapes;
using QUADATO.Harness.Common.Shapes.Base;
using QUADATO.Harness.Common.UIInteraction;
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
    /// Occurrence of fuse accessory EC
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.DesktopHarness, ApiName = "OccWsFuseAccessory" )]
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
            // Sets the fuse type after the base constructor has run, in the constructor body.
            _type = OCC_TYPE.wFuse;
        }

        /// <summary>
        /// Gets rated current
        /// </summary>
        [
        ApiProperty( ApiName = "RatedCurrent", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/RatedCurrent/*", PropertyType = "CurrentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Part),
        EditableAttribute( "pgnRatedCurrent", "pgdRatedCurrent", "pgcGeneral", UNIT_CLASS.CURRENT, true )
        ]
        public ValueHolder RatedCurrent { get { return FuseEntity?.RatedCurrent?.ValueHolder; } }

        /// <summary>
        /// Gets time to respond.
        /// </summary>
        [
        ApiProperty( ApiName = "TimeToRespond", DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/TimeToRespond/*", PropertyType = "TimeProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Part),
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
            // Returns null when the entity is not a Fuse, so RatedCurrent, TimeToRespond and their
            // _VH aliases can all be null.
            get { return GetLibEntity() as Fuse; }
        }

        #endregion
    }
}
