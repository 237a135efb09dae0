using System.Linq;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Comparers;
using System;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Interfaces;

namespace QUADATO.Harness.Core.Logic
{
    /// <summary>
    /// Třída obsahující Klauzuli
    /// </summary>
    [Serializable]
    [SerializedClass("clause")]
    public class Clause : ICloneable, ILogicalExpression<System.Collections.Generic.IEnumerable<Property>>, System.IEquatable<Clause>
    {
        /// <summary>
        /// Způsob porovnání v klauzuli
        /// </summary>
        [Serialized("comp")]
        protected Comparation _comp;

        /// <summary>
        /// Property, se kterou se porovnává
        /// </summary>
        [Serialized("prop")]
        protected Property _property;

        /// <summary>
        /// Identifikátor skupiny. Klauzule ve stejné skupině jsou spojeny logickým AND, klauzule v odlišné skupině logickým OR.
        /// </summary>
        [Serialized("grp")]
        protected ClauseGroup _group;

        /// <summary>
        /// Property vrací a nastavuje hodnotu položky _property
        /// </summary>
        public Property Property { get => _property; set => _property = value; }

        /// <summary>
        /// Property vrací a nastavuje hodnotu položky _comp
        /// </summary>
        public Comparation Comparation { get => _comp; set => _comp = value; }

        /// <summary>
        /// Property vrací a nastavuje hodnotu položky _group
        /// </summary>
        public ClauseGroup Group { get => _group; set => _group = value; }

        public Clause() { }

        public Clause(PropDef pr, Comparation cmp, ValueHolder val, ClauseGroup group = null)
            : this(new Property(pr, val), cmp, group)
        { }

        public Clause(Property Prop, Comparation cmp, ClauseGroup group = null)
        {
            _comp = cmp;
            _property = Prop;
            _group = group;
        }

        public Clause(FLEX_PROPERTY flexProperty, ValueHolder val, Comparation cmp = Comparation.C_EQUAL) : this(new Property(flexProperty, val), cmp)
        { }

        public Clause(FLEX_PROPERTY flexProperty, Comparation cmp, ValueHolder val, ClauseGroup group = null)
            : this(PropDefArray.Instance[flexProperty], cmp, val, group)
        { }

        public override string ToString()
        {
            return $"{_property.PropDef} {ComparationHelper.GetStr(_comp)} {_property.ValueHolder}";
        }

        public object Clone()
        {
            // The property is cloned but the group instance is shared. Subclasses come back as a
            // plain Clause.
            return _property == null ? new Clause(null, Comparation) {Group = Group} : new Clause(_property.Clone(), Comparation) { Group = Group };
        }

        /// <summary>
        /// Evaluuje data podle klauzule.
        /// </summary>
        /// <param name="data">Data pro evaluaci</param>
        /// <returns>Zda položka splňuje evaluační klauzuli.</returns>
        public bool Evaluate(System.Collections.Generic.IEnumerable<Property> data)
        {
            // A clause without a property matches any data.
            if (_property == null) return true;

            // Only the first property with the same definition is compared, and a missing property
            // fails the clause.
            Property target = data?.FirstOrDefault(p => p.PropDef == _property.PropDef);
            if (target == null) return false;

            return PropComparerFactory.GetComparer(this).Evaluate(target);
        }

        public bool Equals(Clause other)
        {
            // A clause with a null property never equals anything, itself included. Groups are
            // compared by id.
            return other != null && Comparation == other.Comparation && Property != null && Property.Equals(other.Property) &&
                   Equals(Group, other.Group);
        }

        #region Static helper methods

        public static Property GetProperty<T>(FLEX_PROPERTY property, T cnnType)
        {
            return new Property(property, true).Set(cnnType);
        }

        #endregion
    }
}
