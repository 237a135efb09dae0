/*
 * Models a shield wire that mirrors its parent cable shield instead of holding its own data.
 * ParentShield finds that shield through the organizer's master occurrences, and most properties
 * (name, colors, core diameter, electrical options, ERP number, library data) read from it,
 * falling back to fixed defaults when no shield is found. Most setters are empty, so writes on the
 * wire are dropped; only the electrical option setters pass values on to the shield. Radius and
 * outside diameter come from the shield's library entity. Selection moves to the parent shield,
 * and the wire is hidden from the tree.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.CodeGenAttributes;

namespace QUADATO.Harness.ProjectCore.Occurrences.Designer
{
    #region Harness <-> HTF changes
    // The two ApiClass attributes publish this one class under two API names, one per document
    // kind; the second ignore list uses IgnoreOnlyInClassApiNames to limit it to those two names.
    [ApiClass(ApiName = "OccWsShieldWire", GenerateUserDefinedProperties = false, DocumentSelection = ApiAttribute.DocumentSelectionFlags.Schematic)]// Generate for schematic
    [ApiClass(ApiName = "OccWdShieldWire", GenerateUserDefinedProperties = false, DocumentSelection = ApiAttribute.DocumentSelectionFlags.Designer)]	// Generate for designer
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new [] { "HasFixedLength", "RequiredFixedLength", "HasSnap", "HasLengthAnnotation", "Manufacturer", "Supplier", "P8Exportable", "SeparationCode", "ElClass", "Color_RP", "InBom", "Insulation", "MaxCurrent", "MaxVoltage", "MinBendRadius_VH", "Resistivity", "Strands", "PG_StripColor"})]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new[] { "BendHighlighting", "PathInterpolationRadius_VH", "PG_Color",
      "Imprint", "Algorithm", "MaterialCode", "Selectable"}, IgnoreOnlyInClassApiNames = new[] { "OccWdShieldWire", "OccWsShieldWire" })]
    [ApiPropertyRedefine(ApiName = "OutsideDiameter", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, HpdName = "OutsideDiameter", Style = PropertyStyle.Default, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/OutsideDiameter/*", DerivationCase = MemberDerivationCase.Redefinition)]
    [ApiPropertyRedefine(ApiName = "CrossSection", PropertyType = "AreaProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, HpdName = "CoreDiameter", Style = PropertyStyle.Default, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/CrossSection/*", DerivationCase = MemberDerivationCase.Redefinition)]
    [ApiPropertyRedefine(ApiName = "MinBendingRadiusFactor", PropertyType = "DecimalProperty", IsReadOnly = false, DataRequest = ApiDataReaderRequest.Read, HpdName = "MinBendRadius_VH", Style = PropertyStyle.Default, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/MinBendingRadiusFactor/*")]
    [ApiPropertyRedefine(ApiName = "Length", PropertyType = "LengthProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read, HpdName = "Length_VH", DerivationCase = MemberDerivationCase.Redefinition, DocumentationFile = "../../Documentation/docsOccProperties.xml", DocumentationPath = "docs/members[@name='Properties']/Length/*")]
    #endregion
    [SerializedClass("o3_shieldwire")]
    public class OccShieldWire : OccSingleWireBase
    {
        // Both constructors call this after the base constructor runs, so the values set here are
        // the ones the object keeps: a dependent occurrence typed as a cable subpart.
        private void Init()
        {
            _independent = false;
            _type = OCC_TYPE.wCABLESUBPART;
        }

        /*
         * Property access
         */

        public OccCablesShieldGraphCond ParentShield => ParentOrganizer?.GetMasterOccsFirstIs<OccCablesShieldGraphCond>(this) as OccCablesShieldGraphCond;

        // Null either when no parent shield is found or when the shield's library sub entity is
        // not a CableEntShield; GetRadius checks for exactly this case.
        public CableEntShield ParentShieldEntity => ParentShield?.GetLibSubEntity() as CableEntShield;
        
        // Unlike the other shield lookups, these two do not use a null-conditional, so reading
        // them needs a parent shield to exist.
        public override OccControlPoint InnerPoint1 => ParentShield.OuterPoint1;
        public override OccControlPoint InnerPoint2 => ParentShield.OuterPoint2;

        // Constructors
		public OccShieldWire()
        {
            Init();
        }

        public OccShieldWire(FlexBaseOrganizer workspace) : base(workspace)
        {
            Init();
        }

        // True when at least one end is attached to a pin, for example a wire whose start ends on
        // a pin and whose end is free.
        public bool IsConductive()
        {
            return StartConnected() || EndConnected();
        }

        public bool StartConnected()
        {
            // Only the type of the outer point matters here; any other kind of control point
            // counts as not connected.
            return Utils.ObjectIs<IOccPin>(OuterPoint1);
        }

        public bool EndConnected()
        {
            return Utils.ObjectIs<IOccPin>(OuterPoint2);
        }

        // Maps a node onto this wire: an OccNodeStart gives this wire's start node, and any other
        // non-null node gives its end node.
        public OccNode GetCorrespondingNode(OccNode node)
        {
            if (node == null)
            {
                return null;
            }

            if (node is OccNodeStart)
            {
                return this.GetStartNode();
            }
            return this.GetEndNode();
        }

        // The terminal is not read from the wire's own node but from the shield node that node
        // belongs to.
        public override OccWireTerminal GetWireTerminal(IOccPin pin)
        {
            var node = GetNode(pin);
            if (node == null)
                return null;

            // This step expects the node found for the pin to have a ParentShieldNode; the result
            // is dereferenced on the next line.
            node = node.ParentShieldNode;
            return node.GetWireTerminal();
        }

        public override string Name => ParentShield?.Name ?? base.Name;

        public override bool TransferSelection => true;

        public override bool TreeNodeVisible => false;

        public override string ColorCode => ParentShield?.ColorCode ?? string.Empty;

        protected override bool ColorIsReadOnly => true;

        // With no parent shield, the getter returns a fixed fallback color, and the empty setter
        // ignores writes, which matches ColorIsReadOnly.
        protected override FlexColor Color_Major
        {
            get => ParentShield?.Color.Major ?? new FlexColor(0x7D, 0x7D,0x7D, 0xFF);
            set { }
        }

        protected override FlexColor Color_Minor
        {
            get => ParentShield?.Color.Minor ?? new FlexColor(0x7D, 0x7D, 0x7D, 0xFF);
            set { }
        }

        public override FlexColor Color_RP
        {
            get => FlexColor.Invalid;
            set { }
        }

        // With no shield, the getter returns a length property holding zero.
        public override Property CoreDiameterProperty => ParentShield?.CoreDiameterProperty ?? new Property(UNIT_CLASS.LENGTH, new ValueHolder(0d, 1));

        public override ValueHolder CoreDiameter_RP
        {
            get => CoreDiameter;
            set { }
        }

        // The copy takes only the library id, library version and algorithm. LibID goes through
        // the overridden getter, so when a shield exists the copy stores the shield's id in its
        // own field.
        public override OccControlPath CreateCopy()
        {
            return new OccShieldWire(_organizer)
            {
                _libID = LibID,
                _libVersion = LibVersion,
                Algorithm = Algorithm
            };
        }

        // Without a shield, the getter returns a new empty list on each call, so changes made to
        // it are not kept, and the setter drops the value.
        public override List<string> ElOptionsIDs
        {
            get => ParentShield?.ElOptionsIDs ?? new List<string>();
            set
            {
                if(ParentShield != null)
                    ParentShield.ElOptionsIDs = value;
            }
        }

        public override ExchElOptions ElOptions
        {
            get => ParentShield?.ElOptions ?? new ExchElOptions(new List<string>(), this);
            set
            {
                if (ParentShield != null)
                    ParentShield.ElOptions = value;
            }
        }

        public override string ERPNumber => ParentShield?.ERPNumber ?? string.Empty;

        public override void InitColor(bool forceReset) { }

        public override bool Insulation => false;

        public override bool IsFreeWire => false;

        public override ILibWire LibEntityIWire => null;

        public override CableEntWire LibEntityCableWire => null;

        public override string LibID
        {
            // The getter reads the shield and falls back to the wire's own field, which the setter
            // writes, when no parent shield exists.
            get => ParentShield?.LibID ?? base.LibID;
            set => base.LibID = value;
        }

        public override string LibraryName => ParentShield?.LibraryName ?? string.Empty;

        public override ValueHolder ManufacturingColor => ParentShield?.ManufacturingColor ?? new ValueHolder(string.Empty);

        public override float MinBendCoeficient => 0;

        public override ValueHolder MinBendRadius_RP
        {
            get => MinBendRadius_VH;
            set { }
        }

        // A new property is built on every read, with its value set to twice Radius; for example,
        // a shield core diameter of 4 gives radius 2 and an outside diameter of 4.
        public override Property OutsideDiameterProperty => new Property(FLEX_PROPERTY.OUTSIDE_DIAMETER, true) { ValueHolder = { NumVal = 2 * Radius } };

        public override ValueHolder OutsideDiameter_RP
        {
            get => OutsideDiameter;
            set { }
        }

        // The value is always computed from the parent shield's library entity; assigning it has
        // no effect.
        public override float Radius
        {
            get => GetRadius();
            set { }
        }

        public override bool RapidPrototype
        {
            get => false;
            set { }
        }

        // Selecting this wire passes the selection to its shield; the list holds a null entry when
        // no parent shield is found.
        public override List<BaseOccurrence> GetTransferSelectionTo() => new List<BaseOccurrence>()
        {
            ParentShield
        };

        // The wire's nodes are disposed before the base cleanup, and the _disposed check skips all
        // of this once that flag is set.
        public override void Dispose()
        {
            if (!_disposed)
            {
                GetNodes().ForEach(n => n.Dispose());
                base.Dispose();
            }
        }

        // Halves the shield entity's CoreDiameter, so a core diameter of 3 gives a radius of 1.5.
        private float GetRadius()
        {
            if (ParentShieldEntity == null)
            {
                // Without a shield entity, a developer message is shown and a tiny positive radius
                // is returned instead of a value read from the shield.
                RedPillMod.ShowMessage("dev.user", $"Cable shield end has no parent shield sub lib entity");
                return 0.001f; // placeholder to prevent exception
            }

            return ParentShieldEntity.CoreDiameter / 2;
        }
    }
}
