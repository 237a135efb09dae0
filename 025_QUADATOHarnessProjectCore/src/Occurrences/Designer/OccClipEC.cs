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
    /// Occurrence of clip accessory
    /// </summary>
    [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer, ApiName = "OccWsClipAccessory" )]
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
            // Clip occurrences are given the clip occurrence type, so code that branches on the
            // occurrence type treats them as clips.
            _type = OCC_TYPE.wCLIP;
        }

    }
}
