/*
 * Provides the shared base for conditions that compare a numeric ValueHolder against a stored
 * threshold using a Comparation operator, and that hold a typed Value alongside. Serialize joins
 * the identifier, operator and threshold with Separators[0], and subclasses append their Value as
 * a fourth field. Deserialize accepts only that four-field form and leaves the condition unchanged
 * when the threshold or operator fails to parse. Evaluate compares with a tolerance taken from the
 * unit class, and Clone relies on each subclass's CreateNewInstance. SharedObjects holds empty
 * arrays and an en-US number format for reuse.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Shared strings and variables between simple conditions
    /// </summary>
    internal static class SharedObjects
    {
        private static FlexColor[] _EmptyArrayFlexColor;
        private static string[] _EmptyArrayString;
        private static NumberFormatInfo _NumberFormat;

        static SharedObjects()
        {
            _EmptyArrayFlexColor = new FlexColor[0];
            _EmptyArrayString = new string[0];
            // Number formatting is pinned to en-US so that the decimal separator stays the same
            // whatever the current culture is.
            _NumberFormat = new CultureInfo("en-US").NumberFormat;
        }

        public static FlexColor[] EmptyArrayFlexColor
        {
            get { return _EmptyArrayFlexColor; }
        }

        public static string[] EmptyArrayString
        {
            get { return _EmptyArrayString; }
        }

        public static NumberFormatInfo NumberFormat
        {
            get { return _NumberFormat; }
        }
    }

    /// <summary>
    /// Common ancestor for simple conditions
    /// </summary>
    public abstract class SimpleCondition<T> : ICondition<T>
    {
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static SimpleCondition()
        {
            FloatToStringCulture = new CultureInfo("en-US");
            SERIALIZATION_ID = "SimpleCondition";
        }

        #region Fields

        /// <summary>
        /// Serialization ID
        /// </summary>
        protected static string SERIALIZATION_ID;
        protected static CultureInfo FloatToStringCulture;

        /// <summary>
        /// This is the minimum length of the Separators array that CheckSeparators accepts. The
        /// parameterless constructor sets it to 1 because only Separators[0] is used here, and
        /// subclasses that also use Separators[1] raise it to 2.
        /// </summary>
        protected int _SeparatorsRequired;
        protected ValueHolder _ConditionValue;
        protected Comparation _Operator;
        protected T _Value;
        protected UNIT_CLASS _UnitClass;

        #endregion fields

        #region Constructors

        /// <summary>
        /// Empty constructor that does not crash.
        /// </summary>
        public SimpleCondition()
        {
            _Value = default(T);
            _SeparatorsRequired = 1;
            _UnitClass = UNIT_CLASS.NUMBER;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Value">Requested value = ValueHolder</param>
        /// <param name="Operator">Relational operator</param>
        public SimpleCondition(ValueHolder Value, Comparation Operator)
        {
            // This constructor sets only the threshold and the operator; _UnitClass and
            // _SeparatorsRequired keep the defaults of their types.
            _ConditionValue = Value;
            _Operator = Operator;
        }

        #endregion constructors

        public virtual ICondition<T> Clone()
        {
            // CreateNewInstance supplies the concrete subclass. The base copies only its own
            // fields and leaves _Value to the subclass override, which assigns it after calling
            // this method.
            SimpleCondition<T> clone = this.CreateNewInstance();

            //Clone the properties
            clone._ConditionValue = UvpUtilities.CloneValueHolder(this._ConditionValue);
            clone._SeparatorsRequired = this._SeparatorsRequired;
            clone._Operator = this._Operator;
            clone._UnitClass = this._UnitClass;
            return clone;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public virtual string Serialize(string[] Separators, UNIT_CLASS UnitClass)
        {
            if (!CheckSeparators(Separators))
                return string.Empty;

            // With Separators[0] = ";" and operator C_GREATER, this yields
            // "SimpleCondition;C_GREATER;" followed by the threshold text from
            // GetStringForValueHolder. These are three fields, which a subclass extends with a
            // fourth.
            return string.Format("{0}{1}{2}{3}{4}", SERIALIZATION_ID, Separators[0], _Operator.ToString(), Separators[0], UvpUtilities.GetStringForValueHolder(UnitClass, _ConditionValue));
        }

        /// <summary>
        /// Deserializes <see cref="SimpleCondition&lt;T&gt;"/> from string
        /// </summary>
        /// <param name="SerializationString">Serialized string</param>
        /// <param name="UnitClass">Active unit class</param>
        public virtual bool Deserialize(string SerializationString, string[] Separators, UNIT_CLASS UnitClass)
        {
            if (!CheckSeparators(Separators))
                return false;
            if (String.IsNullOrEmpty(SerializationString) || String.IsNullOrEmpty(SerializationString))
                return false;

            // Each character of Separators[0] is a split point, so a multi-character separator
            // splits on any one of its characters rather than on the whole string.
            string[] XmlSplit = SerializationString.Split(Separators[0].ToCharArray());

            //for SERIALIZATION_ID, Value and Operator only
            if (XmlSplit.Length != 4)
                return false;

            //check valuehodler
            ValueHolder Val = UvpUtilities.ParseValueHolder(UnitClass, XmlSplit[2]);
            // The fields are index 1 for the operator, 2 for the threshold and 3 for the
            // subclass's Value; field 0 is not compared with SERIALIZATION_ID. An invalid
            // threshold returns false before anything is assigned.
            if (!Val.IsValid)
                return false;

            //check opearator
            Comparation CompOp;
            // Operator names are matched ignoring case, so "c_greater" parses as C_GREATER.
            if (!Enum.TryParse(XmlSplit[1], true, out CompOp))
                return false;

            // Both fields are assigned only after both have parsed, so a failed call leaves the
            // condition as it was.
            _ConditionValue = Val;
            _Operator = CompOp;

            return true;
        }

        /// <summary>
        /// Evaluates the input value
        /// </summary>
        /// <param name="Value">Value to be evaluated</param>
        /// <returns><see langword="True"/> if conditions is successfull, respective <see langword="false"/></returns>
        public virtual bool Evaluate(ValueHolder Value)
        {
            // The tolerance comes from this condition's UnitClass property, and each comparison
            // below uses it in place of an exact test.
            double eps = QUADATO.Harness.Core.Props.UnitClass.GetEpsilon(UnitClass);
            switch (_Operator)
            {
                case Comparation.C_EQUAL:
                    return RealExtension.EqualsWithEps(Value.NumVal, _ConditionValue.NumVal, eps);
                case Comparation.C_GREATER_OR_EQUAL:
                    return RealExtension.DoubleGreatOrEqualWithEps(Value.NumVal, _ConditionValue.NumVal, eps);
                case Comparation.C_GREATER:
                    return RealExtension.DoubleGreatWithEps(Value.NumVal, _ConditionValue.NumVal, eps);
                case Comparation.C_LESS_OR_EQUAL:
                    return RealExtension.DoubleLessOrEqualWithEps(Value.NumVal, _ConditionValue.NumVal, eps);
                case Comparation.C_LESS:
                    return RealExtension.DoubleLessWithEps(Value.NumVal, _ConditionValue.NumVal, eps);
                // Any operator outside the five handled above never matches.
                default:
                    return false;
            }
        }

        protected virtual bool CheckSeparators(string[] Separators)
        {
            return !(Separators == null || Separators.Length < this.SeparatorsRequired);
        }

        #region Properties

        public virtual bool IsValid
        {
            get
            {
                // Validity needs a threshold that is present and valid, plus an operator that is a
                // key of the helper's allowed-operator dictionary. Subclasses such as
                // SimpleConditionFlexColor add their own checks on top of this.
                return this._ConditionValue != null && this._ConditionValue.IsValid && ComparationHelper.AllowedOperatorsForValueHolderToBool().ContainsKey(_Operator);
            }
        }

        public T Value
        {
            get { return _Value; }
            set { _Value = value; }
        }
        public virtual UNIT_CLASS UnitClass
        {
            get { return _UnitClass; }
            set { _UnitClass = value; }
        }
        public Comparation ConditionOperator
        {
            get { return _Operator; }
            set { _Operator = value; }
        }
        public ValueHolder ConditionValue
        {
            get { return _ConditionValue; }
            set { _ConditionValue = value; }
        }
        public static string SerializationId
        {
            get { return SERIALIZATION_ID; }
        }
        public int SeparatorsRequired
        {
            get { return _SeparatorsRequired; }
        }

        #endregion

        /// <summary>
        /// Every Simple Condition has to have an implementation of this method.
        /// </summary>
        /// <returns>New instance of the same <see langword="class"/> as this instance.</returns>
        protected abstract SimpleCondition<T> CreateNewInstance();

    }
}
