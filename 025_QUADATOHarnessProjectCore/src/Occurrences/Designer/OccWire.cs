/*
 * Defines the plain wire occurrence, published to the API under eight names: plain, rapid, cable
 * and rapid-cable wires, each for schematic and designer documents. Per-name ignore lists and
 * property redefinitions decide which properties each generated API class shows. The class itself
 * only sets its occurrence type and object id in Init, which both constructors call, and it is
 * persisted under the o3_wire serialization tag.
 */
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.Core;
using System;


namespace QUADATO.Harness.ProjectCore.Occurrences.Designer 
{
    #region Harness <-> HTF changes
    // The PG_Color ignore list has no IgnoreOnlyInClassApiNames, so it applies to every API name
    // below. The other ignore lists and the redefinitions that carry ApiClassNames apply only to
    // the names they list, and the rapid names hide the most properties, including diameters and
    // material data. The Length redefinition has no name list, so it applies to all names.
    [ApiClass(ApiName = "OccWsWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)] // Generate for schematic
    [ApiClass(ApiName = "OccWdWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]  // Generate for designer
    [ApiClass(ApiName = "OccWsRapidWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]// Generate for schematic
    [ApiClass(ApiName = "OccWdRapidWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]	// Generate for designer

    [ApiClass(ApiName = "OccWsCableWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)] // Generate for schematic
    [ApiClass(ApiName = "OccWdCableWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]  // Generate for designer
    [ApiClass(ApiName = "OccWsRapidCableWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]// Generate for schematic
    [ApiClass(ApiName = "OccWdRapidCableWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]	// Generate for designer

    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new [] { "PG_Color"})]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new [] { "Exportable3D", "RequiredFixedLength", "HasSnap", "HasLengthAnnotation", "InBom", "HasFixedLength", "Supplier", "Manufacturer", "P8Exportable", "SeparationCode", "ElClass" }, IgnoreOnlyInClassApiNames = new [] { "OccWsCableWire", "OccWdCableWire", "OccWdsShieldWire", "OccWdShieldWire" })]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new [] { "Exportable3D", "RequiredFixedLength", "HasSnap", "HasLengthAnnotation", "InBom", "HasFixedLength", "Supplier", "Manufacturer", "P8Exportable", "SeparationCode", "ElClass", "OutsideDiameter", "CoreDiameter", "Color_RP", "MaterialCode", "MaxVoltage", "MaxCurrent", "Resistivity", "Strands" }, IgnoreOnlyInClassApiNames = new [] { "OccWsRapidCableWire", "OccWdRapidCableWire" })]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new [] { "Manufacturer", "Supplier", "P8Exportable", "OutsideDiameter", "CoreDiameter", "Color_RP", "MaterialCode", "MaxVoltage", "MaxCurrent", "Resistivity", "Strands" }, IgnoreOnlyInClassApiNames = new [] { "OccWsRapidWire", "OccWdRapidWire" })]    
    [ApiPropertyRedefine(ApiName = "OutsideDiameter", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, HpdName = "OutsideDiameter", Style = PropertyStyle.Default, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*", DerivationCase = MemberDerivationCase.Redefinition, ApiClassNames = new [] { "OccWsWire", "OccWdWire", "OccWsCableWire", "OccWdCableWire", "OccWdsShieldWire", "OccWdShieldWire" })]
    [ApiPropertyRedefine(ApiName = "CrossSection", PropertyType = "AreaProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, HpdName = "CoreDiameter", Style = PropertyStyle.Default, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*", DerivationCase = MemberDerivationCase.Redefinition, ApiClassNames = new [] { "OccWsWire", "OccWdWire", "OccWsCableWire", "OccWdCableWire", "OccWdsShieldWire", "OccWdShieldWire" })]
    [ApiPropertyRedefine(ApiName = "MinBendingRadiusFactor", PropertyType = "DecimalProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read, HpdName = "MinBendRadius_VH", Style = PropertyStyle.Default, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MinBendingRadiusFactor/*", ApiClassNames = new [] { "OccWsRapidWire", "OccWdRapidWire", "OccWsRapidCableWire", "OccWdRapidCableWire", "OccWdsShieldWire", "OccWdShieldWire" })]
    [ApiPropertyRedefine(ApiName = "Length", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, HpdName = "Length_VH", DerivationCase = MemberDerivationCase.Redefinition, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*")]

    #endregion
    [Serializable]
    [SerializedClass("o3_wire")]
    public class OccWire : OccSingleWireBase, IUVPDOccWire
    {
        // Both constructors finish with Init, so the type and object id set there replace any
        // values the base constructor may have set.
        public OccWire()
        {
            this.Init();
        }
            
        // The workspace goes to the base constructor before Init runs; apart from that, this
        // constructor matches the parameterless one.
        public OccWire(FlexBaseOrganizer workspace) : base(workspace)
        {
            this.Init();
        }

        private void Init()
        { 
            // This type value tells a plain wire apart from the shield wire, which uses the same
            // base class but is typed as a cable subpart.
            _type = OCC_TYPE.wWIRE;
            // Every new wire starts with this same fixed object id pair, whichever constructor
            // creates it.
            _fullObjectId = new FullObjectId(18, -1);
        }
	}
}
