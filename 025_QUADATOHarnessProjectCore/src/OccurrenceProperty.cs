namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Static class represents occurrence properties.
    /// </summary>
    public static class OccurrenceProperty
    {
        /// <summary>
        /// Defines the number generated from RefDes.
        /// </summary>
        public const string Name = "Name";
        /// <summary>
        /// Defines the name generated from RefDes and Read-Only.
        /// </summary>
        public const string Name_RO = "Name_RO";
        /// <summary>
        /// Defines the Schematics RefDes
        /// </summary>
        public const string REFDES = "REFDES";
        /// <summary>
        /// Defines the RefDes number in format "W362" generated from mapping on every occurrence in BOM.
        /// </summary>
        public const string RefDes = "RefDes";
        /// <summary>
        /// Defines the RefDes number in format "W362" generated from mapping on every occurrence in BOM.
        /// </summary>
        public const string RefDesReadOnly = "RefDesReadOnly";

        /// <summary>
        /// Defines the RefDes of Parent wire.
        /// </summary>
        public const string ParentRefDes = "ParentRefDes";
        /// <summary>
        /// Defines the absolute value in all variant or harness for inner bending radius of bend point. 
        /// </summary>
        public const string BendRadius_VH = "BendRadius_VH";

        /// <summary>
        /// Defines the minimum absolute value in all variant or harness. 
        /// </summary>
        public const string BendRadius_RO_VH = "BendRadius_RO_VH";
        /// <summary>
        /// Defines a relative value related to the electrical diameter of all wires and all layer attached to tanget.
        /// </summary>
        public const string BendRadius_UI = "BendRadius_UI";
        /// <summary>
        /// Defines a relative value related to the electrical diameter of all wires and all layer attached to tanget.
        /// </summary>
        public const string BendRadiusW_VH = "BendRadiusW_VH";
        /// <summary>
        /// Defines the location in 3D space of occurrence.
        /// </summary>
        public const string Translation = "Translation";
        /// <summary>
        /// Defines the location in 3D space of occurrence in harness variant.
        /// </summary>
        public const string Translation_VH = "Translation_VH";
        /// <summary>
        /// Defines the location in 3D space of occurrence in harness variant, this platefrom struct is read-only.
        /// </summary>
        public const string Translation_VH_R = "Translation_VH_R";

        /// <summary>
        /// Property of bend point, need recalculate satisfy the length constraints
        /// This value just could calculate by algorithm, the user ristricted to set this value
        /// </summary>
        public const string OverlapLengthOuter = "OverlapLengthOuter";
        /// <summary>
        /// Property of bend point, need recalculate satisfy the length constraints
        /// This value just could calculate by algorithm, the user ristricted to set this value
        /// </summary>
        public const string OverlapLengthInner = "OverlapLengthInner";
        /// <summary>
        /// Defines component refdes which is currently the bend overlapped with.
        /// </summary>
        public const string ComponentOverlapped = "ComponentOverlapped";
        /// <summary>
        /// Defines component refdes which is currently the bend overlapped with this platform struct is read-only.
        /// </summary>
        public const string ComponentOverlappedReadOnly = "ComponentOverlappedReadOnly";
        /// <summary>
        /// Defines the rotation in 3D space of occurrence.
        /// </summary>
        public const string Rotation = "Rotation";
        /// <summary>
        /// Defines the rotation in 3D space of occurrence in the harness variant. 
        /// </summary>
        public const string Rotation_VH = "Rotation_VH";
        /// <summary>
        /// Defines the rotation in 3D space of occurrence in the harness variant, this platform struct is read-only. 
        /// </summary>
        public const string Rotation_VH_R = "Rotation_VH_R";
        /// <summary>
        /// Defines the scale (scaleX, scaleY, scaleZ) in 3D space of occurrence.
        /// </summary>
        public const string Scale = "Scale";
        /// <summary>
        /// Defines the scale (scaleX, scaleY, scaleZ) in harness variant in 3D space of occurrence.
        /// </summary>
        public const string Scale_VH = "Scale_VH";
        /// <summary>
        /// Defines the scale (scaleX, scaleY, scaleZ) in harness variant in 3D space of occurrence, this platform struct is read-only.
        /// </summary>
        public const string Scale_VH_R = "Scale_VH_R";
        /// <summary>
        /// Defines the geometric quality against realistic mesh model. (high, medium, low).
        /// </summary>
        public const string Quality = "Quality";
        /// <summary>
        /// Defines how path occurrence is defined through control points or edges.
        /// </summary>
        public const string ControlPoints = "ControlPoints";
        /// <summary>
        /// Defines run-time radius.
        /// </summary>
        public const string Radius = "Radius";
        /// <summary>
        /// Defines the object (entity) that mediated the rotation of occurrence.
        /// </summary>
        public const string RotationBy = "RotationBy";
        /// <summary>
        /// Defines transformation matrix.
        /// </summary>
        public const string Transform = "Transform";
        /// <summary>
        /// Defines the multiple wire terminal place
        /// </summary>
        public const string MultiWireTerminal = "MultiWireTerminal";
        /// <summary>
        /// Defines library occurrence.
        /// </summary>
        public const string ElOptions = "ElOptions";
        /// <summary>
        /// Defines Harness property group.
        /// </summary>
        public const string PG_Harness = "PG_Harness";
        /// <summary>
        /// Defines CableUnit property group.
        /// </summary>
        public const string PG_CableUnit = "PG_CableUnit";
        /// <summary>
        /// Defines path interpolation radius in harness.
        /// </summary>
        public const string PathInterpolationRadius_VH = "PathInterpolationRadius_VH";
        /// <summary>
        /// Defines real path interpolation radius in harness.
        /// </summary>
        public const string PathInterpolationRadiusReal_VH = "PathInterpolationRadiusReal_VH";
        /// <summary>
        /// Defines the visibility of active dimensions.
        /// </summary>
        public const string ActiveDimensionsVisibility = "ActiveDimensionsRegen";
        /// <summary>
        /// Defines library name.
        /// </summary>
        public const string LibraryName = "LibraryName";
        /// <summary>
        /// Defines library variant.
        /// </summary>
        public const string LibraryVariant = "LibraryVariant";
        /// <summary>
        /// Defines ERP part number from library.
        /// </summary>
        public const string ERPNumber = "ERPNumber";
        /// <summary>
        /// Defines color of physical entity(e.g. wires, conective circle of pins) or drawing graphics(e.g. arrow, bend line of wires, boader of drawing).
        /// </summary>
        /// <remarks  EC="4991"/>
        public const string Color = "Color";
        /// <summary>
        /// Defines color of physical entity(e.g. wires, conective circle of pins) or drawing graphics(e.g. arrow, bend line of wires, boader of drawing) and is Read-Only.
        /// </summary>
        public const string Color_RO = "Color_RO";
        /// <summary>
        /// Defines the attribute group color of a wire for manufacturing.
        /// </summary>
        public const string PG_Color = "PG_Color";
        /// <summary>
        /// Defines the attribute group color of a wire for manufacturing in read-only.
        /// </summary>
        public const string PG_Color_RO = "PG_Color_RO";
        /// <summary>
        /// Defines the color of stripbar of an endpoint on the wire for manufacturing.
        /// </summary>
        public const string PG_StripColor = "PG_StripColor";
        /// <summary>
        /// Defines the color of surface protection.
        /// </summary>
        public const string SurfaceProtectionColor = "SurfaceProtectionColor";
        /// <summary>
        /// Defines the number of strands.
        /// </summary>
        public const string Strands = "Strands";
        /// <summary>
        /// Defines the material code.
        /// </summary>
        public const string MaterialCode = "MaterialCode";
        /// <summary>
        /// Defines the (base) material.
        /// </summary>
        public const string Material = "BaseMaterial";
        /// <summary>
        /// Defines the preferred plating.
        /// </summary>
        public const string PreferedPlating = "PreferedPlating";
        /// <summary>
        /// Defines the preferred plating material and is read-only.
        /// </summary>
        public const string PreferedPlatingReadOnly = "PreferedPlatingReadOnly";
        /// <summary>
        /// Defines the plating.
        /// </summary>
        public const string Plating = "Plating";
        /// <summary>
        /// Defines the machine pull off force in Newton.
        /// </summary>
        public const string PullOfForce = "PullOfForce";
        /// <summary>
        /// Defines if the connection of a pin have to protect against wire pulling.
        /// </summary>
        public const string WithProtection = "WithProtection";
        /// <summary>
        /// Defines the applicatorID.
        /// </summary>
        public const string PG_Applicator = "PG_Applicator";
        /// <summary>
        /// Defines the base material used for wire termination.
        /// </summary>
        public const string BaseMaterial = "BaseMaterial";
        /// <summary>
        /// Defines the gender.
        /// </summary>
        public const string Gender = "Gender";
        /// <summary>
        /// Defines if part defines a Bill of Material item.
        /// </summary>
        public const string InBom = "InBom";
        /// <summary>
        /// Defines if a leading part is shrink onto a connector.
        /// </summary>
        public const string LockedToConnector = "LockedToConnector";
        /// <summary>
        /// Defines additional occurrence visualization flags.
        /// </summary>
        /// <remarks EC="4996"></remarks>
        public const string Options = "Options";
        /// <summary>
        /// Defines that occurrence entity can be selected.
        /// </summary>
        public const string Selectable = "Selectable";
        /// <summary>
        /// Defines the wire berween the connection point of superpin to stripbar start point length.
        /// </summary>
        public const string UntwistedLength = "UntwistedLength";
        /// <summary>
        /// Defines the wire berween the connection point of superpin to stripbar start point length in readonly.(display only)
        /// </summary>
        public const string UntwistedLengthReadOnly = "UntwistedLengthReadOnly";
        /// <summary>
        /// Defines the stripped length of a wire end side after processing.
        /// </summary>
        public const string StripLength = "StripLength";
        /// <summary>
        /// Defines the coating is present or not.
        /// </summary>
        /// <remarks EC="4997"></remarks>
        public const string Coating = "Coating";
        /// <summary>
        /// Defines the GrossLength between bend points on a wire.
        /// </summary>
        public const string CoatingLength = "CoatingLength";
        /// <summary>
        /// Defines the material of the wire.
        /// </summary>
        public const string CoatingMaterial = "CoatingMaterial";
        /// <summary>
        /// Defines the color of the wire  coating.
        /// </summary>
        public const string CoatingColor = "CoatingColor";
        /// <summary>
        /// Defines the width of the wire coating.
        /// </summary>
        public const string CoatingWidth = "CoatingWidth";
        /// <summary>
        /// Defines the GrossLength between bend points on a wire.
        /// </summary>
        public const string DisplayLength_UI = "DisplayLength_UI";
        /// <summary>
        /// Defines the width of the wire coating for display.
        /// </summary>
        public const string DisplayWidth_UI = "DisplayWidth_UI";
        /// <summary>
        /// Defines the coating is visiable or not.
        /// </summary>
        public const string CoatingVisible = "CoatingVisible";
        /// <summary>
        /// Defines if the wire is twisted.
        /// </summary>
        public const string IsTwisted = "IsTwisted";
        /// <summary>
        /// Defines the factor to calculate the effective length due to twisting.
        /// </summary>
        public const string TwistFactor = "TwistFactor";
        /// <summary>
        /// Defines the factor to calculate the effective length due to twisting in a variant harness.
        /// </summary>
        public const string TwistFactor_VH = "TwistFactor_VH";
        /// <summary>
        /// Defines the maximum diameter of the twisted cable.Assigned from the wiretwistdata.
        /// </summary>
        public const string MaxDiameter_VH = "MaxDiameter_VH";
        /// <summary>
        /// Defines the minimum diameter of the twisted cable.Assigned from the wiretwistdata.
        /// </summary>
        public const string MinDiameter_VH = "MinDiameter_VH";
        /// <summary>
        /// Defines the thickness of wire & connector. Property value binding to DefaultThickness.
        /// </summary>
        public const string Thickness = "Thickness";
        /// <summary>
        /// Defines the thickness of shrink tube in relative unit.
        /// </summary>
        public const string Thickness_VH = "Thickness_VH";
        /// <summary>
        /// Defines the shrink tube length in relative unit.
        /// </summary>
        public const string Width = "Width";
        /// <summary>
        /// Defines the shrink tube length in absolute harness variant unit.
        /// </summary>
        public const string Width_VH = "Width_VH";
        /// <summary>
        /// Defines the shrink tube length in relative unit.
        /// </summary>
        public const string Width_VH_RO = "Width_VH_RO";
        /// <summary>
        /// Defines the line width of flat cable (section) in relative or absolute harness variant unit.
        /// </summary>
        public const string LineW_VH = "LineW_VH";
        /// <summary>
        /// Defines the width up to now (2011-01-12) used only in wire twist to define width of wire fork.
        /// </summary>
        public const string Height = "Height";
        /// <summary>
        /// Defines the width up to now (2011-01-12) used only in wire twist to define width of wire fork.
        /// </summary>
        public const string Height_VH = "Height_VH";
        /// <summary>
        /// Defines the wire end pattern is recursive against a given pattern for wire to wire connection in harness variant readonly.
        /// </summary>
        public const string Pattern_RO = "Pattern_RO";
        /// <summary>
        /// Defines the line width of flat cable (section) in relative or absolute harness variant unit read-only.
        /// </summary>
        public const string LineW_VH_RO = "LineW_VH_RO";
        /// <summary>
        /// Defines the line pattern of wire: dash-line, solid-line.dot-line, or custom pattern.
        /// </summary>
        public const string LinePattern = "LinePattern";
        /// <summary>
        /// Defines the line pattern of wire: dash-line, solid-line.dot-line, or custom pattern and is read-only.
        /// </summary>
        public const string LinePattern_RO = "LinePattern_RO";
        /// <summary>
        /// Defines the overlapping of a wire end to other bend point in harness variant.
        /// </summary>
        public const string Overlap_VH = "Overlap_VH";
        /// <summary>
        /// Defines the overlapping length of a bend point in harness variant.
        /// This value is read-only in UI.
        /// </summary>
        public const string OverlapL_VH = "OverlapL_VH";
        /// <summary>
        /// Defines the overlapping position of a wire end to a specific bend point in harness variant.
        /// </summary>
        public const string OverlapP_VH = "OverlapP_VH";
        /// <summary>
        /// Defines the properties of occurrence, e.g. connector's oxpected assambly time. This property have no default equiment to particular occurrence.
        /// </summary>
        public const string Properties = "Properties";
        /// <summary>Defines the outside diameter of a cable.</summary>
        public const string OutsideDiameter = "OutsideDiameter";
        /// <summary>Defines the outside diameter of a cable can edit.</summary>
        public const string OutsideDiameter_Editable = "OutsideDiameter_Editable";
        /// <summary>
        /// Defines a kind of wire-stick value, in absolute mode in conjunction with wire-fit, wire-min, wire-max defines final 3D geometry length
        /// Only cable unit available at present. 
        /// It can be unified so defines wire extension length in cable box, in relative mode in conjunction with wire-fit, difine fork.
        /// </summary>
        public const string HasFixedLength = "HasFixedLength";
        /// <summary>
        /// Defines the fixed length of cable unit.
        /// </summary>
        public const string RequiredFixedLength = "RequiredFixedLength";
        /// <summary>
        /// Defines has the snap in non-feasible situation
        /// </summary>
        public const string HasSnap = "HasSnap";
        /// <summary>
        /// Defines the fixed length tolerance.
        /// </summary>
        public const string FixedLengthTolerance = "FixedLengthTolerance";
        /// <summary>
        /// Defines if a custom fixed length tolerance is used.
        /// </summary>
        public const string HasCustomFixedLengthTolerance = "HasCustomFixedLengthTolerance";
        /// <summary>
        /// Defines if to Annotation
        /// </summary>
        public const string HasLengthAnnotation = "HasLengthAnnotation";
        /// <summary>
        /// Defines the outside diameter of a cable in absolute harness variant unit.
        /// </summary>
        public const string OutsideDiameter_VH = "OutsideDiameter_VH";
        /// <summary>
        /// Defines the inner diameter of the wire caused by the compressed conductors.
        /// </summary>
        public const string InnerDiameter = "InnerDiameter";
        /// <summary>
        /// Defines the inner diameter of the wire caused by the compressed conductors in absolute harness variant unit.
        /// </summary>
        public const string InnerDiameter_VH = "InnerDiameter_VH";
        /// <summary>
        /// Defines the core size of the Stripe wire.
        /// </summary>
        public const string CoreSize = "CoreSize";
        /// <summary>
        /// Defines the core size of the Stripe wire in absolute harness variant unit.
        /// </summary>
        public const string CoreSize_VH = "CoreSize_VH";
        /// <summary>
        /// Defines the core diameter of the Stripe wire. Read only from IWiringSymbol.EleDiameter
        /// </summary>
        public const string CoreDiameter = "CoreDiameter";
        /// <summary>
        /// Defines the core diameter size of the Stripe wire. 
        /// </summary>
        public const string CoreSizeInterval = "CoreSizeInterval";
        /// <summary>
        /// Defines wire geomtry length in relative unit subtract all shrink tubes in the wire termination.
        /// </summary>
        public const string Length_VH = "Length_VH";
        /// <summary>
        /// Defines wire geomtry length distributed in relative unit in a cable Ojbect.
        /// </summary>
        public const string RawLength_VH = "RawLength_VH";
        /// <summary>
        /// Defines the edit of superpin to set pin and pull off force.
        /// </summary>
        public const string EditSuperpin = "EditSuperpin";
        /// <summary>
        /// Defines the stripped length of a wire end side after the processing is Read-Only.
        /// </summary>
        public const string StripLengthReadOnly = "StripLengthReadOnly";
        /// <summary>
        /// Defines the property group of the customized strip length.
        /// </summary>
        public const string CustomizeStripLength_PG = "CustomizeStripLength_PG";
        /// <summary>
        /// Defines stripped length setting by user in harness variant.
        /// </summary>
        public const string CustomizeStripLength = "CustomizeStripLength";
        /// <summary>
        /// Defines embedded length of wire in connector in harness variant.
        /// </summary>
        public const string EmbededLength = "EmbededLength";
        /// <summary>
        /// Defines the type of splice.
        /// </summary>
        public const string SpliceType = "SpliceType";
        /// <summary>
        /// Defines the supplier ID
        /// </summary>
        public const string SupplierID = "SupplierID";
        /// <summary>
        /// Defines the PG supplier ID
        /// </summary>
        public const string PG_SupplierID = "PG_SupplierID";
        /// <summary>
        /// Defines the supplier
        /// </summary>
        public const string Supplier = "Supplier";
        /// <summary>
        /// Defines the manufacturer ID
        /// </summary>
        public const string ManufacturerID = "ManufacturerID";
        /// <summary>
        /// Defines the PG manufacturer ID
        /// </summary>
        public const string PG_ManufacturerID = "PG_ManufacturerID";
        /// <summary>
        /// Defines the manufacturer
        /// </summary>
        public const string Manufacturer = "Manufacturer";
        /// <summary>
        /// Defines the PG alternative parts
        /// </summary>
        public const string PG_AlternativeParts = "PG_AlternativeParts";
        /// <summary>
        /// Defines the weight per item
        /// </summary>
        public const string WeightPerItem = "WeightPerItem";
        /// <summary>
        /// Defines the weight per unit
        /// </summary>
        public const string WeightPerUnit = "WeightPerUnit";
        /// <summary>
        /// Defines the cost per unit
        /// </summary>
        public const string CostPerUnit = "CostPerUnit";
        /// <summary>
        /// Defines the cost per item
        /// </summary>
        public const string CostPerItem = "CostPerItem";
        /// <summary>
        /// Defines the weight per item reserved property
        /// </summary>
        public const string WeightPerItem_RP = "WeightPerItem_RP";
        /// <summary>
        /// Defines the manufacturing color reserved property
        /// </summary>
        public const string ManufacturingColor_RP = "ManufacturingColor_RP";
        /// <summary>
        /// Defines the weight per unit reserved property
        /// </summary>
        public const string WeightPerUnit_RP = "WeightPerUnit_RP";
        /// <summary>
        /// Defines the cost per unit reserved property
        /// </summary>
        public const string CostPerUnit_RP = "CostPerUnit_RP";
        /// <summary>
        /// Defines the cost per item reserved property
        /// </summary>
        public const string CostPerItem_RP = "CostPerItem_RP";
        /// <summary>
        /// Defines the lead time reserved property
        /// </summary>
        public const string LeadTime_RP = "LeadTime_RP";
        /// <summary>
        /// Defines the minimum order quantity reserved property
        /// </summary>
        public const string MinimumOrderQuantity_RP = "MinimumOrderQuantity_RP";
        /// <summary>
        /// Defines the temperature
        /// </summary>
        public const string Temperature_RP = "Temperature_RP";
        /// <summary>
        /// Defines the material code
        /// </summary>
        public const string MaterialCode_RP = "MaterialCode_RP";
        /// <summary>
        /// Defines the strands
        /// </summary>
        public const string Strands_RP = "Strands_RP";
        /// <summary>
        /// Defines the outside diameter
        /// </summary>
        public const string OutsideDiameter_RP = "OutsideDiameter_RP";
        /// <summary>
        /// Defines the core diameter
        /// </summary>
        public const string CoreDiameter_RP = "CoreDiameter_RP";
        /// <summary>
        /// Defines the color
        /// </summary>
        public const string Color_RP = "Color_RP";
        /// <summary>
        /// Defines the color code
        /// </summary>
        public const string ColorCode_RP = "ColorCode_RP";
        /// <summary>
        /// Defines the minimum bend radius
        /// </summary>
        public const string MinBendRadius_RP = "MinBendRadius_RP";
        /// <summary>
        /// Defines the maximum voltage
        /// </summary>
        public const string MaxVoltage_RP = "MaxVoltage_RP";
        /// <summary>
        /// Defines the maximum current
        /// </summary>
        public const string MaxCurrent_RP = "MaxCurrent_RP";
        /// <summary>
        /// Defines the resistivity
        /// </summary>
        public const string Resistivity_RP = "Resistivity_RP";
        /// <summary>
        /// Defines the thickness
        /// </summary>
        public const string Thickness_RP = "Thickness_RP";
        /// <summary>
        /// Defines the latent wire reserved property
        /// </summary>
        public const string AddRPLatentWire = "AddRPLatentWire";
        /// <summary>
        /// Defines the virtual pin reserved property
        /// </summary>
        public const string AddRPVirtualPin = "AddRPVirtualPin";
        /// <summary>
        /// Defines the connectable object type
        /// </summary>
        public const string ConnectableObjectType = "ConnectableObjectType";
        /// <summary>
        /// Defines the connectable object type property group
        /// </summary>
        public const string ConnectableObjectType_PG = "ConnectableObjectType_PG";
        /// <summary>
        /// Defines the fill ratio.
        /// </summary>
        public const string FillRatio = "FillRatio";
        /// <summary>
        /// Defines the fill ratio in absolute harness variant unit.
        /// </summary>
        public const string FillRatioMax_VH = "FillRatioMax_VH";
        /// <summary>
        /// Defines the allowable cable bend radius.
        /// </summary>
        public const string MinBendRadius = "MinBendRadius";
        /// <summary>
        /// Defines the allowable cable bend radius in absolute harness variant unit.
        /// </summary>
        public const string MinBendRadius_VH = "MinBendRadius_VH";
        /// <summary>
        /// Defines the wire legal grouping property.
        /// </summary>
        public const string SeparationCode = "SeparationCode";
        /// <summary>
        /// Defines the electrical class.
        /// </summary>
        public const string ElClass = "ElClass";
        /// <summary>
        /// Defines the color code.
        /// </summary>
        public const string ColorCode = "ColorCode";
        /// <summary>
        /// Defines the imprint.
        /// </summary>
        public const string Imprint = "Imprint";
        /// <summary>
        /// Defines  the extra length added to a cable unit in schematics.
        /// Extra length property  in drawing cable in absolute unit.
        /// </summary>
        public const string AddOnLength = "AddOnLength";
        /// <summary>
        /// Defines  the extra length added to a cable unit in schematics. Read Only.
        /// </summary>
        public const string AddOnLengthReadOnly = "AddOnLengthReadOnly";
        /// <summary>
        /// Defines  the extra length added to a cable unit in schematics.
        /// Extra length property  in drawing cable in absolute harness variant unit.
        /// </summary>
        public const string AddOnLength_VH = "AddOnLength_VH";
        /// <summary>
        /// Defines  the extra length added by production unit in schematics in absolute unit.
        /// </summary>
        public const string ProducedLength = "ProducedLength";
        /// <summary>
        /// Defines a value that indicates whether the cable is required to have a wire termination.
        /// </summary>
        public const string WireTerminalRequired = "WireTerminalRequired";
        /// <summary>
        /// Defines a value that indicates whether the cable is required to have a seal.
        /// </summary>
        public const string SealRequired = "SealRequired";
        /// <summary>
        /// Defines a value that indicates whether the cable is required to have a plug.
        /// </summary>
        public const string PlugRequired = "PlugRequired";
        /// <summary>
        /// Defines the label name of wire.
        /// </summary>
        public const string LabelText = "LabelText";
        /// <summary>
        /// Defines the resistance of a specified length of wire or cable.
        /// </summary>
        public const string Resistance = "Resistance";
        /// <summary>
        /// Defines the Resistivity of of a cable wire.
        /// </summary>
        public const string Resistivity = "Resistivity";
        /// <summary>
        /// Defines the maximum current of a cable wire.
        /// </summary>
        public const string MaxCurrent = "MaxCurrent";
        /// <summary>
        /// Defines the maximum votage of a cable wire.
        /// </summary>
        public const string MaxVoltage = "MaxVoltage";
        /// <summary>
        /// Defines the temperature of an entity.
        /// </summary>
        public const string Temperature = "Temperature";
        /// <summary>
        /// Defines the lead time of an entity.
        /// </summary>
        public const string LeadTime = "LeadTime";
        /// <summary>
        /// Defines the manufacturing color of an entity.
        /// </summary>
        public const string ManufacturingColor = "ManufacturingColor";
        /// <summary>
        /// Defines the minimum order quantity of an entity.
        /// </summary>
        public const string MinimumOrderQuantity = "MinimumOrderQuantity";
        /// <summary>
        /// Defines the wire size
        /// </summary>
        public const string Size_VH = "Size_VH";
        /// <summary>
        /// Defines the wire size read-only
        /// </summary>
        public const string Size_VH_RO = "Size_VH_RO";
        /// <summary>
        /// Defines the right applicator of wire end.
        /// </summary>
        public const string CurrectApplicator = "CurrectApplicator";
        /// <summary>
        /// Defines wire end cavity size
        /// </summary>
        public const string CavitySize = "CavitySize";
        /// <summary>
        /// Defines wire end cavity size
        /// </summary>
        public const string CavitySizeReadOnly = "CavitySizeReadOnly";
        /// <summary>
        /// Defines the crimping of a wire end in the insulation.
        /// </summary>
        public const string InsulationCrimp = "InsulationCrimp";
        /// <summary>
        /// Defines the diameter of the shrink tubing before processing.
        /// </summary>
        public const string BeforeShrink = "BeforeShrink";
        /// <summary>
        /// Defines the diameter of the shrink tubing after processing.
        /// </summary>
        public const string ShrinkDiameter = "ShrinkDiameter";
        /// <summary>
        /// Defines the diameter interval.
        /// </summary>
        public const string DiameterInterval = "DiameterInterval";
        /// <summary>
        /// Density of the surface protection tubings (density of shrink tube is written to shrink tube, density of WrapTapes to corresponding leading parts SP, FT, BS ) see: use_density.
        /// </summary>
        public const string Density = "Density";
        /// <summary>
        /// Defines if the wire end is crossing.
        /// </summary>
        public const string Crossing = "Crossing";
        /// <summary>
        /// Defines if the wire is an "input" attached to Autonomous Node.
        /// </summary>
        public const string IsInput = "IsInput";
        /// <summary>
        /// Defines if the fold point is folded up.
        /// </summary>
        public const string FoldUp = "FoldUp";
        /// <summary>
        /// Defines if the fold point is folded left.
        /// </summary>
        public const string FoldLeft = "FoldLeft";
        /// <summary>
        /// Defines the type of the fold point.
        /// </summary>
        public const string FoldPointType = "EditType";
        /// <summary>
        /// Defines OrientationOut of Autonomous Node.
        /// </summary>
        public const string OrientationOut = "OrientationOut";
        /// <summary>
        /// Defines OrientationIn of Autonomous Node.
        /// </summary>
        public const string OrientationIn = "OrientationIn";
        /// <summary>
        /// if the node has border, the border line keep origional aspect
        /// </summary>
        public const string KeepAspect = "KeepAspectRatio";
        /// <summary>
        /// if the node has border
        /// </summary>
        public const string UseBorder = "UseBorder";
        /// <summary>
        /// the color of the link border or the border line of wireTerminal
        /// </summary>
        public const string BorderColor = "BorderColor";
        /// <summary>
        /// Defines the material of the shrink tubing in the seal on coating close
        /// </summary>
        public const string Insulation = "Insulation";
        /// <summary>
        /// Defines the color of the strip bars.
        /// </summary>
        public const string StripColor = "StripColor";
        /// <summary>
        /// Defines the color of the wire insulation stripe.
        /// </summary>
        public const string WireInsulationStripeColor = "WireInsulationStripeColor";
        /// <summary>
        /// Defines material of the shrink tubing in wire termination.
        /// </summary>
        public const string MaterialUI = "Material_UI";
        /// <summary>
        /// Defines material of the shrink tubing in wire termination in read-only.
        /// </summary>
        public const string MaterialUI_RO = "Material_UI_RO";
        /// <summary>
        /// Defines the constraints relation
        /// </summary>
        public const string ContraintsRelationList = "ConstraintsRelationList";
        /// <summary>
        /// Defines the optional document attached for the connector occurrence in the Mechatronics.
        /// </summary>
        public const string PG_AttachedDocuments = "PG_AttachedDocuments";
        /// <summary>
        /// Defines the property of the full name of doucment for the bom.
        /// </summary>
        public const string FullDt = "FullDt";
        ///<summary>
        /// Defines if synchronize 2D with P8
        ///</summary>
        public const string P8Exportable = "P8Exportable";
        ///<summary>
        /// Defines if synchronize 3D with P8
        ///</summary>
        public const string Exportable3D = "Exportable3D";
        /// <summary>
        /// Defines pattern index(0~127) of a wire which is used by object type "wWIRE", "nWIRE", "sLINE". we also have "Pattern_RO" which works in layout classification.
        /// </summary>
        public const string LPattern = "LPattern";
        /// <summary>
        /// Defines the value of avoiding apply display configuration
        /// </summary>
        public const string AvoidApplyDisplayConfiguration = "AvoidApplyDisplayConfiguration";
        /// <summary>
        /// Defines the operator for fillcolor
        /// </summary>
        public const string PatternColor = "PatternColor";
        /// <summary>
        /// Defines the operator for fillpattern
        /// </summary>
        public const string FillPattern = "FillPattern";
        /// <summary>
        /// Defines the offset of label/tie to its cable unit.
        /// </summary>
        public const string Offset_PG = "Offset_PG";
        /// <summary>
        /// Defines the offset of label/tie to its cable unit readonly.
        /// </summary>
        public const string Offset_PG_RO = "Offset_PG_RO";
        /// <summary>
        /// Defines the bend radius.
        /// </summary>
        public const string BendRadius = "BendRadius";
        /// <summary>
        /// Defines the master paths.
        /// </summary>
        public const string MasterPaths = "MasterPaths";
        /// <summary>
        /// Defines the material of shrink tubing in wire termination read-only.
        /// </summary>
        public const string Material_UI_RO = "Material_UI_RO";
        /// <summary>
        /// Defines the transparency read as readonly.
        /// </summary>
        public const string TransparencyRO = "TransparencyRO";
        /// <summary>
        /// Defines the transparency.
        /// </summary>
        public const string Transparency = "Transparency";
        /// <summary>
        /// Defines the pin label color.
        /// </summary>
        public const string LabelColor = "LabelColor";
        /// <summary>
        /// Defines the pin label color.
        /// </summary>
        public const string LabelColor_RO = "LabelColor_RO";
        /// <summary>
        /// Defines the label size.
        /// </summary>
        public const string LabelSize_VH = "LabelSize_VH";
        /// <summary>
        /// Defines the pin label's center coord.
        /// </summary>
        public const string TextCenter_VH = "TextCenter_VH";
        /// <summary>
        /// Defines the font of destination label.
        /// </summary>
        public const string FontUI = "FontUI";
        /// <summary>
        /// Defines the font of destination label in read-only.
        /// </summary>
        public const string FontUI_RO = "FontUI_RO";
        /// <summary>
        /// Defines the color for the ring and rectangle of tie symbol.
        /// </summary>
        public const string TieColor = "TieColor";
        /// <summary>
        /// Defines the color for the ring and rectangle of tie symbol in read-only.
        /// </summary>
        public const string TieColor_RO = "TieColor_RO";
        /// <summary>
        /// Defines the size of tie symbol.
        /// </summary>
        public const string TieSize_VH = "TieSize_VH";
        /// <summary>
        /// Defines the occ belonging to which layer.
        /// </summary>
        public const string Layer_UI = "Layer_UI";
        /// <summary>
        /// Defines the color of splice spider diagram.
        /// </summary>
        public const string SpliceColor = "SpliceColor";
        /// <summary>
        /// Defines the radius of splice spider diagram.
        /// </summary>
        public const string SpliceSize_VH = "SpliceSize_VH";
        /// <summary>
        /// Defines the font of dimension.
        /// </summary>
        public const string DimensionFont = "DimensionFont";
        /// <summary>
        /// Defines the line width of pattern.
        /// </summary>
        public const string LineWidth_VH = "LineWidth_VH";
        /// <summary>
        /// Defines the dimension value
        /// </summary>
        public const string ActDimValueType = "ActDimValueType";
        /// <summary>
        /// Defines the dimension length
        /// </summary>
        public const string DimLength_VHL = "DimLength_VHL";
        /// <summary>
        /// Defines if dimension anchored at first dimension point
        /// </summary>
        public const string AnchorAtStartPoint = "AnchorAtStartPoint";
        /// <summary>
        /// Defines the value of additional dimension lines spacing
        /// </summary>
        public const string AditionalSpacing = "AditionalSpacing";
        /// <summary>
        /// Defines if flip the dimension lines
        /// </summary>
        public const string FlipSides = "FlipSides";
        /// <summary>
        /// Defines the dimension id
        /// </summary>
        public const string ID = "ID";
        /// <summary>
        /// Defines the dimension length readonly
        /// </summary>
        public const string DimLength_ReadOnly = "DimLength_ReadOnly";
        /// <summary>
        /// Defines the dimension segment length
        /// </summary>
        public const string DimSegLength_VHL = "DimSegLength_VHL";
        /// <summary>
        /// Defines the dimension segment length readonly
        /// </summary>
        public const string DimSegLength_ReadOnly = "DimSegLength_ReadOnly";
        /// <summary>
        /// Defines the dimension circs distance
        /// </summary>
        public const string CircsDistance = "CircsDistance";
        /// <summary>
        /// Defines the dimension circs count
        /// </summary>
        public const string CircsCount = "CircsCount";
        /// <summary>
        /// Defines the loom is anchored.
        /// </summary>
        public const string Anchored = "Anchored";
        /// <summary>
        /// Defines the constraints related to the autodimensions.
        /// </summary>
        public const string ConstraintsRelations = "ConstraintsRelations";
        /// <summary>
        /// Defines a pin designation, prepared when pins are read from the I/O file.
        /// </summary>
        public const string FullPinName = "FullPinName";
        /// <summary>
        /// Defines the level of the pin.
        /// </summary>
        public const string Level = "Level";
        /// <summary>
        /// Defines the device tag (DT) of the connector plug.
        /// </summary>
        public const string PlugDT = "PlugDT";
        /// <summary>
        /// Defines the pin designation(ex. pin number "1") which is to be displayed in the diagram window. The full pin designation(full_name) is displayed in BOM.
        /// </summary>
        public const string PinDesignation = "PinDesignation";
        /// <summary>
        /// Defines  Gets the connection point designation as a single string. Multiple designations are separated by spaces
        /// </summary>
        public const string ConnectionPointDesignationsString = "ConnectionPointDesignationsString";
        /// <summary>
        /// Defines  the number of pin.
        /// </summary>
        public const string PinCount = "PinCount";
        /// <summary>
        /// Defines  the visibility of connected wires of a connector and is read as readwrite, default true.
        /// Wires geometry visibility of a connector edited in ui and read as readwrite, default true.
        /// </summary>
        public const string ShowWires = "ShowWires";
        /// <summary>
        /// Defines  the visibility of connected wires of a connector works in RO data flow(i.e when V&H change, design cable changed, but harness doesn't, it works in RO mode, but where we should change&create another property name for ShowWires's RO mode, as all source code use ShowWires).and is read as readonly.
        /// Wires geometry visibility of a connector and is read ​​as readonly.
        /// </summary>
        public const string ShowWires_RO = "ShowWires_RO";
        /// <summary>
        /// Defines  the DBG_WorkspaceID, usually used for picking algorithm.
        /// </summary>
        public const string DBG_WorkspaceID = "IDW";
        /// <summary>
        /// Defines  the DBG_CableUnitName of a wire, this is calculated by CUG in run-time, valid in Manufactruing mode.
        /// </summary>
        public const string DBG_CableUnitName = "DBG_CableUnitName";
        /// <summary>
        /// Defines  the DBG_CableUnitIndex of a wire, this is calculated by CUG in run-time, valid in Manufactruing mode.
        /// </summary>
        public const string DBG_CableUnitIndex = "DBG_CableUnitIndex";
        /// <summary>
        /// Defines  the text of some occurrence type(e.g. Annotation) in diagram view.
        /// </summary>
        public const string TextUI = "TextUI";
        /// <summary>
        /// Defines  the text of some occurrence type(e.g. Annotation) in diagram view.
        /// </summary>
        public const string TextUI_RO = "TextUI_RO";
        /// <summary>
        /// Defines  the note string.
        /// </summary>
        public const string Notes = "Notes";
        /// <summary>
        /// Defines  whether need show the wire line numbers.
        /// </summary>
        public const string ShowNumbers = "ShowNumbers";
        /// <summary>
        /// Defines  the visibility of Border.
        /// </summary>
        public const string BorderVisibility = "BorderVisibility";
        /// <summary>
        /// Defines  the fit OR stick of border.
        /// </summary>
        public const string Fit = "Fit";
        /// <summary>
        /// Defines the SurfaceProtection Name, in diagram view, a bundle/or wire has a UI property, its two values are name and district, which are corresponding to two values.
        /// </summary>
        public const string SurfaceProtectionName = "SurfaceProtectionName";
        /// <summary>
        /// Defines the bundle name, similarly, in diagram view, a wire/or pin has a UI property, its two values are name and district,which are corresponding to two values.
        /// </summary>
        public const string BundleName = "BundleName";
        /// <summary>
        /// Defines the bending points of a bundle, 
        /// It doesn't corresponding to 3D bend points, however, there are relatively an connection between them
        /// </summary>
        public const string BendPoints = "BendPoints";
        /// <summary>
        /// Defines The visibility of wireterminals of pin occurrence and is read as readwrite, default true.
        /// </summary>
        public const string ShowWireTerminal = "ShowWireTerminal";
        /// <summary>
        /// Defines The visibility of wireterminals of pin occurrence and is read as readonly.
        /// </summary>
        public const string ShowWireTerminal_RO = "ShowWireTerminal_RO";
        /// <summary>
        /// Defines the calnezonics pin property- time to respond
        /// </summary>
        public const string TimeToRespond = "TimeToRespond";
        /// <summary>
        /// Defines the calnezonics pin property- nominal current
        /// </summary>
        public const string NominalCurrent = "NominalCurrent";
        /// <summary>
        /// Defines the calnezonics pin property- power consumption
        /// </summary>
        public const string PowerConsumption = "PowerConsumption";
        /// <summary>
        /// Defines the calnezonics pin property- power dissipation
        /// </summary>
        public const string PowerDissipation = "PowerDissipation";
        /// <summary>
        /// Defines the calnezonics stuff property of special component
        /// </summary>
        public const string Capacity = "Capacity";
        /// <summary>
        /// Defines if move pivot to center when change apperance
        /// </summary>
        public const string MovePivotToCenter = "MovePivotToCenter";
        /// <summary>
        /// Defines if static element show by dynamic function
        /// </summary>
        public const string IsArtificial = "IsArtificial";
    }
}
