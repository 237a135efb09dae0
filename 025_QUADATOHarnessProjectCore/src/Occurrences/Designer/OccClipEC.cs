using System;
using System.Xml.Serialization;
using QUADATO.Harness.Accessor;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Comp.Composites;
using QUADATO.Harness.Comp.Panels;
using QUADATO.Harness.Comp.Panels.GridColumns;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Enums;
using QUADATO.Harness.Common.LrsSystem.Interfaces;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Shapes;
using QUADATO.Harness.Common.Shapes.Base;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Entities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.LibEntities.Enums.Note;
using QUADATO.Harness.Core.Managers;
using QUADATO.Harness.Core.Managers.TextManagement;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Request.DataRequests.Enums;
using QUADATO.Harness.Core.Serialization;
using QUADATO.Harness.Core.Settings;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Constants;
using QUADATO.Harness.ProjectCore.Helpers;
using QUADATO.Harness.ProjectCore.Occurrences.Dimensions;
using QUADATO.Harness.ProjectCore.Occurrences.Enums;
using QUADATO.Harness.ProjectCore.Occurrences.Regions;
using QUADATO.Harness.ProjectCore.Occurrences.Settings.Groups;
using QUADATO.Harness.StdProviders.Resources;
using QUADATO.Harness.Common.Constants;
using QUADATO.Harness.Core.LibEntities.Entities.Style;
using QUADATO.Harness.Core.LibEntities.Entities.Style.Enums;
using QUADATO.Harness.Core.Occurrences;
using QUADATO.Harness.ProjectCore.Constants.Resources;
using QUADATO.Harness.ProjectCore.Occurrences.Exceptions;
using QUADATO.Harness.ProjectCore.Occurrences.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Menus;
using QUADATO.Harness.ProjectCore.Occurrences.Pin;
using QUADATO.Harness.ProjectCore.Occurrences.Properties;
using QUADATO.Harness.ProjectCore.Occurrences.Settings;
using QUADATO.Harness.ProjectCore.Occurrences.Settings.Groups;
using QUADATO.Harness.ProjectCore.Occurrences.Style;
using QUADATO.Harness.Core.LibEntities.Managers;
using QUADATO.Harness.ProjectCore.Occurrences.UniversalVariantProgrammer;
using QUADATO.Harness.ProjectCore.Occurrences.Connections;
using QUADATO.Harness.ProjectCore.Occurrences.Dimensions.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Points;
using Application = QUADATO.Harness.StdProviders.Application;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Occurrence of clip accessory
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.DesktopHarness, ApiName = "OccWsClipAccessory" )]
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.WiringDiagram, ApiName = "OccWdClipAccessory" )]
    [Serializable,
    SerializedClassAttribute( "o3_cliptEC" )]
    public class OccClipEC : OccPartBaseEC, IUVPDOccClip
    {
        /// <summary>
        /// OccClipEC constructor
        /// </summary>
        public OccClipEC() : this(null) { }

        /// <summary>
        /// OccClipEC constructor
        /// </summary>
        /// <param name="organizer">FlexBaseOrganizer</param>
        public OccClipEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }

        /// <summary>
        /// OccClipEC constructor
        /// </summary>
        /// <param name="organizer">Organizer</param>
        /// <param name="libID">libID of Occurrence</param>
        /// <param name="libVersion">version of Occurrence</param>
        /// <exception cref="UnknownComponentGuidException">Library entity not found</exception>
        public OccClipEC(FlexBaseOrganizer organizer, string libID, int libVersion) : base(organizer, libID, libVersion)
        {
            // Clip occurrences are given the leading part occurrence type, the same value
            // OccLeadingPartEC and OccGrommetEC assign. Any code that branches on the occurrence
            // type therefore treats a clip like a leading part. Only the serialized class name and
            // the API names set this class apart.
            _type = OCC_TYPE.wLEADING_PART;
        }

    }
}
