/*
 * Declares the backshell occurrence for schematic and device designs. It is exposed to the API
 * under two names and persisted under its own serialized class key. Apart from the occurrence type
 * it sets when built, it adds no state or behaviour to its base part class.
 */
using System;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.PlatformCore.Interfaces;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    /// <summary>
    /// Repräsentiert ein Backshell in einem Design.
    /// </summary>
    [Serializable]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic, ApiName = "OccWsBackShellAccessory")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Device, ApiName = "OccWdBackShellAccessory")]
    [SerializedClass("o3_bshellEC")]
    public class OccBackShellEC : OccPartBaseEC, IUVPDOccBackShell
    {
        /// <summary>
        /// The constructors chain down to the three-argument one. A missing organizer becomes null,
        /// and a missing library reference becomes an empty ID with version 0, so every
        /// construction path sets the occurrence type below.
        /// </summary>
        public OccBackShellEC() : this(null) { }
        public OccBackShellEC(FlexBaseOrganizer organizer) : this(organizer, string.Empty, 0) { }
        public OccBackShellEC(FlexBaseOrganizer organizer, string libID, int libVersion)
            : base(organizer, libID, libVersion)
        {
            _type = OCC_TYPE.wPART;
        }
    }
}
