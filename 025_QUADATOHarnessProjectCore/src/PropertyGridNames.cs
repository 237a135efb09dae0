// Names of the property-grid resources, API property names and editors that the occurrence
// attributes refer to (the generated name lists of the project model).
namespace QUADATO.Harness.ProjectCore
{
    /// <summary>
    /// Keys of the property grid texts (LRS namespace "PropGrid"): pgn* names, pgd* descriptions, pgc* categories.
    /// </summary>
    public static class PropertyGridResources
    {
        /// <summary>
        /// These are const fields, so their values are compiled into every assembly that uses them;
        /// after a value changes, those assemblies must be rebuilt or they keep the old key.
        /// </summary>
        public const string pgcAdvanced = "pgcAdvanced";
        /// <summary>
        /// Category keys begin with pgc; Constants.PgcAdvanced and Constants.PgcPosition in the
        /// Occurrences namespace hold the same two strings, so a change to one must be repeated in
        /// the other.
        /// </summary>
        public const string pgcAppearance = "pgcAppearance";
        public const string pgcGeneral = "pgcGeneral";
        public const string pgcPosition = "pgcPosition";
        /// <summary>
        /// Each value equals its identifier, so the looked-up key is the identifier's text;
        /// renaming the identifier alone keeps the key, while editing the value breaks the match
        /// with the stored text.
        /// </summary>
        public const string pgdAddOnLength = "pgdAddOnLength";
        public const string pgdAvoidApplyDisplayConfiguration = "pgdAvoidApplyDisplayConfiguration";
        public const string pgdBeforeShrink = "pgdBeforeShrink";
        /// <summary>
        /// The description block and the name block list the same 64 suffixes in the same order, so
        /// every property with a pgn name key here also has a pgd description key.
        /// </summary>
        public const string pgdCavitySize = "pgdCavitySize";
        public const string pgdClass = "pgdClass";
        public const string pgdCoating = "pgdCoating";
        public const string pgdCoatingLength = "pgdCoatingLength";
        public const string pgdCoatingMaterial = "pgdCoatingMaterial";
        public const string pgdColor = "pgdColor";
        public const string pgdConnectedPin = "pgdConnectedPin";
        public const string pgdConnectorGender = "pgdConnectorGender";
        public const string pgdConnectorType = "pgdConnectorType";
        public const string pgdConsumption = "pgdConsumption";
        public const string pgdCoreSize = "pgdCoreSize";
        public const string pgdDiameter = "pgdDiameter";
        public const string pgdElOptions = "pgdElOptions";
        public const string pgdEmbededLength = "pgdEmbededLength";
        public const string pgdFCSize = "pgdFCSize";
        public const string pgdFillRatioMax = "pgdFillRatioMax";
        public const string pgdImprint = "pgdImprint";
        public const string pgdInnerDiameter = "pgdInnerDiameter";
        public const string pgdInsulation = "pgdInsulation";
        public const string pgdIsImportedPart = "pgdIsImportedPart";
        public const string pgdLabelText = "pgdLabelText";
        public const string pgdLayer = "pgdLayer";
        public const string pgdLength = "pgdLength";
        public const string pgdLengthCorrection = "pgdLengthCorrection";
        public const string pgdLinePattern = "pgdLinePattern";
        public const string pgdLineWidth = "pgdLineWidth";
        public const string pgdLoopNumber = "pgdLoopNumber";
        public const string pgdManufacturerID = "pgdManufacturerID";
        public const string pgdMaterialCode = "pgdMaterialCode";
        public const string pgdMaxBendRadius = "pgdMaxBendRadius";
        public const string pgdMaxCurrent = "pgdMaxCurrent";
        public const string pgdMaxDiameter = "pgdMaxDiameter";
        public const string pgdMaxVoltage = "pgdMaxVoltage";
        public const string pgdMultipleWireTerminal = "pgdMultipleWireTerminal";
        public const string pgdOppositePin = "pgdOppositePin";
        public const string pgdOutsideDiameter = "pgdOutsideDiameter";
        public const string pgdPinCount = "pgdPinCount";
        public const string pgdPowerDissipation = "pgdPowerDissipation";
        public const string pgdPreferedPlating = "pgdPreferedPlating";
        public const string pgdProducedLength = "pgdProducedLength";
        /// <summary>
        /// Entries follow ordinal string order, in which uppercase letters sort before lowercase:
        /// pgdREFDES precedes pgdRatedCurrent because 'E' sorts before 'a'.
        /// </summary>
        public const string pgdREFDES = "pgdREFDES";
        public const string pgdRatedCurrent = "pgdRatedCurrent";
        public const string pgdResistance = "pgdResistance";
        public const string pgdResistivity = "pgdResistivity";
        public const string pgdResponseTime = "pgdResponseTime";
        /// <summary>
        /// pgdRotation2, pgdScale2 and pgdTranslation2 carry a 2 in the key itself;
        /// Constants.PgdTranslation2 holds the same text as pgdTranslation2.
        /// </summary>
        public const string pgdRotation2 = "pgdRotation2";
        public const string pgdScale2 = "pgdScale2";
        public const string pgdSeparationCode = "pgdSeparationCode";
        public const string pgdShrinkDiameter = "pgdShrinkDiameter";
        public const string pgdSize = "pgdSize";
        public const string pgdSpliceType = "pgdSpliceType";
        public const string pgdStrands = "pgdStrands";
        public const string pgdStripLength = "pgdStripLength";
        public const string pgdSupplierID = "pgdSupplierID";
        public const string pgdTerminalDesignation = "pgdTerminalDesignation";
        public const string pgdThickness = "pgdThickness";
        public const string pgdTranslation2 = "pgdTranslation2";
        public const string pgdTwistFactor = "pgdTwistFactor";
        public const string pgdWidth = "pgdWidth";
        public const string pgdWireCount = "pgdWireCount";
        public const string pgdWireName = "pgdWireName";
        /// <summary>
        /// The name block mirrors the description block entry for entry: replacing the pgd prefix
        /// of a description key with pgn gives its name key, e.g. pgdCoreSize becomes pgnCoreSize.
        /// </summary>
        public const string pgnAddOnLength = "pgnAddOnLength";
        public const string pgnAvoidApplyDisplayConfiguration = "pgnAvoidApplyDisplayConfiguration";
        public const string pgnBeforeShrink = "pgnBeforeShrink";
        public const string pgnCavitySize = "pgnCavitySize";
        public const string pgnClass = "pgnClass";
        public const string pgnCoating = "pgnCoating";
        public const string pgnCoatingLength = "pgnCoatingLength";
        public const string pgnCoatingMaterial = "pgnCoatingMaterial";
        public const string pgnColor = "pgnColor";
        public const string pgnConnectedPin = "pgnConnectedPin";
        public const string pgnConnectorGender = "pgnConnectorGender";
        public const string pgnConnectorType = "pgnConnectorType";
        public const string pgnConsumption = "pgnConsumption";
        public const string pgnCoreSize = "pgnCoreSize";
        public const string pgnDiameter = "pgnDiameter";
        public const string pgnElOptions = "pgnElOptions";
        public const string pgnEmbededLength = "pgnEmbededLength";
        public const string pgnFCSize = "pgnFCSize";
        public const string pgnFillRatioMax = "pgnFillRatioMax";
        public const string pgnImprint = "pgnImprint";
        public const string pgnInnerDiameter = "pgnInnerDiameter";
        public const string pgnInsulation = "pgnInsulation";
        public const string pgnIsImportedPart = "pgnIsImportedPart";
        public const string pgnLabelText = "pgnLabelText";
        public const string pgnLayer = "pgnLayer";
        public const string pgnLength = "pgnLength";
        public const string pgnLengthCorrection = "pgnLengthCorrection";
        public const string pgnLinePattern = "pgnLinePattern";
        public const string pgnLineWidth = "pgnLineWidth";
        public const string pgnLoopNumber = "pgnLoopNumber";
        public const string pgnManufacturerID = "pgnManufacturerID";
        public const string pgnMaterialCode = "pgnMaterialCode";
        public const string pgnMaxBendRadius = "pgnMaxBendRadius";
        public const string pgnMaxCurrent = "pgnMaxCurrent";
        public const string pgnMaxDiameter = "pgnMaxDiameter";
        public const string pgnMaxVoltage = "pgnMaxVoltage";
        public const string pgnMultipleWireTerminal = "pgnMultipleWireTerminal";
        public const string pgnOppositePin = "pgnOppositePin";
        public const string pgnOutsideDiameter = "pgnOutsideDiameter";
        public const string pgnPinCount = "pgnPinCount";
        public const string pgnPowerDissipation = "pgnPowerDissipation";
        public const string pgnPreferedPlating = "pgnPreferedPlating";
        public const string pgnProducedLength = "pgnProducedLength";
        /// <summary>
        /// pgnREFDES sorts ahead of pgnRatedCurrent for the same ordinal reason as in the
        /// description block; a new key goes where ordinal order puts it, which keeps both blocks
        /// aligned.
        /// </summary>
        public const string pgnREFDES = "pgnREFDES";
        public const string pgnRatedCurrent = "pgnRatedCurrent";
        public const string pgnResistance = "pgnResistance";
        public const string pgnResistivity = "pgnResistivity";
        public const string pgnResponseTime = "pgnResponseTime";
        public const string pgnRotation2 = "pgnRotation2";
        public const string pgnScale2 = "pgnScale2";
        public const string pgnSeparationCode = "pgnSeparationCode";
        public const string pgnShrinkDiameter = "pgnShrinkDiameter";
        public const string pgnSize = "pgnSize";
        public const string pgnSpliceType = "pgnSpliceType";
        public const string pgnStrands = "pgnStrands";
        public const string pgnStripLength = "pgnStripLength";
        public const string pgnSupplierID = "pgnSupplierID";
        public const string pgnTerminalDesignation = "pgnTerminalDesignation";
        public const string pgnThickness = "pgnThickness";
        /// <summary>
        /// Constants.PgnTranslation2 repeats this value, so the two identifiers resolve to the same
        /// property-grid text.
        /// </summary>
        public const string pgnTranslation2 = "pgnTranslation2";
        public const string pgnTwistFactor = "pgnTwistFactor";
        public const string pgnWidth = "pgnWidth";
        public const string pgnWireCount = "pgnWireCount";
        public const string pgnWireName = "pgnWireName";
    }

    /// <summary>
    /// Property names (HPD names) that the API leaves out of a class.
    /// </summary>
    public static class ApiPropertyIgnoreList
    {
        /// <summary>
        /// Values are bare property names without a pgn or pgd prefix. Several equal Constants.Pgp*
        /// values (AvoidApplyDisplayConfiguration, LibraryName, Manufacturer, Selectable,
        /// Supplier), and Color_STR equals Constants.PG_COLOR, so each pair names one property.
        /// </summary>
        public const string AvoidApplyDisplayConfiguration_STR = "AvoidApplyDisplayConfiguration";
        public const string Color_STR = "Color";
        public const string ElClassUI_STR = "ElClassUI";
        public const string FillPattern_STR = "FillPattern";
        /// <summary>
        /// The _VH suffix is part of the property name itself, as in Length_VH, OutsideDiameter_VH
        /// and Width_VH. PropertyGridResources has pgnLength, pgnOutsideDiameter and pgnWidth
        /// without it, so prefixing pgn to one of these names, e.g. pgnLength_VH, gives no key
        /// defined there.
        /// </summary>
        public const string Length_VH_STR = "Length_VH";
        public const string LibraryName_STR = "LibraryName";
        public const string Manufacturer_STR = "Manufacturer";
        public const string OutsideDiameter_VH_STR = "OutsideDiameter_VH";
        public const string Selectable_STR = "Selectable";
        public const string Supplier_STR = "Supplier";
        public const string Width_VH_STR = "Width_VH";
    }

    /// <summary>
    /// Keys of the property grid names of grouped properties.
    /// </summary>
    public static class PropNames
    {
        /// <summary>
        /// Identifiers drop the pgn prefix that the values carry, and the _STR suffix exists only
        /// in the identifier; these Group_General keys are separate from the plain keys, so
        /// pgnGroup_General_BeforeShrink and pgnBeforeShrink are two different entries.
        /// </summary>
        public const string Group_General_BeforeShrink_STR = "pgnGroup_General_BeforeShrink";
        public const string Group_General_Crossing_STR = "pgnGroup_General_Crossing";
        public const string Group_General_Density_STR = "pgnGroup_General_Density";
        public const string Group_General_DiameterInterval_STR = "pgnGroup_General_DiameterInterval";
        /// <summary>
        /// Ordinal order puts DiameterInterval before Diameter_STR because 'I' sorts before '_';
        /// FillRatioMax precedes FillRatio_STR the same way.
        /// </summary>
        public const string Group_General_Diameter_STR = "pgnGroup_General_Diameter";
        public const string Group_General_FillRatioMax_STR = "pgnGroup_General_FillRatioMax";
        public const string Group_General_FillRatio_STR = "pgnGroup_General_FillRatio";
        public const string Group_General_InnerDiameter_STR = "pgnGroup_General_InnerDiameter";
        public const string Group_General_OverlapLength_STR = "pgnGroup_General_OverlapLength";
        public const string Group_General_OverlapRatio_STR = "pgnGroup_General_OverlapRatio";
        public const string Group_General_ShrinkDiameter_STR = "pgnGroup_General_ShrinkDiameter";
        public const string Group_General_Thickness_STR = "pgnGroup_General_Thickness";
        public const string Group_General_Width_STR = "pgnGroup_General_Width";
        /// <summary>
        /// Manufacturer_STR and ManufacturingColor_STR have no Group_General prefix and no
        /// description key in PropDescs.
        /// </summary>
        public const string Manufacturer_STR = "pgnManufacturer";
        public const string ManufacturingColor_STR = "pgnManufacturingColor";
    }

    /// <summary>
    /// Keys of the property grid descriptions of grouped properties.
    /// </summary>
    public static class PropDescs
    {
        /// <summary>
        /// Holds the descriptions for the first thirteen PropNames entries, suffix for suffix;
        /// changing a suffix in one class but not the other separates a name from its description.
        /// </summary>
        public const string Group_General_BeforeShrink_STR = "pgdGroup_General_BeforeShrink";
        public const string Group_General_Crossing_STR = "pgdGroup_General_Crossing";
        public const string Group_General_Density_STR = "pgdGroup_General_Density";
        public const string Group_General_DiameterInterval_STR = "pgdGroup_General_DiameterInterval";
        public const string Group_General_Diameter_STR = "pgdGroup_General_Diameter";
        public const string Group_General_FillRatioMax_STR = "pgdGroup_General_FillRatioMax";
        public const string Group_General_FillRatio_STR = "pgdGroup_General_FillRatio";
        public const string Group_General_InnerDiameter_STR = "pgdGroup_General_InnerDiameter";
        public const string Group_General_OverlapLength_STR = "pgdGroup_General_OverlapLength";
        public const string Group_General_OverlapRatio_STR = "pgdGroup_General_OverlapRatio";
        public const string Group_General_ShrinkDiameter_STR = "pgdGroup_General_ShrinkDiameter";
        public const string Group_General_Thickness_STR = "pgdGroup_General_Thickness";
        public const string Group_General_Width_STR = "pgdGroup_General_Width";
    }

    /// <summary>
    /// Keys of the property grid categories.
    /// </summary>
    public static class PropCategories
    {
        /// <summary>
        /// This differs from PropertyGridResources.pgcGeneral, so the Group_General category and
        /// the plain general category are two separate keys.
        /// </summary>
        public const string Group_General_STR = "pgcGroup_General";
    }

    /// <summary>
    /// Type names of the property grid editors.
    /// </summary>
    public static class PropGridEditorTypes
    {
        /// <summary>
        /// Each value is a namespace-qualified type name with no assembly part, so it matches only
        /// while the editor class keeps that namespace and name.
        /// </summary>
        public const string LayerEditor = "QUADATO.Harness.AppCore.PropGrid.PropEditors.LayerEditor";
        /// <summary>
        /// The names keep the editor classes' own casing. Ordinal order puts LayerEditor first
        /// because uppercase sorts before lowercase, then ctrlElectricalOptionsNB, then the n1
        /// names before nLabCtrlNBTranslate because '1' sorts before 'L'.
        /// </summary>
        public const string ctrlElectricalOptionsNB = "QUADATO.Harness.AppCore.PropGrid.PropEditors.ctrlElectricalOptionsNB";
        public const string n1LabCtrlNBRotation = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBRotation";
        public const string n1LabCtrlNBScale = "QUADATO.Harness.AppCore.PropGrid.PropEditors.n1LabCtrlNBScale";
        public const string nLabCtrlNBTranslate = "QUADATO.Harness.AppCore.PropGrid.PropEditors.nLabCtrlNBTranslate";
    }

    /// <summary>
    /// Texts of the [Obsolete] attributes.
    /// </summary>
    public static class ObsoleteExtension
    {
        /// <summary>
        /// Being const lets the text be used as an [Obsolete] argument, since attribute arguments
        /// must be compile-time constants.
        /// </summary>
        public const string MethodMessage = "This method is obsolete and will be removed in a future version.";
    }
}

namespace QUADATO.Harness.ProjectCore.Occurrences
{
    /// <summary>
    /// API documentation paths, API property types and property grid keys of the occurrences.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// XPath that selects the document's root element whatever its name.
        /// </summary>
        public const string APIMemberPath = "/*";
        /// <summary>
        /// Relative XPath to the member entry under docs whose name attribute is Properties; it
        /// ends in a slash, so it forms a complete path only once a further step is appended.
        /// </summary>
        public const string OccPropertiesDataPath = "docs/members[@name='Properties']/";
        /// <summary>
        /// Relative file path climbing two directory levels; where it lands depends on the
        /// directory it is combined with.
        /// </summary>
        public const string OccPropertiesDataRelativeFilePath = "../../Documentation/docsOccProperties.xml";
        /// <summary>
        /// Same text as ApiPropertyIgnoreList.Color_STR; the PROPERTY_TYPE_* values below are type
        /// names, not property names, and match none of the Pgp* values.
        /// </summary>
        public const string PG_COLOR = "Color";
        public const string PROPERTY_TYPE_COLOR = "ColorProperty";
        public const string PROPERTY_TYPE_DECIMAL = "DecimalProperty";
        public const string PROPERTY_TYPE_LENGTH = "LengthProperty";
        public const string PROPERTY_TYPE_TEXT = "TextProperty";
        /// <summary>
        /// These duplicate PropertyGridResources.pgcAdvanced and pgcPosition, and both copies must
        /// stay equal.
        /// </summary>
        public const string PgcAdvanced = "pgcAdvanced";
        public const string PgcPosition = "pgcPosition";
        /// <summary>
        /// CostPerUnit, LeadTime, Temperature and WeightPerUnit have their name and description
        /// keys only here, not in PropertyGridResources. Each key is the Pgp value with a pgn or
        /// pgd prefix, e.g. LeadTime gives pgnLeadTime.
        /// </summary>
        public const string PgdCostPerUnit = "pgdCostPerUnit";
        public const string PgdLeadTime = "pgdLeadTime";
        public const string PgdTemperature = "pgdTemperature";
        /// <summary>
        /// PgdTranslation2 and PgnTranslation2 repeat PropertyGridResources values.
        /// </summary>
        public const string PgdTranslation2 = "pgdTranslation2";
        public const string PgdWeightPerUnit = "pgdWeightPerUnit";
        public const string PgnCostPerUnit = "pgnCostPerUnit";
        public const string PgnLeadTime = "pgnLeadTime";
        public const string PgnTemperature = "pgnTemperature";
        public const string PgnTranslation2 = "pgnTranslation2";
        public const string PgnWeightPerUnit = "pgnWeightPerUnit";
        /// <summary>
        /// Pgp values are bare property names. For AvoidApplyDisplayConfiguration and ElOptions,
        /// the PropertyGridResources name key is that name with pgn prefixed.
        /// </summary>
        public const string PgpAvoidApplyDisplayConfiguration = "AvoidApplyDisplayConfiguration";
        public const string PgpConstraintsRelations = "ConstraintsRelations";
        /// <summary>
        /// CostPerItem and WeightPerItem have no matching Pgn or Pgd constant, unlike the PerUnit
        /// pair.
        /// </summary>
        public const string PgpCostPerItem = "CostPerItem";
        public const string PgpCostPerUnit = "CostPerUnit";
        public const string PgpERPNumber = "ERPNumber";
        public const string PgpElOptions = "ElOptions";
        public const string PgpInBom = "InBom";
        public const string PgpLeadTime = "LeadTime";
        public const string PgpLibraryName = "LibraryName";
        public const string PgpLibraryVariant = "LibraryVariant";
        public const string PgpManufacturer = "Manufacturer";
        public const string PgpManufacturingColor = "ManufacturingColor";
        public const string PgpMinimumOrderQuantity = "MinimumOrderQuantity";
        public const string PgpP8Exportable = "P8Exportable";
        /// <summary>
        /// The _VH position properties do not follow the prefix pattern: prefixing pgn to
        /// Translation_VH gives pgnTranslation_VH, which is not a key here. The keys with those
        /// base names end in 2 instead: pgnRotation2, pgnScale2 and pgnTranslation2.
        /// </summary>
        public const string PgpRotation_VH = "Rotation_VH";
        public const string PgpScale_VH = "Scale_VH";
        public const string PgpSelectable = "Selectable";
        public const string PgpSupplier = "Supplier";
        public const string PgpTemperature = "Temperature";
        public const string PgpTranslation_VH = "Translation_VH";
        public const string PgpWeightPerItem = "WeightPerItem";
        public const string PgpWeightPerUnit = "WeightPerUnit";
    }
}
