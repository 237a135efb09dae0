/*
 * Defines how import data relates to harness properties. ConversionDefinition pairs a harness
 * property with a mapping. PropertiesNames and StructureNames hold the property and structure
 * names as plain text, so lookups match exactly and case-sensitively through
 * HdzPropertiesExtensions. Only the constant values matter for matching; the C# identifiers are
 * just labels in code. Changing a value changes which imported properties are found.
 */
using QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping.Impl;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping
{

  /// <summary>
  /// Pairs one FLEX_PROPERTY with the IHdzMapping used for it. Both are fixed at construction
  /// because the setters are private.
  /// </summary>
  public class ConversionDefinition
  {
    public ConversionDefinition(FLEX_PROPERTY property, IHdzMapping mapping)
    {
      HarnessProperty = property;
      Mapping = mapping;
    }

    /// <summary>
    /// Identifies the harness property that this definition fills.
    /// </summary>
    public FLEX_PROPERTY HarnessProperty { get; private set; }

    /// <summary>
    /// Holds the mapping applied for this definition. Its behaviour is defined by the IHdzMapping
    /// implementation passed in.
    /// </summary>
    public IHdzMapping Mapping { get; private set; }
  }

  /// <summary>
  /// Holds the text of property names in the import data. Because lookups compare names exactly,
  /// each value must match the file's spelling and case character for character.
  /// </summary>
  public class PropertiesNames
  {
    public const string PartNumber = "PART_NUMBER";
    public const string Name = "NAME";
    public const string Manufacturer = "MANUFACTURER";
    public const string Supplier = "SUPPLIER";
    public const string Description = "DESCRIPTION";
    public const string ErpNumber = "ERP_NUMBER";
    public const string LastModifiedBy = "LAST_MODIFIED_BY";
    public const string LastModified = "LAST_MODIFIED";
    public const string Created = "CREATED";
    public const string Version = "VERSION";
    public const string Status = "STATUS";
    public const string Owner = "OWNER";
    public const string Family = "FAMILY";
    public const string XPos = "XPOSITION";
    public const string YPos = "YPOSITION";
    public const string ZPos = "ZPOSITION";
    public const string Height = "HEIGHT";
    public const string Width = "WIDTH";
    public const string Depth = "DEPTH";
    public const string CoreDiameter = "CORE_DIAMETER";
    public const string Diameter = "DIAMETER";
    public const string OutsideDiameter = "OUTSIDE_DIAMETER";
    public const string BendRadius = "BEND_RADIUS";
    public const string AddOnLength = "ADD_ON_LENGTH";
    public const string StripLength = "STRIP_LENGTH";
    public const string Thickness = "THICKNESS";
    public const string Overlap = "OVERLAP";
    public const string EmbeddedLength = "EMBEDDED_LENGTH";
    public const string Bom = "BILL_OF_MATERIAL";
    public const string MaxVoltage = "MAX_VOLTAGE";
    public const string FixedLength = "FIXED_LENGTH";
    public const string MaxCurrent = "MAX_CURRENT";
    public const string MaxResistance = "MAX_RESISTANCE";
    public const string Temperature = "TEMPERATURE";
    public const string CostItem = "COST_ITEM";
    public const string CostUnit = "COST_UNIT";
    public const string WeightItem = "WEIGHT_ITEM";
    public const string WeightUnit = "WEIGHT_UNIT";
    public const string Material = "MATERIAL";
    public const string Finishing = "FINISHING";
    public const string MaterialCode = "MATERIAL_CODE";
    public const string Label = "LABEL";
    public const string Color = "COLOR";
    public const string ColorCode = "COLOR_CODE";
    public const string SpliceType = "SPLICE_TYPE";
    public const string Gender = "GENDER";
    public const string ConnectorOptions = "CONNECTOR_OPTIONS";
    public const string FillRatio = "FILL_RATIO";
    public const string PinCount = "PIN_COUNT";
    public const string CableType = "CABLE_TYPE";
    public const string CableWireCount = "CABLE_WIRE_COUNT";
    public const string Imprint = "IMPRINT";
    public const string FixedLengthOnly = "FIXED_LENGTH_ONLY";
    public const string ShrinkDiameter = "SHRINK_DIAMETER";
    public const string KnittedDensity = "KNITTED_DENSITY";
    public const string Crossing = "CROSSING";
    public const string LeadTime = "LEAD_TIME";
    public const string MinOrderQuantity = "MIN_ORDER_QUANTITY";
    public const string ElectricalClass = "ELECTRICAL_CLASS";
    public const string ApplicatorId = "APPLICATOR_ID";
    public const string CrimpForce = "CRIMP_FORCE";
    public const string ToolOptions = "TOOL_OPTIONS";
    public const string PulloffForce = "PULLOFF_FORCE";
    public const string CavitySize = "CAVITY_SIZE";
    public const string ConnectorType = "CONNECTOR_TYPE";
    public const string LengthCorrection = "LENGTH_CORRECTION";
    public const string SchematicSymbol = "SCHEMATIC_SYMBOL";
    /// <summary>
    /// The identifier WireStands and the value "WIRE_STRANDS" differ in spelling; the value is what
    /// gets compared.
    /// </summary>
    public const string WireStands = "WIRE_STRANDS";
    public const string WireInsulation = "WIRE_INSULATION";
    public const string TerminalInsulationCrimp = "TERMINAL_INSULATION_CRIMP";
    public const string StripColor = "STRIP_COLOR";
    public const string Material3D = "MATERIAL_3D";
    public const string Pattern2D = "PATTERN_2D";
    /// <summary>
    /// The identifier Licence and the value "LICENSE" differ in spelling; the value is what gets
    /// compared.
    /// </summary>
    public const string Licence = "LICENSE";
    public const string Resistance = "RESISTANCE";
    public const string MaxPowerDissipation = "MAX_POWER_DISSIPATION";
    public const string Capacity = "CAPACITY";
    public const string TimeToRespond = "TIME_TO_RESPOND";
    public const string Consumption = "CONSUMPTION";
    public const string WithProtection = "WITH_PROTECTION";
  }

  /// <summary>
  /// Names of nested structural property groups. In the name pair, the "S_PINS" group name is the
  /// plural of the "S_PIN" item name.
  /// </summary>
  public class StructureNames
  {
    public const string ConnectionPointGroup = "S_PINS";
    public const string ConnectionPoint = "S_PIN";
  }
}
