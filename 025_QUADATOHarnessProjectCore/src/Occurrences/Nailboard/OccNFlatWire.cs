/*
 * Represents one wire of a flat cable on a nailboard. The public constructor copies its fixed data
 * (library id and version, length, imprint, connected pins, electrical options, supplier) from a
 * virtual wire. Most library-derived properties are not stored. Each read finds the first
 * OccNFlatCable master of this occurrence on the nailboard and asks it for the sub-entity matching
 * _libID. When there is no such cable, no sub-entity, or a sub-entity of the wrong kind, they
 * return Invalid, NaN or an empty string. End positions come from the pin points behind the pins
 * slaved to this wire, and visibility follows notifications from the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Interfaces;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [SerializedClass("o2_wirefl")]
    [ApiClass(ApiName = "OccNbRibbonCableWire", DocumentSelection = ApiAttribute.DocumentSelectionFlags.Nailboard)]
    [ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[] {"Color", "AvoidApplyDisplayConfiguration" })]
    public class OccNFlatWire : OccNBasePath, IDrawingWireOccurrence, IOccNControlPathTableItem
    {
        // Copied from the virtual wire when built from one, and afterwards only read, through
        // ImprintUI.
        [Serialized("imprint")]
        private string _imprint;
        // Text of the connected pins, copied from the virtual wire's ConnectedPinsUI and exposed
        // unchanged by ConnectedPinsUI.
        [Serialized("connpins")]
        private string _connPins;

        // Sets only the two flags shared with the other constructor; library data and _type are
        // left as they are.
        public OccNFlatWire()
        { 
             _independent = false;
            _treeNodeVisible = true;
        }

        // The base receives the virtual wire's id, name, properties and rapid-prototype flag, so
        // this occurrence shares its identity with the virtual wire it came from.
        public OccNFlatWire(FlexNailboard nailboard, OccVirtualWire occVWire) :
            base(nailboard, occVWire.ID, occVWire.Name, occVWire.Properties, occVWire.RapidPrototype)
        {
            _libID = occVWire.LibID;
            _libVersion = occVWire.LibVersion;
            // The length arrives as a ValueHolder number and is narrowed to float here.
            _length = (float)occVWire.Length_VH.NumVal;
            _imprint = occVWire.Imprint;
            _connPins = occVWire.ConnectedPinsUI;
            // Builds a new list from the option ids, so later changes to this list are not made to
            // the virtual wire's collection.
            _elOptions = new List<string>(occVWire.ElOptions.ElOptionsIds);
            _supplierID = occVWire.SupplierID;

             _independent = false;
            _treeNodeVisible = true;
            _type = OCC_TYPE.nWIRE;
        }
        
        public string ParentPathName
        {
            get {
                // Searches the direct Parents collection. GetCableSubEntity uses the nailboard
                // master lookup instead, so the two can resolve differently.
                OccNFlatCable parent = Parents.FirstOrDefault(plParent => plParent is OccNFlatCable) as OccNFlatCable;
                if (parent != null)
                {

                    return parent.Name;
                }
                return string.Empty;
            }
        }

        // Gives the wire's outer diameter as a float, or NaN when no CableEntWire is found. Since
        // NaN is unequal to every value, callers must test it with float.IsNaN.
        public override float Obesity
        {
            get
            {
                CableEntity cableSubEntity = GetCableSubEntity();
                if ((cableSubEntity != null) && (cableSubEntity is CableEntWire))
                    return (float)((CableEntWire)cableSubEntity).OutDiameter_VH.NumVal;

                return float.NaN;
            }
        }
        // False when the sub-entity is missing or is not a wire; ShowProperty uses it to decide
        // whether the stripe colour is listed.
        public bool LibMulticolor
        {
            get
            {
                CableEntWire cableEntWire = GetCableSubEntity() as CableEntWire;
                return (cableEntWire != null) && cableEntWire.Multicolor;
            }
        }



        [Editable(Name = "pgnLibraryName", Description = "pgdLibraryName", Category = "pgcGeneral", ReadOnly = true)]
        public override string LibraryName
        {
            get
            {
                // Unlike the other library properties, this one also accepts a shield sub-entity,
                // so a shield still reports its library name.
                CableEntity cableEntity = GetCableSubEntity();
                if (null != cableEntity
                    && ((cableEntity is CableEntWire) || (cableEntity is CableEntShield)))
                {
                    return cableEntity.Name;
                }
                return string.Empty;
            }
        }

		/// <summary>
		/// Raw manufacturer color. Use the 'decoded' property 'Color' instead to access the color. 
		/// </summary>
		[Editable(Name = "pgnManufacturingColor", Description = "pgdManufacturingColor", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.STRING)]
		public override ValueHolder ManufacturingColor
        {
			// Wraps the library ColorCode in a new ValueHolder on every read, so edits to the
			// returned holder do not reach the library entity.
			get
            {
                CableEntity cableEntity = GetCableSubEntity();
                if ((null != cableEntity) && (cableEntity is CableEntWire))
					return new ValueHolder(((CableEntWire)cableEntity).ColorCode);
                return ValueHolder.Invalid;
            }
        }

        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/LibraryColor/*", ApiName = "LibraryColor", PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnWireInsulationColor", Description = "pgdWireInsulationColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor WireInsulationColor
        {
            get
            {
                // FlexColor.Invalid signals that the resolved sub-entity is absent or not a wire.
                CableEntity cableEntity = GetCableSubEntity();
                if ((null != cableEntity) && (cableEntity is CableEntWire))
                    return ((CableEntWire)cableEntity).Color;
                return FlexColor.Invalid;
            }
        }

        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/StripeColor/*", ApiName = "LibraryStripeColor", PropertyType = "ColorProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnWireInsulationStripeColor", Description = "pgdWireInsulationStripeColor", Category = "pgcGeneral", ReadOnly = true)]
        public FlexColor WireInsulationStripeColor
        {
            get
            {
                CableEntity cableEntity = GetCableSubEntity();
                if ((null != cableEntity) && (cableEntity is CableEntWire))
                    return ((CableEntWire)cableEntity).StripeColor;
                return FlexColor.Invalid;
            }
        }

        [Editable(Name = "pgnOutsideDiameter", Description = "pgdOutsideDiameter", Category = "pgcGeneral", UnitClass = UNIT_CLASS.LENGTH, ReadOnly = true)]
        public override ValueHolder OutsideDiameter_VH
        {
            get
            {
                // Returns the same library value as Obesity, but as a ValueHolder with units for
                // the property grid.
                CableEntity cableEntity = GetCableSubEntity();
                if ((null != cableEntity) && (cableEntity is CableEntWire))
                    return ((CableEntWire)cableEntity).OutDiameter_VH;
                return ValueHolder.Invalid;

            }
        }

        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/CrossSection/*", ApiName = "CrossSection", PropertyType = "AreaProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnCoreSize", Description = "pgdCoreSize", Category = "pgcGeneral", UnitClass = UNIT_CLASS.AREA, ReadOnly = true)]
        public ValueHolder CoreSize_VH
        {
            get
            {
                CableEntity cableEntity = GetCableSubEntity();
                if ((null != cableEntity) && (cableEntity is CableEntWire))
                    return ((CableEntWire)cableEntity).CoreSize_VH;
                return ValueHolder.Invalid;

            }
        }

        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/ConnectedPins/*", ApiName = "ConnectedPins", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnConnectedPins", Description = "pgdConnectedPins", Category = "pgcGeneral", ReadOnly = true)]
        public string ConnectedPinsUI
        {
            get { return _connPins; }
        }

        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/Imprint/*", ApiName = "Imprint", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnImprint", Description = "pgdImprint", Category = "pgcAdvanced", ReadOnly = true)]
        public string ImprintUI
        {
            get { return _imprint;}
        }

        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/Resistivity/*", ApiName = "Resistivity", PropertyType = "ResistivityProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnResistivity", Description = "pgdResistivity", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.RESISTIVITY, ReadOnly = true)]
        public ValueHolder Resistivity
        {
            get
            {
                // Besides the type check, the Resistivity object itself must be non-null;
                // otherwise ValueHolder.Invalid is returned.
                CableEntity cableEntity = GetCableSubEntity();
                if ((null != cableEntity) && (cableEntity is CableEntWire) && ((CableEntWire)cableEntity).Resistivity != null)
                    return ((CableEntWire)cableEntity).Resistivity.ValueHolder;
                return ValueHolder.Invalid;

            }
        }

        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/MaxVoltage/*", ApiName = "MaximalVoltage", PropertyType = "VoltageProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnMaxVoltage", Description = "pgdMaxVoltage", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.VOLTAGE, ReadOnly = true)]
        public ValueHolder MaxVoltage
        {
            get
            {
                CableEntity cableEntity = GetCableSubEntity();
                if ((null != cableEntity) && (cableEntity is CableEntWire) && ((CableEntWire)cableEntity).Voltage != null)
                    return ((CableEntWire)cableEntity).Voltage.ValueHolder;
                return ValueHolder.Invalid;

            }
        }

        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/MaxCurrent/*", ApiName = "MaximalCurrent", PropertyType = "CurrentProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnMaxCurrent", Description = "pgdMaxCurrent", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.CURRENT, ReadOnly = true)]
        public ValueHolder MaxCurrent
        {
            get
            {
                CableEntity cableEntity = GetCableSubEntity();
                if ((null != cableEntity) && (cableEntity is CableEntWire) && ((CableEntWire)cableEntity).Current != null)
                    return ((CableEntWire)cableEntity).Current.ValueHolder;
                return ValueHolder.Invalid;

            }
        }

        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/MinBendingRadiusFactor/*", ApiName = "MinimalBendingRadiusFactor", PropertyType = "DecimalProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable(Name = "pgnMaxBendRadius", Description = "pgdMaxBendRadius", Category = "pgcAdvanced", UnitClass = UNIT_CLASS.RATIO, ReadOnly = true)]
        public ValueHolder MinBendRadius
        {
            get
            {
                // Reads the entity's MaxBendRadius member. Values given to the setter are not
                // stored, so a read always comes from the library entity.
                CableEntity cableEntity = GetCableSubEntity();
                if ((null != cableEntity) && (cableEntity is CableEntWire) && ((CableEntWire)cableEntity).MaxBendRadius != null)
                    return ((CableEntWire)cableEntity).MaxBendRadius.ValueHolder;
                return ValueHolder.Invalid;

            }

            set
            {
            }
        }

        // Returns an empty string for every wire.
        public string ElClass
        {
            get
            {
                return string.Empty;

            }
        }

        // Also returns an empty string for every wire.
        public string SeparationCode
        {
            get
            {
                return string.Empty;
            }
        }

        public bool Insulation
        {
            get
            {
                // True only when a wire sub-entity exists, its Current is non-null and its
                // Insulation_PG flag is set.
                CableEntity cableEntity = GetCableSubEntity();
                return ((null != cableEntity) && (cableEntity is CableEntWire) && ((CableEntWire)cableEntity).Current != null && ((CableEntWire)cableEntity).Insulation_PG);
            }
        }

        [ApiProperty(DocumentationFile = @"../../Documentation/docsOccProperties.xml", DocumentationPath = @"docs/members[@name='Properties']/Strands/*", ApiName = "Strands", PropertyType = "TextProperty", IsReadOnly = true, DataRequest = ApiDataReaderRequest.Read)]
        [Editable( Name = "pgnStrands", Description = "pgdStrands", Category = "pgcAdvanced", ReadOnly = true)]
        public string Strands
        {
            get
            {
                // Gives an empty string when the sub-entity is not a wire or its Current is null.
                CableEntity cableEntity = GetCableSubEntity();
                if ((null != cableEntity) && (cableEntity is CableEntWire) && ((CableEntWire)cableEntity).Current != null)
                    return ((CableEntWire)cableEntity).Strands;
                return string.Empty;
            }
        }

        // The root symbol is added to the parent renderable and registered with this occurrence
        // before AssignLayer runs, so the z-order manager works on a renderable already in the
        // tree.
        public override void Create2DRenderable(IRenderable parentRndr, ZOrderManager zorderMan)
        {
            R2DRootSymbol root = new R2DRootSymbol(true);
            parentRndr.Add(root);
            AddRenderable(root);

            AssignLayer(zorderMan);
        }

        // The order of the checks matters. Color, LinePattern and LineW_VH are hidden before the
        // library-property test, so they stay hidden even if they count as library properties.
        public override bool ShowProperty(string name)
        {
            if (name == "Color")
                return false;
            if (name == "LinePattern")
                return false;
            if (name == "LineW_VH")
                return false;
            if (IsMyLibraryProperty(name, true, false))
                return true;

            // The outside diameter is listed only when the resolved sub-entity is a wire. The
            // stripe colour is forced visible only for multicolour wires; in every other case the
            // decision falls to the base.
            if (name == "OutsideDiameter_VH")
                return (GetCableSubEntity() is CableEntWire);
            if (name == "WireInsulationStripeColor" && LibMulticolor)
                return true;

            return base.ShowProperty(name);
        }

        // Reads always give false, while writes still reach the base, so a value that is set is
        // never read back through this property.
        public override bool RapidPrototype
        {
            get
            {
                return false;
            }

            set
            {
                base.RapidPrototype = value;
            }
        }

        private CableEntity GetCableSubEntity()
        {
            // Resolves the owning cable through the nailboard's master lookup, and then the
            // sub-entity by this wire's _libID. Nothing is cached, so every library property
            // repeats this lookup on each read.
            OccNFlatCable parent = Nailboard.GetMasterOccsFirstIs<OccNFlatCable>(this) as OccNFlatCable;
            if (parent != null)
            {
                return parent.GetLibEntitySubEntity(_libID);
            }
            return null;
        }
 
        // Walks the pins slaved to this wire and takes each pin's first OccNFlatPinPoint master.
        // The first centre found goes to pt1, the next to pt2, and the loop stops once pt2 is
        // valid. For example, with pins whose pin points are none, A and B, the result is pt1 = A
        // and pt2 = B. With a single pin point, pt2 stays Point3.Invalid; with none, both stay
        // invalid.
        public void GetEndPositions(out Point3 pt1, out Point3 pt2)
        {
            // Both outputs start invalid because pt1.IsValid() below decides which slot the next
            // centre fills.
            pt1 = pt2 = Point3.Invalid;
            foreach (OccNPin occPin in Nailboard.GetSlavedOccsIs<OccNPin,OccNPin>(this))
            {
                OccNFlatPinPoint fixPt = Nailboard.GetMasterOccsFirst<OccNFlatPinPoint>(occPin);
                if(fixPt != null)
                {
                    if (!pt1.IsValid())
                    {
                        pt1 = fixPt.Center;
                    }
                    else
                    {
                        pt2 = fixPt.Center;
                    }
                    if (pt2.IsValid())
                        break;
                }
            }
        }
        #region //Interface implementation

        public void UpdateAfterGraphicAttached(BaseGraphOcc parent)
        { }
        // Copies the parent's new visibility and ignores the old value.
        public void VisibilityChanged(BaseOccurrence parent, bool oldValue, bool newValue)
        {
            Visible = newValue;
        }

        // Mirrors the user-driven visibility of the parent in the same way.
        public void VisibilityByUserChanged(BaseOccurrence parent, bool oldValue, bool newValue)
        {
            VisibleByUser = newValue;
        }
        #endregion 
    }
}
