/*
 * Maps HDZ property names onto harness property identifiers and onto the mapping object that
 * writes each converted value into a GenericPart. PartConverter looks each file property up here.
 * A hit fixes the harness PropDef, and with it the unit class and the converter, whatever unit
 * class the file states. A miss leaves PropertyConverter to build a string definition from the
 * file's own data, and PartConverter to fall back to a plain PropertyMapping. Name-related keys go
 * to part-name mappings that rebuild the part's name list, and every other key appends a property
 * to the part.
 */
using System.Collections.Generic;

using QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.Core.Library.ImportExport.HdzImport.Mapping.Impl
{
    /// <summary>
    /// PART_NUMBER and NAME both feed PartNameMapping, which keeps the company of the first
    /// existing name entry and installs the value as an Internal name. MANUFACTURER, SUPPLIER and
    /// ERP_NUMBER feed PartNameCompanyMapping, which keeps the first entry's name and installs the
    /// value as the company, with the configured type. Each of them replaces the whole list with
    /// one entry, so file order matters. With NAME "X-1" and then MANUFACTURER "M1", the part ends
    /// with one entry named "X-1", typed Manufacturer, with company "M1", and a later SUPPLIER
    /// property changes its type and company again.
    /// </summary>
    public class HdzPropertiesMappingDictionary
    {
        /// <summary>
        /// Keys are the exact names found in the HDZ file and are compared with the default
        /// case-sensitive string comparer, so "Height" does not match "HEIGHT" and is imported as
        /// an unmapped string property. Several keys differ from their harness identifiers, for
        /// example BILL_OF_MATERIAL to BOM, CABLE_WIRE_COUNT to CABLE_WIRE_CNT, FIXED_LENGTH_ONLY
        /// to FIXED_LEN_ONLY, ELECTRICAL_CLASS to EL_CLASS and TERMINAL_INSULATION_CRIMP to
        /// TERMINAL_INSULATIONCRIMP, so a new entry must use the file's spelling as its key. A
        /// duplicate key in this initializer throws when the instance is constructed.
        /// </summary>
        private readonly Dictionary<string, ConversionDefinition> _propertyMapping =
            new Dictionary<string, ConversionDefinition>
            {
                {
                    "PART_NUMBER",
                    new ConversionDefinition(FLEX_PROPERTY.PART_NAME,
                        new PartNameMapping())
                },
                {
                    "NAME",
                    new ConversionDefinition(FLEX_PROPERTY.PART_NAME,
                        new PartNameMapping())
                },
                {
                    "DESCRIPTION",
                    new ConversionDefinition(FLEX_PROPERTY.DESCRIPTION,
                        new PropertyMapping())
                },
                {
                    "MANUFACTURER",
                    new ConversionDefinition(FLEX_PROPERTY.MANUFACTURER,
                        new PartNameCompanyMapping(LibEntities.Enums.PartnameType.Manufacturer))
                },
                {
                    "SUPPLIER",
                    new ConversionDefinition(FLEX_PROPERTY.SUPPLIER,
                        new PartNameCompanyMapping(LibEntities.Enums.PartnameType.Supplier))
                },
                {
                    "ERP_NUMBER",
                    new ConversionDefinition(FLEX_PROPERTY.ERP_NUMBER,
                        new PartNameCompanyMapping(LibEntities.Enums.PartnameType.Internal))
                },
                { "LAST_MODIFIED_BY", new ConversionDefinition(FLEX_PROPERTY.LAST_MODIFIED_BY, new PropertyMapping()) },
                { "LAST_MODIFIED", new ConversionDefinition(FLEX_PROPERTY.LAST_MODIFIED, new PropertyMapping()) },
                { "CREATED", new ConversionDefinition(FLEX_PROPERTY.CREATED, new PropertyMapping()) },
                { "VERSION", new ConversionDefinition(FLEX_PROPERTY.VERSION, new PropertyMapping()) },
                { "STATUS", new ConversionDefinition(FLEX_PROPERTY.STATUS, new PropertyMapping()) },
                { "OWNER",new ConversionDefinition(FLEX_PROPERTY.OWNER, new PropertyMapping()) },
                { "FAMILY",new ConversionDefinition(FLEX_PROPERTY.FAMILY, new PropertyMapping()) },
                { "HEIGHT",new ConversionDefinition(FLEX_PROPERTY.HEIGHT, new PropertyMapping()) },
                { "WIDTH",new ConversionDefinition(FLEX_PROPERTY.WIDTH, new PropertyMapping()) },
                { "CORE_DIAMETER",new ConversionDefinition(FLEX_PROPERTY.CORE_DIAMETER, new PropertyMapping()) },
                { "DIAMETER",new ConversionDefinition(FLEX_PROPERTY.DIAMETER, new PropertyMapping()) },
                { "OUTSIDE_DIAMETER",new ConversionDefinition(FLEX_PROPERTY.OUTSIDE_DIAMETER, new PropertyMapping()) },
                { "BEND_RADIUS",new ConversionDefinition(FLEX_PROPERTY.BEND_RADIUS, new PropertyMapping()) },
                { "ADD_ON_LENGTH",new ConversionDefinition(FLEX_PROPERTY.ADD_ON_LENGTH, new PropertyMapping()) },
                { "STRIP_LENGTH",new ConversionDefinition(FLEX_PROPERTY.STRIP_LENGTH, new PropertyMapping()) },
                { "THICKNESS",new ConversionDefinition(FLEX_PROPERTY.THICKNESS, new PropertyMapping()) },
                { "OVERLAP",new ConversionDefinition(FLEX_PROPERTY.OVERLAP, new PropertyMapping()) },
                { "EMBEDDED_LENGTH",new ConversionDefinition(FLEX_PROPERTY.EMBEDDED_LENGTH, new PropertyMapping()) },
                { "BILL_OF_MATERIAL",new ConversionDefinition(FLEX_PROPERTY.BOM, new PropertyMapping()) },
                { "MAX_VOLTAGE",new ConversionDefinition(FLEX_PROPERTY.MAX_VOLTAGE, new PropertyMapping()) },
                { "FIXED_LENGTH",new ConversionDefinition(FLEX_PROPERTY.FIXED_LENGTH, new PropertyMapping()) },
                { "MAX_CURRENT",new ConversionDefinition(FLEX_PROPERTY.MAX_CURRENT, new PropertyMapping()) },
                { "MAX_RESISTANCE",new ConversionDefinition(FLEX_PROPERTY.MAX_RESISTANCE, new PropertyMapping()) },
                { "COST_ITEM",new ConversionDefinition(FLEX_PROPERTY.COST_ITEM, new PropertyMapping()) },
                { "COST_UNIT",new ConversionDefinition(FLEX_PROPERTY.COST_UNIT, new PropertyMapping()) },
                { "WEIGHT_ITEM",new ConversionDefinition(FLEX_PROPERTY.WEIGHT_ITEM, new PropertyMapping()) },
                { "WEIGHT_UNIT",new ConversionDefinition(FLEX_PROPERTY.WEIGHT_UNIT, new PropertyMapping()) },
                { "MATERIAL",new ConversionDefinition(FLEX_PROPERTY.MATERIAL, new PropertyMapping()) },
                { "FINISHING",new ConversionDefinition(FLEX_PROPERTY.FINISHING, new PropertyMapping()) },
                { "MATERIAL_CODE",new ConversionDefinition(FLEX_PROPERTY.MATERIAL_CODE, new PropertyMapping()) },
                { "COLOR",new ConversionDefinition(FLEX_PROPERTY.COLOR, new PropertyMapping()) },
                { "COLOR_CODE",new ConversionDefinition(FLEX_PROPERTY.COLOR_CODE, new PropertyMapping()) },
                { "SPLICE_TYPE",new ConversionDefinition(FLEX_PROPERTY.SPLICE_TYPE, new PropertyMapping()) },
                { "GENDER",new ConversionDefinition(FLEX_PROPERTY.GENDER, new PropertyMapping()) },
                { "CONNECTOR_OPTIONS",new ConversionDefinition(FLEX_PROPERTY.CONNECTOR_OPTIONS, new PropertyMapping()) },
                { "FILL_RATIO",new ConversionDefinition(FLEX_PROPERTY.FILL_RATIO, new PropertyMapping()) },
                { "PIN_COUNT",new ConversionDefinition(FLEX_PROPERTY.PIN_COUNT, new PropertyMapping()) },
                { "CABLE_TYPE",new ConversionDefinition(FLEX_PROPERTY.CABLE_TYPE, new PropertyMapping()) },
                { "CABLE_WIRE_COUNT",new ConversionDefinition(FLEX_PROPERTY.CABLE_WIRE_CNT, new PropertyMapping()) },
                { "IMPRINT",new ConversionDefinition(FLEX_PROPERTY.IMPRINT, new PropertyMapping()) },
                { "FIXED_LENGTH_ONLY",new ConversionDefinition(FLEX_PROPERTY.FIXED_LEN_ONLY, new PropertyMapping()) },
                { "SHRINK_DIAMETER",new ConversionDefinition(FLEX_PROPERTY.SHRINK_DIAMETER, new PropertyMapping()) },
                { "KNITTED_DENSITY",new ConversionDefinition(FLEX_PROPERTY.KNITTED_DENSITY, new PropertyMapping()) },
                { "CROSSING",new ConversionDefinition(FLEX_PROPERTY.CROSSING, new PropertyMapping()) },
                { "LEAD_TIME",new ConversionDefinition(FLEX_PROPERTY.LEAD_TIME, new PropertyMapping()) },
                { "MIN_ORDER_QUANTITY",new ConversionDefinition(FLEX_PROPERTY.MIN_ORDER_QUANTITY, new PropertyMapping()) },
                { "ELECTRICAL_CLASS", new ConversionDefinition(FLEX_PROPERTY.EL_CLASS, new PropertyMapping())},
                { "APPLICATOR_ID", new ConversionDefinition(FLEX_PROPERTY.APPLICATOR_ID, new PropertyMapping())},
                { "CRIMP_FORCE", new ConversionDefinition(FLEX_PROPERTY.CRIMP_FORCE, new PropertyMapping())},
                { "TOOL_OPTIONS", new ConversionDefinition(FLEX_PROPERTY.TOOL_OPTIONS, new PropertyMapping())},
                { "PULLOFF_FORCE", new ConversionDefinition(FLEX_PROPERTY.PULLOFF_FORCE, new PropertyMapping())},
                { "CAVITY_SIZE", new ConversionDefinition(FLEX_PROPERTY.CAVITY_SIZE, new PropertyMapping())},
                { "CONNECTOR_TYPE", new ConversionDefinition(FLEX_PROPERTY.CONNECTOR_TYPE, new PropertyMapping())},
                { "LENGTH_CORRECTION", new ConversionDefinition(FLEX_PROPERTY.LENGTH_CORRECTION, new PropertyMapping())},
                { "SCHEMATIC_SYMBOL", new ConversionDefinition(FLEX_PROPERTY.SCHEMATIC_SYMBOL, new PropertyMapping())},
                { "WIRE_STRANDS", new ConversionDefinition(FLEX_PROPERTY.WIRE_STRANDS, new PropertyMapping()) },
                { "WIRE_INSULATION", new ConversionDefinition(FLEX_PROPERTY.WIRE_INSULATION, new PropertyMapping()) },
                { "TERMINAL_INSULATION_CRIMP", new ConversionDefinition(FLEX_PROPERTY.TERMINAL_INSULATIONCRIMP, new PropertyMapping()) },
                { "STRIP_COLOR", new ConversionDefinition(FLEX_PROPERTY.STRIP_COLOR, new PropertyMapping()) },
                { "PATTERN_2D", new ConversionDefinition(FLEX_PROPERTY.PATTERN_2D, new PropertyMapping()) },
                { "MATERIAL_3D", new ConversionDefinition(FLEX_PROPERTY.MATERIAL_3D, new PropertyMapping()) },
                { "LICENSE", new ConversionDefinition(FLEX_PROPERTY.LICENSE, new PropertyMapping()) },
                { "RESISTANCE", new ConversionDefinition(FLEX_PROPERTY.RESISTANCE, new PropertyMapping()) },
                { "MAX_POWER_DISSIPATION", new ConversionDefinition(FLEX_PROPERTY.MAX_POWER_DISSIPATION, new PropertyMapping()) },
                { "CAPACITY", new ConversionDefinition(FLEX_PROPERTY.CAPACITY, new PropertyMapping()) },
                { "TIME_TO_RESPOND", new ConversionDefinition(FLEX_PROPERTY.TIME_TO_RESPOND, new PropertyMapping()) },
                { "CONSUMPTION", new ConversionDefinition(FLEX_PROPERTY.CONSUMPTION, new PropertyMapping()) },
                { "WITH_PROTECTION", new ConversionDefinition(FLEX_PROPERTY.WITH_PROTECTION, new PropertyMapping()) }
            };

        /// <summary>
        /// A missing key returns null rather than throwing, and callers read null as "no
        /// definition". A null key throws ArgumentNullException, as with any Dictionary. The table
        /// is built once per instance, and PartConverter holds one per converter, so the mapping
        /// objects stored here serve every matching property of every part that converter handles.
        /// That works because the mappings keep no per-part state: PartNameCompanyMapping stores
        /// only its read-only name type, and the others store nothing.
        /// </summary>
        public ConversionDefinition this[string key]
        {
            get
            {
                // TryGetValue leaves conversionDefinition at its default when the key is absent,
                // so its boolean result needs no check.
                _propertyMapping.TryGetValue(key, out var conversionDefinition);
                return conversionDefinition;
            }
        }
    }
}
