namespace QUADATO.Harness.Core.Props
{
	public enum FLEX_PROPERTY
	{
		/// <summary>
		/// Values are implicit, so each number is its position: CORE_DIAMETER 0, OUTSIDE_DIAMETER
		/// 2, FIXED_LENGTH 79. Add members only at the end; removing one shifts every number after
		/// it.
		/// </summary>
		CORE_DIAMETER, /* DO NOT CHANGE ORDER DUE TO DATADASE */
		DIAMETER,
		OUTSIDE_DIAMETER,
		HEIGHT,
		WIDTH,
		BEND_RADIUS,
		ADD_ON_LENGTH,
		STRIP_LENGTH,
		THICKNESS,
		OVERLAP,
		EMBEDDED_LENGTH,
		BOM,
		COST_ITEM,
		COST_UNIT,
		WEIGHT_ITEM,
		WEIGHT_UNIT,
		MAX_VOLTAGE,
		MAX_CURRENT,
		MAX_RESISTANCE,
		TEMPERATURE,
		MATERIAL,
		FINISHING,
		MATERIAL_CODE,
		LABEL,
		COLOR,
		COLOR_CODE,
		SPLICE_TYPE,
		GENDER,
		CONNECTOR_OPTIONS,
		FILL_RATIO,
		PIN_COUNT,
		LAST_MODIFIED,
		CREATED,
		DESCRIPTION,
		VERSION,
		STATUS,
		OWNER,
		FAMILY,
		WITH_PROTECTION,
		CABLE_TYPE,
		CABLE_WIRE_CNT,
		IMPRINT,
		FIXED_LEN_ONLY,
		SHRINK_DIAMETER,
		KNITTED_DENSITY,
		CROSSING,
		LEAD_TIME,
		MIN_ORDER_QUANTITY,
		EL_CLASS,
		APPLICATOR_ID,
		CRIMP_FORCE,
		TOOL_OPTIONS,
		PULLOFF_FORCE,
		CAVITY_SIZE,
		CONNECTOR_TYPE,
		LENGTH_CORRECTION,
		SCHEMATIC_SYMBOL,
		WIRE_STRANDS,
		WIRE_INSULATION,
		TERMINAL_INSULATIONCRIMP,
		STRIP_COLOR,
		ERP_NUMBER,
		MATERIAL_3D,
		PATTERN_2D,
		LAST_MODIFIED_BY,
		LICENSE,
		RESISTANCE,
		MAX_POWER_DISSIPATION,
		CAPACITY,
		TIME_TO_RESPOND,
		CONSUMPTION,
		PART_NAME,
		CATEGORY,
		SUPPLIER,
		PART_GUID,
		TAGS,
		PART_TYPE,
		MANUFACTURER,
		PART_VARIANT,
		FIXED_LENGTH,
		/// <summary>The generated data of a part (text).</summary>
		GEN_DATA,
		/// <summary>The id of the part type's generated data (text; seeded from GEN_DATA when a part is upgraded).</summary>
		PART_TYPE_DATA_ID,
		/// <summary>A length (025's loops and shrink tube overlaps size their piece by it).</summary>
		LENGTH,
		/// <summary>An offset length (025's shrink tube overlap settings).</summary>
		OFFSET,
		// Properties that 019's PropsUpgrade reads from parts of older property versions:
		/// <summary>The GUID of a part this part refers to.</summary>
		GUID_REFER,
		/// <summary>The article name of the part in the electrical master data.</summary>
		EMD_ARTICLE_NAME,
		/// <summary>The part name of a cable in the electrical master data.</summary>
		EMD_PARTNAME,
		/// <summary>The wire cross section of a function template.</summary>
		TEMPLATE_WIRE_DIMENSION
	}
}
