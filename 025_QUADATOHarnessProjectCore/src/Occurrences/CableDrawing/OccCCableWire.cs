namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    using QUADATO.Harness.CodeGenAttributes;
    using QUADATO.Harness.Common.Attributes;
    using QUADATO.Harness.Common.Defaults;
    using QUADATO.Harness.Common.ERPExchange;
    using QUADATO.Harness.Common.Extensions;
    using QUADATO.Harness.Common.Persistence;
    using QUADATO.Harness.Common.Strings;
    using QUADATO.Harness.Common.TreeViewEntities;
    using QUADATO.Harness.Common.Uvp;
    using QUADATO.Harness.Core.Attributes;
    using QUADATO.Harness.Core.Interfaces;
    using QUADATO.Harness.Core.Management;
    using QUADATO.Harness.Core.Relations;
    using QUADATO.Harness.Core.Serialization;
    using QUADATO.Harness.Core.Signaling;
    using QUADATO.Harness.Graphics.Include;
    using QUADATO.Harness.Graphics.Renderables.CableDrawing;
    using QUADATO.Harness.Graphics.Renderables.Common;
    using QUADATO.Harness.Graphics.Renderables.Include;
    using QUADATO.Harness.MathLib;
    using QUADATO.Harness.MathLib.Analytical;
    using QUADATO.Harness.MathLib.Geometries;
    using QUADATO.Harness.Primitives;
    using QUADATO.Harness.ProjectCore.Organization;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.LengthsParts;
    using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Segments;
    using QUADATO.Harness.ProjectCore.Occurrences.CommonLib;
    using QUADATO.Harness.ProjectCore.Occurrences.CommonLib.CorrectingTubes;
    using QUADATO.Harness.ProjectCore.Occurrences.CommonLib.Protections;
    using QUADATO.Harness.ProjectCore.Occurrences.CommonLib.Shields;
    using QUADATO.Harness.ProjectCore.Occurrences.CommonLib.ShrinkTubes;
    using QUADATO.Harness.ProjectCore.Occurrences.CommonLib.Structures.Lines;
    using QUADATO.Harness.ProjectCore.Occurrences.CommonLib.Taggings;
    using QUADATO.Harness.ProjectCore.Occurrences.CommonLib.Wires;
    using QUADATO.Harness.ProjectCore.Occurrences.CommonLib.Wrappings;
    using QUADATO.Harness.ProjectCore.Occurrences.Designer;
    using QUADATO.Harness.ProjectCore.SlaveStructs;
    using QUADATO.Harness.ProjectCore.Tools.CableProject;
    using QUADATO.Harness.ProjectCore.Tools.ERP;
    using QUADATO.Harness.ProjectCore.Uvp.Implementation.Base;
    using QUADATO.Harness.ProjectCore.Uvp.Interfaces.NBOcc;
    using QUADATO.Harness.ProjectCore.Uvp.Interfaces.NBOcc.Connectors;
    using QUADATO.Harness.ProjectCore.Uvp.Interfaces.NBOcc.Shields;
    using QUADATO.Harness.ProjectCore.Uvp.Interfaces.NBOcc.ShrinkTubes;
    using QUADATO.Harness.ProjectCore.Uvp.Interfaces.NBOcc.SpecialConnectorData;
    using QUADATO.Harness.ProjectCore.Uvp.Interfaces.NBOcc.Wires;
    using QUADATO.Harness.ProjectCore.Uvp.Interfaces.NBOcc.Wrappings;
    using System;

    /// <summary>
    /// Represents a cable.
    /// </summary>
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] { "FillPattern" })]
    [SerializedClass("occccablewire")]
    [ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.ProjectOpen, ApiName = "OccCdCableWire")]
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
