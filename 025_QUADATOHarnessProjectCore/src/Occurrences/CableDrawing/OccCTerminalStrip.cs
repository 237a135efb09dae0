/*
 * A terminal strip occurrence on a drawing, exposed to the API with manufacturer and supplier
 * hidden and persisted under its own class key. Both constructors set its occurrence type. Unlike
 * the other cable drawing parts, it accepts any FlexBaseOrganizer.
 */
using System;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.ProjectCore.DisplayConfigurations;
using QUADATO.Harness.ProjectCore.Organization;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
    [Serializable]
    [ApiClass(ApiName = "OccCdTerminalStrip", DocumentSelection = ApiAttribute.DocumentSelectionFlags.CableDrawing)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "Manufacturer", "Supplier" })]
    [Common.Persistence.SerializedClass("occcterminalstrip")]
    public class OccCTerminalStrip : OccCNonGraphDerrivedBase, IUVP2DOccTerminalStrip
    {
        #region constructors

        public OccCTerminalStrip()
            : base()
        {
            Initialize();
        }

        public OccCTerminalStrip(FlexBaseOrganizer organizer)
            : base(organizer)
        {
            Initialize();
        }

        // Shared by both constructors so the type tag is set on deserialization as well as on
        // creation.
        private void Initialize()
        {
            _type = OCC_TYPE.cTERMINALSTRIP;
        }

        #endregion constructors
    }
}
