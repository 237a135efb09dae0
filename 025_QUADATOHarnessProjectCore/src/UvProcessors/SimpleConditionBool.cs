using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Logic;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Uvp;
using QUADATO.Harness.MathLib.Extensions;


namespace QUADATO.Harness.ProjectCore.UvProcessors
{
    /// <summary>
    /// Simple condition that acts according to simple intervals specified by <see cref="SimpleCondition&lt;bool&gt;"/>
    /// </summary>
    public class SimpleConditionBool : SimpleCondition<bool>
    {
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        static SimpleConditionBool()
        {
            _EqualityComparer = new SimpleConditionBoolEqualityComparer();
        }

        /// <summary>
        /// The chunk count is checked before calling the base method, and _Value is set only after
        /// the base method succeeds.
        /// </summary>
        public override bool Deserialize(string SerializationString, string[] Separators, UNIT_CLASS UnitClass)
        {
            //Check separators
            if (Separators == null || Separators.Length < 1)
                return false;

            //split into chunks
            string[] chunks = SerializationString.Split(Separators[0].ToCharArray());
            //check number of chunks
            if (chunks.Length != 4)
                return false;

            if (!base.Deserialize(SerializationString, Separators, UnitClass))
                return false;

            bool myValue;
            // The fourth chunk must be "True" or "False", case ignored; otherwise the load fails
            // after the base fields are already replaced.
            if (!Boolean.TryParse(chunks[3], out myValue))
                return false;

            _Value = myValue;
            // Stores the unit class used for loading, so Evaluate uses the matching epsilon
            // afterwards.
            this.UnitClass = UnitClass;

            return true;
        }

        public override string Serialize(string[] Separators, UNIT_CLASS UnitClass)
        {
            string basicSerialization = base.Serialize(Separators, UnitClass);
            if (String.IsNullOrEmpty(basicSerialization))
                return basicSerialization;

            // Appends the bool as the fourth chunk, read back by Deserialize from chunks[3].
            basicSerialization = String.Format("{0}{1}{2}", basicSerialization, Separators[0], this._Value);

            return basicSerialization;
        }

        protected override SimpleCondition<bool> CreateNewInstance()
        {
            return new SimpleConditionBool();
        }

        public override ICondition<bool> Clone()
        {
            // The cast holds because CreateNewInstance returns a SimpleConditionBool.
            SimpleConditionBool clone = base.Clone() as SimpleConditionBool;
            clone._Value = this._Value;
            return clone;
        }

        protected static SimpleConditionBoolEqualityComparer _EqualityComparer;

        /// <summary>
        /// Gets the default <see cref="IEqualityComparer"/> for the type <see cref="SimpleConditionBool"/>.
        /// </summary>
        public static SimpleConditionBoolEqualityComparer EqualityComparer
        {
            get { return _EqualityComparer; }
        }
    }

    /// <summary>
    /// <see cref="IEqualityComparer&lt;T&gt;"/> for type <see cref="SimpleConditionBool"/>.
    /// </summary>
    public class SimpleConditionBoolEqualityComparer : IEqualityComparer<SimpleConditionBool>
    {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="x"><see cref="SimpleConditionBool"/> instance.</param>
        /// <param name="y"><see cref="SimpleConditionBool"/> instance.</param>
        /// <returns><see langword="true"/> if the specified objects are equal; otherwise <see langword="false"/>.</returns>
        public bool Equals(SimpleConditionBool x, SimpleConditionBool y)
        {
            // ConditionValue is compared with ==, so the result depends on how ValueHolder defines
            // that operator.
            return (x.ConditionValue == y.ConditionValue && x.ConditionOperator == y.ConditionOperator && x.Value == y.Value);
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="obj"><see cref="SimpleConditionBool"/> instance.</param>
        /// <returns>A hash code for the specified object.</returns>
        public int GetHashCode(SimpleConditionBool obj)
        {
            return obj.ConditionOperator.GetHashCode() ^ obj.Value.GetHashCode();
        }
    }
}
