using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.MathLib.Styling;

namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    public class SimpleConditionFlexColor : SimpleCondition<FlexColor>
    {
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static SimpleConditionFlexColor()
        {
            _EqualityComparer = new SimpleConditionFlexColorEqualityComparer();
        }

        public SimpleConditionFlexColor()
        {
            // Starts with an invalid colour, so a new condition reports IsValid false until a
            // colour is set or loaded.
            this._Value = FlexColor.Invalid;
            // The colour is written with Separators[1], so two separators are needed, as for
            // IntervalFlexColor.
            _SeparatorsRequired = 2;
        }

        public override string Serialize(string[] Separators, UNIT_CLASS UnitClass)
        {
            string baseSerialization = base.Serialize(Separators, UnitClass);
            if (String.IsNullOrEmpty(baseSerialization))
                return baseSerialization;

            string flexColorSerialized = UvProcessorUtilities.ConvertFlexColorToString(this._Value, false, Separators[1]);
            baseSerialization = String.Format("{0}{1}{2}", baseSerialization, Separators[0], flexColorSerialized);

            return baseSerialization;
        }

        public override bool Deserialize(string SerializationString, string[] Separators, UNIT_CLASS UnitClass)
        {
            if (!CheckSeparators(Separators))
                return false;

            //split into chunks
            string[] chunks = SerializationString.Split(Separators[0].ToCharArray());
            //check number of chunks
            if (chunks.Length != 4)
                return false;

            if (!base.Deserialize(SerializationString, Separators, UnitClass))
                return false;

            // A null result means the colour text could not be parsed, and the load fails.
            FlexColor? newVal = UvProcessorUtilities.ConvertStringToFlexColor(chunks[3], Separators[1]);
            if (newVal.HasValue == false)
                return false;

            this._Value = newVal.Value;
            return true;

        }

        protected override SimpleCondition<FlexColor> CreateNewInstance()
        {
            return new SimpleConditionFlexColor();
        }

        public override ICondition<FlexColor> Clone()
        {
            // The cast holds because CreateNewInstance returns a SimpleConditionFlexColor.
            SimpleConditionFlexColor clone = base.Clone() as SimpleConditionFlexColor;
            clone._Value = this._Value;
            return clone;
        }


        public override bool IsValid
        {
            get
            {
                if (!base.IsValid)
                    return false;

                // Both the comparison part and the colour must be valid.
                return this._Value.IsValid();
            }
        }

        protected static SimpleConditionFlexColorEqualityComparer _EqualityComparer;

        /// <summary>
        /// Gets the default <see cref="IEqualityComparer"/> for the type <see cref="SimpleConditionFlexColor"/>.
        /// </summary>
        public static SimpleConditionFlexColorEqualityComparer EqualityComparer
        {
            get { return _EqualityComparer; }
        }
    }

    /// <summary>
    /// <see cref="IEqualityComparer&lt;T&gt;"/> for type <see cref="SimpleConditionFlexColor"/>.
    /// </summary>
    public class SimpleConditionFlexColorEqualityComparer : IEqualityComparer<SimpleConditionFlexColor>
    {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x"><see cref="SimpleConditionFlexColor"/> instance.</param>
        /// <param name="y"><see cref="SimpleConditionFlexColor"/> instance.</param>
        /// <returns><see langword="true"/> if the specified objects are equal; otherwise <see langword="false"/>.</returns>
        public bool Equals(SimpleConditionFlexColor x, SimpleConditionFlexColor y)
        {
            // Value equality uses FlexColor's == operator; ConditionValue uses ValueHolder's.
            return (x.ConditionValue == y.ConditionValue && x.ConditionOperator == y.ConditionOperator && x.Value == y.Value);
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj"><see cref="SimpleConditionFlexColor"/> instance.</param>
        /// <returns>A hash code for the specified object.</returns>
        public int GetHashCode(SimpleConditionFlexColor obj)
        {
            return obj.ConditionOperator.GetHashCode() ^ obj.Value.GetHashCode();
        }
    }
}
