namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Common.Uvp;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Core.Serialization;
    using QUADATO.Harness.Graphics.Renderables.CableDrawing;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Geometries;
    using QUADATO.Harness.Primitives;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using System;

    /// <summary>
    /// Represents a cable.
    /// </summary>
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "FillPattern" })]
    [SerializedClass("occccablewire")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project, ApiName = "OccCdCableWire")]
    [Serializable]
    public class OccCCableWire : OccCCableWireBase, IUVPNBWireOccurrence
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OccCCableWire" /> class.
        /// </summary>
        public OccCCableWire()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OccCCableWire" /> class.
        /// </summary>
        public OccCCableWire(FlexCableDrawing organizer)
            : base(organizer)
        {
        }
    }
}
