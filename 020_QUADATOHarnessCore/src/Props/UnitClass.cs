/*
 * Holds one kind of quantity: its UNIT_CLASS identifier, display name, value data type and the
 * units it can be expressed in, keyed by unit ID in a sorted list. Numeric values are kept in SI,
 * and each unit's Ratio links SI to that unit: ValueToUnit multiplies by the ratio and
 * ValueFromUnit divides by it. The object overloads first branch on DataType, so only PV_REAL
 * values are scaled while text, date and boolean values are only converted or cast. GetEpsilon
 * returns a fixed per-class epsilon that depends on Type alone.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Props.Exceptions;
using System.Collections;

namespace QUADATO.Harness.Core.Props
{
    [Serializable()]
    public sealed class UnitClass
    {
        #region Private Variables



        /// <summary>
        /// Identifies the class; UnitClassHolder uses it as the dictionary key, and the exception
        /// messages below quote it.
        /// </summary>
        private UNIT_CLASS _type;



        /// <summary>
        /// Chooses the branch taken by the object overloads of ValueToUnit and ValueFromUnit; a
        /// data type not handled there throws NotSupportedException.
        /// </summary>
        private VAR_TYPE _dataType;

        private string _name;

        /// <summary>
        /// Units keyed by their ID; UnitClassHolder.Load adds them with Add, so a repeated ID
        /// within one class throws ArgumentException during loading.
        /// </summary>
        private SortedList<int, Unit> _units =
            new SortedList<int, Unit>();

        #endregion Private Variables

        #region Constructors


        public UnitClass()
        {
            _type = UNIT_CLASS.NONE;
        }

        public UnitClass(UNIT_CLASS type)
        {
            _type = type;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets user friendly name of the UnitClass
        /// </summary>
       public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets ValueType of the UnitClass
        /// </summary>
       public VAR_TYPE DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        /// <summary>
        /// Gets or sets Type of the UnitClass
        /// </summary>
        public UNIT_CLASS Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Looks up the unit whose ID key is 1, not the first entry by position; a class with no
        /// unit 1 throws KeyNotFoundException. UnitClassHolder reads it for the STRING and NUMBER
        /// classes.
        /// </summary>
        public Unit DefaultUnit
        {
            get
            {
                return Units[1];
            }
        }

        #region Hashtable

        /// <summary>
        /// Gets/sets hash-table of the units.
        /// </summary>
        public SortedList<int, Unit> Units
        {
            get { return _units; }
            set { _units = value; }
        }
        #endregion Hashtable
        #endregion Public Properties

        #region Public Methods

        #region Unit conversion

        

        /// <summary>
        /// Recalculates a source double value in SI to a target value in a specified unit
        /// </summary>
        /// <param name="Value">Source value</param>
        /// <param name="TargetUnit">Unit to recalculate to</param>
        /// <param name="RoundResult"></param>
        /// <returns>Recalculated to target unit value</returns>
        public double ValueToUnit(double Value, int TargetUnit, bool RoundResult)
        {
            double Ratio;
            try
            {
                // Any failure of this lookup, such as KeyNotFoundException for an ID the class
                // lacks, is rethrown as UnknownUnitException naming the unit and the class.
                Ratio = Units[TargetUnit].Ratio;
            }
            catch(Exception e)
            {
                throw new UnknownUnitException(string.Concat("unit=", TargetUnit.ToString(), " unitclass=", this.Type.ToString()));
            }
            // SI value times ratio gives the unit value: with Ratio 1000, an SI value of 2.5
            // becomes 2500.
            Value = Value * Ratio;

            if (RoundResult == false)
                return Value;

            // The object overload below always asks for rounding, so its PV_REAL results pass
            // through SmartRound.
            return Core.Utils.Utils.SmartRound(Value);

        }

        /// <summary>
        /// Inverse of ValueToUnit: 2500 with Ratio 1000 gives 2.5. The UNIT value is looked up by
        /// its integer value, the same key the units are stored under.
        /// </summary>
        public double ValueFromUnit(double value, UNIT sourceUnit)
        {
            Unit unit;
            if (!Units.TryGetValue((int)sourceUnit, out unit))
            {
                throw new UnknownUnitException(string.Format("UnitClass.ValueFromUnit Unit={0}, UnitClass={1}", sourceUnit.ToString(), Type.ToString()));
            }
            return value / unit.Ratio;
        }

        /// <summary>
        /// Recalculates a value in SI to target unit.
        /// Target unit is specified by identifier
        /// </summary>
        /// <param name="Value">Source value</param>
        /// <param name="nTargetUnit">Unit to recalculate to</param>
        /// <returns></returns>
        public object ValueToUnit(object Value, int nTargetUnit)
        {
            try
            {
                // Only PV_REAL values are scaled; text, date and bool values are converted with
                // Convert and returned in the same form whatever nTargetUnit is.
                switch (this.DataType)
                {
                    case VAR_TYPE.PV_TEXT:
                        return Convert.ToString(Value);
                    case VAR_TYPE.PV_DATETIME:
                        return Convert.ToDateTime(Value);

                    case VAR_TYPE.PV_REAL:
                        {
                            double recalculated;
                            recalculated = ValueToUnit(Convert.ToDouble(Value), nTargetUnit, true);

                            return recalculated;
                            
                        }
                    case VAR_TYPE.PV_BOOL:
                        return Convert.ToBoolean(Value);
                    default:                        
                        throw new NotSupportedException(string.Concat("? DataType=", DataType, " unitclass=", Type.ToString()));
                }
            }
            catch (InvalidCastException e)
            {
                throw new UnitConversionException("val=" + Value.ToString() + " dt=" + Type.ToString() + "; " + e.Message);
            }


        }
        /// <summary>
        /// Unlike ValueToUnit, this uses direct casts, so Value must already be a boxed double,
        /// DateTime or bool of exactly that type; a boxed int for a PV_REAL class throws
        /// InvalidCastException, reported as UnitConversionException.
        /// </summary>
        public object ValueFromUnit(object Value, UNIT sourceUnit)
        {
            try
            {
                switch (this.DataType)
                {
                    case VAR_TYPE.PV_REAL:
                        return ValueFromUnit((double)Value, sourceUnit);
                    case VAR_TYPE.PV_TEXT:

                        return Value.ToString();
                    case VAR_TYPE.PV_DATETIME:
                        return (DateTime)Value;
                    case VAR_TYPE.PV_BOOL:
                        return (bool)Value;
                    default:
                        throw new NotSupportedException("dt=" + this.DataType + " for uc=" + Type);
                }
            }
            catch (InvalidCastException e)
            {
                throw new UnitConversionException("val=" + Value + " dt=" + this.DataType + "; " + e.Message);
            }


        }

        #endregion Unit conversion

        #region Others

        public override string ToString()
        {
            return string.Format("{0} ~ {1}", Name, DataType);

        }

        /// <summary>
        /// Instance form of the static lookup, using this class's own Type.
        /// </summary>
        public double GetEpsilon()
        {
            return GetEpsilon(_type);
        }

        /// <summary>
        /// Classes not listed, among them STRING and NONE, fall to the default and get 0, the same
        /// as LENGTH and COLOR.
        /// </summary>
        public static double GetEpsilon(UNIT_CLASS uc)
        {
            switch (uc)
            {
                case UNIT_CLASS.LENGTH:
                case UNIT_CLASS.COLOR:
                    return 0f;
                case UNIT_CLASS.VELOCITY:
                case UNIT_CLASS.MASS:
                case UNIT_CLASS.HARDNESS:
                case UNIT_CLASS.MATERIAL_RATE:
                case UNIT_CLASS.TEMPERATURE:
                case UNIT_CLASS.PRESSURE:
                case UNIT_CLASS.FORCE:
                case UNIT_CLASS.ACCELERATION:
                case UNIT_CLASS.RESISTANCE:
                case UNIT_CLASS.VOLTAGE:
                case UNIT_CLASS.CURRENT:
                case UNIT_CLASS.ELECTRIC_FIELD:
                case UNIT_CLASS.POWER:
                case UNIT_CLASS.ATTENUATION:
                case UNIT_CLASS.BRIGHTNESS:
                case UNIT_CLASS.CAPACITY:
                case UNIT_CLASS.FREQUENCY:
                    return 0.00001f;
                case UNIT_CLASS.AREA:
                    // Cross-sections, AWG gauges among them, are held in m² (1 mm² = 1e-6).
                    return 0.0000000001f;
                case UNIT_CLASS.ENERGY:
                    return 0.000000000000001f;
                case UNIT_CLASS.TORQUE:
                    return 0.01;
                case UNIT_CLASS.NUMBER:
                    return 0.000000000001;
                default:
                    return 0;
            }
        }

        #endregion Others

        #endregion Public Methods
    }
}
