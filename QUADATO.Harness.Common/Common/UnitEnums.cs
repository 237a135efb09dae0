using System;

namespace QUADATO.Harness.Common
{
    /// <summary>
    /// Class of a unit (the physical quantity a value measures). One member per meaning. Numbered as the program's
    /// code casts them ((UNIT_CLASS)7 a length, 8 a cross-section, 50 a voltage, 51 a current, 52 a resistivity, 55 a
    /// colour, 110 a plain number) and as 018's ApiUnitClass numbers the same classes; classes the API lacks take 59 on.
    /// </summary>
    public enum UNIT_CLASS
    {
        /// <summary>Callers also spell it: Undefined, NOUNIT_CLASS, UC_NONE, UNDEFINED, MetaUnit, UNIT_NONE, OTHER, UC_UNKNOWN, Special, None, GENPURPOSE, INTERVAL, UNDEFINED_UC, NoUnit, L_NONE, PCLASS_SUBTYPE, PCLASS_ARRAY, PCLASS_STRUCT, PCLASS_VOID, UC_COLLECTION, ERRO, UNIT_NO_UNIT, U_NONE, BAS_UNIT_CLASS_NIJE, Default, UC_UNDEFINED, UC_NO_CLASS, MULTIPLEINTERVAL, GENERIC, CU_NOT_SPEC, UCL_NONE.</summary>
        NONE = 0,
        /// <summary>Callers also spell it: PREDEFINED, IMPLEMENTER_ONLY, UCL_CUSTOM_UNIT.</summary>
        CUSTOM = 127,
        /// <summary>Callers also spell it: Length, DISTANCE, UC_LENGTH, CLASS_Lenght, SIZE, UNIT_LONG, UCLASS_LENGTH, length, UNIT_CLASS_LENGTH, LEN2, UNIT_LENGTH, LinearDimension, POSITIVE_LENGTH, CALCMODE_DIAMETER, LINEAR, VAL_LIN_DIST, DIAMETER, wUC_LENGTH, LEN, SMALL_LENGTH, DISTANCE_CLASS, uLENGTH, Dimension, CL_LENGTH_SMALL, LENGTH_M, tLENGTH, lengths, NUMERIC_LENGTH, LengthOthers, DIMENSION, ULENGTH, Length_Length, ucLength, UCL_MILLIMETERS, DIST_LONG, UC_PIPE_DIA, SPACING_SHORT_OR_LONG, distance, uncLength, VH_LENGTH, DIST, Length_UC, WIRE_LENGTH, VAL_LIN_DIST_SHORT, eLENGTH, ucDim, BAS_UNIT_CLASS_LENGTH, SHORTLENGTH, RADIUS, PHYSICAL_LENGTH, WIRE_DIAMETER, UNIT_CLASS_WIRE_LENGTH, ulClass_Length, uc_length, PHYSICS_LENGTH, CALCMODE_SIZE, MIN_BEND_RADIUS, LINEAR_MILLIMETERS, UCLS_LENGTH, LEN_SHORT, CLASS_LENGTH, LENGTH_WIRING, UC_MEASURE_LENGTH, Lenght, UMLENGTH, LENGTH_CORRECTION, BEND_RADIUS, LengthExtended, METER_SMALL, CLASS_AxisMeasureUnit, BasicDimension, e_Length_Z, UCDistance, dimension, UNIT_CLASS_D3_WIRING_EXPLODED, SheetSize, UC_BENDRADIUS, DIMENSION_LENGTH, DIMENSION_WIDTH, BAS_UNIT_CLASS_BEND_RADIUS, Radius, UNIT_DISTANCE, LENGTH_DESIGN_STANDARD, UC_MEASURE, LENGTH_DIAMETER, Distance, ulLength, CUDistLarge, CUDiameter, Length_Length1, DUCT_SIZE, cucLength, uTHICKNESS, LTH, CLASS_CORE_DIA, COREDIA, COREDIAMETER, UNIT_CLASS_DISTANCE, UNIT_LENGTH_CORRECTION.</summary>
        LENGTH = 7,
        /// <summary>Callers also spell it: UC_AWGSTD (the AWG gauges are units of the area class), UC_AREA, CUT_SIZE, Area, CABLE_CORESIZE, SURFACE, WIRE_CROSS_SECTION, AREALGTH, UC_MEASURE_AREA, CORECROSS, VH_CROSS_SECTION, Area_UC, SQUARE_SECTION, WIRECROSSSECTION, LxL, BAS_UNIT_CLASS_AREA, CROSS_SECTION, UNIT_CLASS_WIRE_CROSSSECTION, ucArea, CROSSSECTION, AREA2, CORE_SIZE, SQUAREMM, CSA.</summary>
        AREA = 8,
        /// <summary>Callers also spell it: Volume.</summary>
        VOLUME = 9,
        /// <summary>Callers also spell it: UC_ANGLE, Angle, NORMAL_ANGLE, UC_MEASURE_ANGLE, UNIT_CLASS_ANGLE, e_Angle, UCAngle, cucAngle, ANGLE_DEG.</summary>
        ANGLE = 5,
        /// <summary>A plain factor (a scale, a twist factor), shown without unit. Callers also spell it: Ratio, KVALUE, SCALING, FACTOR, UC_DIA_FAC, NUMERIC_RATIO, ucFlatRadiusRatio, CUCurrentRatio, SCALE1, TWIST_FACTOR, LTH_FACTOR, Factor, UNIT_CLASS_PROPRATIO, cucRatio, UCL_PERCENT (the workspace's default twist factor).</summary>
        RATIO = 59,
        /// <summary>Callers also spell it: DOUBLE, DIMLESS, UC_NUMBER, UC_PURE, REAL, Number, UC_DIMENSIONLESS, FLOAT, E_DOUBLE, _scalar, NUMBER_DEC_NO_UNIT, NUMBER_NOUNIT, VALUE, CUDecimal64, CUuDecimal_4Dg4, DOUBLE_CLASS_MULTILINE.</summary>
        NUMBER = 110,
        /// <summary>Callers also spell it: Index, QTY, COUNTING, UC_QUANTITY, UNITLESS_INTEGER, E_INT, Count, INTEGER, DT_INTEGER, PIECE_NUMBER, PCLASS_INT, DISCRETE_NUMBER, CUUIntegerBased.</summary>
        COUNT = 60,
        /// <summary>Callers also spell it: BOOLEAN, UC_BOOL, UC_BOOLEAN, Boolean, PCLASS_BOOLEAN, CLASS_BOOLEAN.</summary>
        BOOL = 3,
        /// <summary>Callers also spell it: String, TEXT, IDENTIFIER, UC_STRING, Text, E_STRING, CLASS_STRING, PROPERTY_TEXT, UC_TEXT, DATEI, ERP_NUMBER, CODE, UNIT_CLASS_STRING, TEXT_DESC, PCLASS_STRING, UC_LINK, _stringlist, VERSION, UNIT_STRING, LITERAL, CUText, eLABEL, uc_string, ValueString.</summary>
        STRING = 1,
        /// <summary>Callers also spell it: E_DOUBLE_ENUM, STAMP, Enum, E_WIREARR, UC_ENUM.</summary>
        ENUM = 112,
        /// <summary>Callers also spell it: Color, UC_COLOR, FLEX_COLOR, UMcolor, COLORREF.</summary>
        COLOR = 55,
        /// <summary>Callers also spell it: DATE, DATE_TIME, DateTime, UC_DATETIME.</summary>
        DATETIME = 2,
        /// <summary>Callers also spell it: Time, unitcTime, UC_MEASURE_TIME, CL_TIME, Years, UMtime, UNIT_TIME, UC_TIME, eTIME, TIME_CLASS.</summary>
        TIME = 6,
        /// <summary>Callers also spell it: Temperature, UC_TEMPERATURE, UC_MEASURE_TEMPERATURE, UMtemperature, BAS_UNIT_CLASS_TEMPERATURE, UNIT_TEMPERATURE, TEMPERATUR, UC_TEMP, CUTemperature, eTEMPERATURE, Absolute_Temperature, TEMPERATURE_CLASS.</summary>
        TEMPERATURE = 22,
        /// <summary>Callers also spell it: Mass, WEIGHT, UC_MASS, Weight, UC_MEASURE_MASS, UC_WEIGHT, UMweight, eMASS.</summary>
        MASS = 13,
        /// <summary>Callers also spell it: LENGTHDENSITY, LINEAR_MASS_DENSITY, UC_MEASURE_LENGTH_DENSITY, SPECIFIC_MASS, LengthDensity, UMweight_per_length_user1, WeightPerUnitLength, UNIT_MASS_PER_DISTANCE, Mass_Weight_Per_Unit, WEIGHT_PER_LENGTH, MassPerLength.</summary>
        MASS_PER_LENGTH = 23,
        DENSITY = 14,
        /// <summary>Callers also spell it: Cost, Currency, CURRENCY, UC_CURRENCY, UMcurrency, COST_CLASS, PROTDUCTCOST, eMONEY.</summary>
        MONEY = 54,
        /// <summary>Callers also spell it: CostPerUnit, UNIT_CURRENCY_PER_DISTANCE.</summary>
        COST_PER_LENGTH = 61,
        /// <summary>Callers also spell it: UC_VOLTAGE, UNIT_VOLTAGE, Voltage, UC_MEASURE_POTENTIAL_DIFFERENCE, ELECTRIC_POTENTIAL, BAS_UNIT_CLASS_VOLTAGE, CUTension, VOLT, uVOLTAGE, uc_voltage, ucVoltage, UNIT_CLASS_WIRE_MAX_VOLTAGE, CALCMODE_VOLTAGE, ELECTRICAL_VOLTAGE.</summary>
        VOLTAGE = 50,
        /// <summary>Callers also spell it: ELECTRIC_CURRENT, CALCMODE_CURRENT, UC_MEASURE_CURRENT, UC_CURRENT, CURRENTINTENSITY, ELCURRENT, Current, BAS_UNIT_CLASS_ELEC_CURRENT, CUCurrent, ucCurrent, UNIT_CLASS_WIRE_MAX_CURRENT, ELECTRICAL_CURRENT.</summary>
        CURRENT = 51,
        /// <summary>Callers also spell it: UC_RESISTANCE, ResistanceValue, UC_MEASURE_RESISTANCE, Resistance, UC_IMPEDANCE, ELECTRICAL_RESISTANCE.</summary>
        RESISTANCE = 58,
        /// <summary>Callers also spell it: UC_RESISTIVITY, UC_MEASURE_RESISTIVITY, Resistivity, UC_MAX_LINE_RESISTANCE, BAS_UNIT_CLASS_RESISTIVITY, RESITIVITY, SPECIFIC_RESISTANCE, CUResistivityPM, ucResistivity, UNIT_CLASS_COIL_RESISTANCE_PERLENGTH, RESISTIVITY_WIRE.</summary>
        RESISTIVITY = 52,
        CONDUCTANCE = 53,
        /// <summary>Callers also spell it: UC_MEASURE_CAPACITY, UNIT_CAPACITY, Capacity, UC_CAPACITY, UC_CAPACITANCE (a capacitor's capacity).</summary>
        CAPACITY = 57,
        /// <summary>Callers also spell it: UC_POWER, PowerRating, UC_MEASURE_POWER.</summary>
        POWER = 20,
        /// <summary>Callers also spell it: UC_ENERGY.</summary>
        ENERGY = 19,
        /// <summary>Callers also spell it: UC_FREQUENCY.</summary>
        FREQUENCY = 62,
        /// <summary>Callers also spell it: UC_ATTENUATION.</summary>
        ATTENUATION = 63,
        /// <summary>Callers also spell it: UC_ELECFIELD, UC_ELECFIELDSTRENGTH.</summary>
        ELECTRIC_FIELD = 64,
        /// <summary>Callers also spell it: PULLFORCE, UC_NONDYNFORCE, UC_DYNFORCE, UC_FORCEWAY, UC_FORCE.</summary>
        FORCE = 15,
        /// <summary>Callers also spell it: UC_MOMENTOMFORCE, UC_TORQUE.</summary>
        TORQUE = 16,
        /// <summary>Callers also spell it: UC_PRESSURE, UC_SURFACELOAD, UC_TENSILESTRENGTH, UNIT_PRESSURE.</summary>
        PRESSURE = 18,
        /// <summary>Callers also spell it: UC_ACCELERATION.</summary>
        ACCELERATION = 11,
        /// <summary>Callers also spell it: UC_VELOCITY, UC_SPEED, SPEED.</summary>
        VELOCITY = 10,
        VISCOSITY = 21,
        INERTIA = 17,
        FLOW = 12,
        /// <summary>Callers also spell it: UC_HARDNESS.</summary>
        HARDNESS = 65,
        /// <summary>Callers also spell it: UC_BRIGHTNESS.</summary>
        BRIGHTNESS = 66,
        /// <summary>Callers also spell it: UC_MATERIALRATE.</summary>
        MATERIAL_RATE = 67,
        /// <summary>Callers also spell it: UC_COORDINATE_XY, VECTOR, UC_POINT2D, POINTXY, UNIT_CLASS_2DGEOMETRIC_SIMPLE, UC_XY, UC_COORDINATE_XYZ, LENGTH_POINT2.</summary>
        COORDINATE = 68,
        /// <summary>A percentage, held as the percent number (0..100) and shown with "%". Callers also spell it: PRECENT, PERCENTAGE, UC_PERCENT, Percentage, Fill_Ratio, NUMERIC_RNG_PERCENT, wUC_FILL_RATIO, RATIO_PERCENT, UNIT_PERCENT, uncPercent, DIM_PERC, ratio, uc_percentage; Ratio and NUMERIC_RATIO where they name a fill, overlap or length-correction ratio or a knitted density.</summary>
        PERCENT = 56,
    }

    /// <summary>
    /// A unit of measure: its id within its unit class, counted from 1, the class's base unit (the unit table
    /// numbers each class's units apart; UnitSettings, the wire-cutting templates and UnitClass.DefaultUnit read them so).
    /// One member per meaning.
    /// </summary>
    public enum UNIT
    {
        /// <summary>A value given without a unit of its own: the class's unit 1, its base unit (ValueHolder() and
        /// Clear set 1; the API writes its Unit.None, 1, for no unit). Callers also spell it: U_NOUNIT, None,
        /// UNDEFINED_UNIT, undefined, DEFAULT, U_ONE (a unit-less value).</summary>
        NONE = 1,
        /// <summary>Callers also spell it: Meter, m, Length, M.</summary>
        METER = 1,
        /// <summary>Callers also spell it: MILLIMETERS, MM, UNIT_MILLIMETER, Millimeter, mm, U_SQUARE_MILLIMETER, SQUARE_MILLIMETERS.</summary>
        MILLIMETER = 2,
        INCH = 3,
        /// <summary>Callers also spell it: PT.</summary>
        POINT = 5,
        /// <summary>Callers also spell it: MILLI_SQ_M, CSA, MM2.</summary>
        SQUARE_MILLIMETER = 2,
        /// <summary>Callers also spell it: AWG_UNIT.</summary>
        AWG = 5,
        /// <summary>Callers also spell it: RAD.</summary>
        RADIAN = 1,
        /// <summary>Callers also spell it: DEG.</summary>
        DEGREE = 2,
        /// <summary>Callers also spell it: s.</summary>
        SECOND = 1,
        DAY = 3,
        /// <summary>Callers also spell it: G.</summary>
        GRAM = 2,
        /// <summary>Callers also spell it: LengthPercent.</summary>
        LENGTH_PERCENT = 2,
    }

    /// <summary>
    /// Time units a time editor shows its value in: the IDs (UNIT values) of those units of UNIT_CLASS.TIME, so
    /// they key the class's unit list and set a ValueHolder's unit.
    /// </summary>
    public enum trem_value
    {
        trem_seconds = UNIT.SECOND,
        /// <summary>Minutes (unit 2 of the time class; no UNIT member names it).</summary>
        trem_minutes = 2,
    }
}
