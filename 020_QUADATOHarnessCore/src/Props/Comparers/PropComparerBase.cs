/*
 * Turns a filter clause into a predicate over properties. GetComparer picks a comparer class from
 * the data type of the clause property's definition. Evaluate on the result then tests a
 * property's ValueHolder against the clause's ValueHolder using the clause's Comparation. The base
 * class settles null cases first; each subclass reads the matching typed value (Boolean, NumVal,
 * DateTime ticks, FlexColor or StrVal) and maps each Comparation it supports to a result,
 * returning false for the rest. Date comparison reuses the numeric one on tick counts, and
 * multi-string comparison splits the property text and matches if any part matches.
 */
using System;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.MathLib.Extensions;

namespace QUADATO.Harness.Core.Props.Comparers {
    public abstract class PropComparerBase : ILogicalExpression<Property> {
        private readonly Clause _clause;

        protected PropComparerBase(Clause clause) {
            _clause = clause;
        }

        public bool Evaluate(Property p) {
            // A clause with no property or no value matches everything. This is checked before the
            // candidate, so even a null candidate passes when the condition is missing.
            if (_clause == null || _clause.Property == null || _clause.Property.ValueHolder == null) {
                return true;
            }

            // Once a real condition exists, a missing candidate property or value never matches.
            if (p == null || p.ValueHolder == null) {
                return false;
            }

            return Evaluate(p.ValueHolder, _clause.Comparation, _clause.Property.ValueHolder);
        }

        protected abstract bool Evaluate(ValueHolder property, Comparation comp, ValueHolder condition);
    }

    public class PropComparerBool : PropComparerBase {
        public PropComparerBool(Clause clause) : base(clause) {
        }

        protected override bool Evaluate(ValueHolder property, Comparation comp, ValueHolder condition) {
            switch (comp) {
                case Comparation.C_EQUAL:
                case Comparation.C_LIKE:
                case Comparation.C_EQUAL_CASESENSITIVE:
                    return property.Boolean == condition.Boolean;
                case Comparation.C_UNEQUAL:
                    return property.Boolean != condition.Boolean;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Tick counts are compared through the inherited double comparison. The long epsilon widens to
    /// double, so the 10000000 ticks passed by the factory give a tolerance of one second.
    /// </summary>
    public class PropComparerDate : PropComparerDouble {
        public PropComparerDate(Clause clause, long epsilon) : base(clause, epsilon) {
        }

        protected override bool Evaluate(ValueHolder property, Comparation comp, ValueHolder condition) {
            return Evaluate(property.DateTime.Ticks, comp, condition.DateTime.Ticks);
        }
    }

    public class PropComparerDouble : PropComparerBase {
        private readonly double _epsilon;

        public PropComparerDouble(Clause clause, double epsilon) : base(clause) {
            _epsilon = epsilon;
        }

        protected override bool Evaluate(ValueHolder property, Comparation comp, ValueHolder condition) {
            double a = property.NumVal;
            double b = condition.NumVal;

            return Evaluate(a, comp, b);
        }

        /// <summary>
        /// The strict cases ignore epsilon; the or-equal cases widen the bound by it, with a strict
        /// test. Example with epsilon 0.01, a = 5.005 and b = 5: C_LESS_OR_EQUAL checks 5.005 &lt;
        /// 5.01 and is true, and C_GREATER is also true. An a of exactly 5.01 would fail
        /// C_LESS_OR_EQUAL.
        /// </summary>
        protected bool Evaluate(double a, Comparation comp, double b) {
            switch (comp) {
                case Comparation.C_EQUAL:
                case Comparation.C_LIKE:
                case Comparation.C_EQUAL_CASESENSITIVE:
                    return a.EqualsWithEps(b, _epsilon);
                case Comparation.C_FIRST_LESS:
                case Comparation.C_LESS:
                    return a < b;
                case Comparation.C_FIRST_LESS_OR_EQUAL:
                case Comparation.C_LESS_OR_EQUAL:
                    return a < b + _epsilon;
                case Comparation.C_FIRST_GREATER:
                case Comparation.C_GREATER:
                    return a > b;
                case Comparation.C_FIRST_GREATER_OR_EQUAL:
                case Comparation.C_GREATER_OR_EQUAL:
                    return a > b - _epsilon;
                case Comparation.C_UNEQUAL:
                    return !a.EqualsWithEps(b, _epsilon);
                default:
                    return false;
            }
        }
    }


    /// <summary>
    /// Compares colors per channel through R255, G255, B255 and A255. Alpha counts only when
    /// matchAlpha is set, and the factory leaves it at false, so two colors differing only in alpha
    /// are equal there.
    /// </summary>
    internal class PropComparerFlexColor : PropComparerBool {
        private readonly bool _matchAlpha;

        public PropComparerFlexColor(Clause clause, bool matchAlpha = false) : base(clause) {
            _matchAlpha = matchAlpha;
        }

        protected override bool Evaluate(ValueHolder property, Comparation comp, ValueHolder condition) {
            return Evaluate(property.FlexColor, comp, condition.FlexColor);
        }

        protected bool Evaluate(MathLib.Styling.FlexColor propColor, Comparation comp, MathLib.Styling.FlexColor conditionColor) {
            bool isR = propColor.R255() == conditionColor.R255();
            bool isG = propColor.G255() == conditionColor.G255();
            bool isB = propColor.B255() == conditionColor.B255();
            bool isA = propColor.A255() == conditionColor.A255();

            var eq = isR && isG && isB && (isA || !_matchAlpha);

            switch (comp) {
                case Comparation.C_EQUAL:
                case Comparation.C_LIKE:
                case Comparation.C_EQUAL_CASESENSITIVE:
                    return eq;
                case Comparation.C_UNEQUAL:
                    return !eq;
                default:
                    return false;
            }
        }
    }

    public class PropComparerMultiString : PropComparerString {
        private readonly char _separator;

        public PropComparerMultiString(Clause clause, char separator, System.Globalization.CultureInfo culture = null)
            : base(clause, culture) {
            _separator = separator;
        }

        /// <summary>
        /// Null text becomes one empty part. The result passes if any part satisfies the
        /// comparison. With separator '$', "red$blue" is C_LIKE "lu" because "blue" contains it. It
        /// is also C_UNEQUAL to "red", because the part "blue" differs.
        /// </summary>
        protected override bool Evaluate(ValueHolder property, Comparation comp, ValueHolder condition) {
            var subProps = (property.StrVal ?? string.Empty).Split(_separator);
            var propVal = condition.StrVal;

            return subProps.Any(val => Evaluate(val, comp, propVal));
        }
    }

    public class PropComparerString : PropComparerBase {
        private System.Globalization.CultureInfo _culture;

        public PropComparerString(Clause clause, System.Globalization.CultureInfo culture) : base(clause) {
            _culture = culture;
        }

        protected override bool Evaluate(ValueHolder property, Comparation comp, ValueHolder condition) {
            return Evaluate(property.StrVal, comp, condition.StrVal);
        }

        /// <summary>
        /// Only equality, inequality and C_LIKE can succeed; every ordering case and C_EMPTY return
        /// false. C_LIKE treats a null or empty value as matching only a null or empty condition;
        /// otherwise it is a lower-cased substring test, so "Cable A1" is like "a1".
        /// </summary>
        protected bool Evaluate(string a, Comparation comp, string b) {
            switch (comp) {
                case Comparation.C_EQUAL:
                    return a.Match(b, false, true);
                case Comparation.C_UNEQUAL:
                    return !(a.Match(b, false, true));
                case Comparation.C_LIKE:
                    if (a.IsNullOrEmpty()) return b.IsNullOrEmpty();
                    return a.ToLower().Contains(b.ToLower());
                case Comparation.C_EQUAL_CASESENSITIVE:
                    return a.Match(b, true, true);
                case Comparation.C_FIRST_LESS:
                case Comparation.C_LESS:
                case Comparation.C_LESS_OR_EQUAL:
                case Comparation.C_FIRST_GREATER:
                case Comparation.C_FIRST_GREATER_OR_EQUAL:
                case Comparation.C_GREATER:
                case Comparation.C_GREATER_OR_EQUAL:
                case Comparation.C_EMPTY:
                default:
                    return false;
            }
        }
    }

    public static class PropComparerFactory {
        /// <summary>
        /// Dispatches on PropDef.DataType. Double gets the property's own epsilon. A string with
        /// UNIT_CLASS.STRING gets the '$'-separated multi-value comparer, and any other string gets
        /// the plain one. DateTime gets a one-second tick tolerance, while FlexColor and bool get
        /// exact comparers.
        /// </summary>
        public static PropComparerBase GetComparer(this Clause clause) {
            if (clause != null && clause.Property != null) {
                var dataType = clause.Property.PropDef.DataType;

                if (dataType == typeof(double)) {
                    return new PropComparerDouble(clause, clause.Property.GetEpsilon());
                }
                else if (dataType == typeof(string)) {
                    if (clause.Property.PropDef.Unit_Class == UNIT_CLASS.STRING) {
                        return new PropComparerMultiString(clause, '$',
                            System.Globalization.CultureInfo.CurrentUICulture);
                    }
                    else {
                        return new PropComparerString(clause, System.Globalization.CultureInfo.CurrentUICulture);
                    }
                }
                else if (dataType == typeof(DateTime)) {
                    return new PropComparerDate(clause, 10000000);
                }
                else if (dataType == typeof(MathLib.Styling.FlexColor)) {
                    return new PropComparerFlexColor(clause);
                }
                else if (dataType == typeof(bool)) {
                    return new PropComparerBool(clause);
                }
            }

            // A null clause, a null property or an unhandled data type all end here. The failure
            // is reported through RedPillMod.FailByPET, and if that returns, the caller receives
            // null.
            RedPillMod.FailByPET("Property comparer not found !");
            return null;
        }
    }
}
