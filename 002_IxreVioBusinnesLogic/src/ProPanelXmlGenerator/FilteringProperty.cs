/*
 * Models one filter property that is serialized to XML, with an ID, description, active and
 * negated flags, and a semicolon-separated value text. Setting Value also rebuilds a sorted set of
 * its distinct parts, which ContainsValue searches. Equality compares all five fields, while
 * ordering and hashing use only ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Connector.ProPanelFilter;

namespace IxreVio.BusinnesLogic.ProPanelXmlGenerator
{
    [XmlType("property")]
    public class FilteringProperty : IFilteringProperty, IComparable<IFilteringProperty>, IEquatable<IFilteringProperty>
    {
        // ReSharper disable once InconsistentNaming
        private string _value = string.Empty;
        /// <summary>
        /// Distinct parts of _value. Only the Value setter rebuilds it, so every assignment must go
        /// through that setter.
        /// </summary>
        private SortedSet<string> _values = new SortedSet<String>();

        protected FilteringProperty()
        {
        }

        /// <summary>
        /// Copies all five fields. Value goes through its setter, so the copy gets its own parts
        /// set.
        /// </summary>
        public FilteringProperty(IFilteringProperty filteringProperty)
            : this(
                filteringProperty.ID, filteringProperty.Description, filteringProperty.Value, filteringProperty.Active,
                filteringProperty.Negated)
        {
        }

        /// <summary>
        /// The enum is cast to its int as ID. The value starts empty, inactive and not negated.
        /// </summary>
        public FilteringProperty(ProjectStructure structure, string description)
            : this((int)structure, description, string.Empty)
        {
        }

        public FilteringProperty(int id, string description, string val)
            : this(id, description, val, false, false)
        {
        }

        private FilteringProperty(int id, string description, string val, bool active, bool negated)
        {
            ID = id;
            Description = description;
            Value = val;
            Active = active;
            Negated = negated;
        }

        [XmlAttribute]
        public int ID { get; set; }

        [XmlIgnore]
        public ProjectStructure IdAsEnum
        {
            // The cast does not check that ID is a defined member of ProjectStructure.
            get { return (ProjectStructure)ID; }
        }

        [XmlAttribute("description")]
        public string Description { get; set; }

        [XmlAttribute("active")]
        public bool Active { get; set; }

        [XmlAttribute("negated")]
        public bool Negated { get; set; }

        [XmlText]
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // When null is assigned, Value returns null but _values keeps the parts from the
                // previous value.
                if (value != null)
                {
                    // Example: "b;a;b" splits to b, a, b, and the set holds {a, b}.
                    _values = new SortedSet<String>(_value.Split(';').Distinct());
                }
            }
        }

        /// <summary>
        /// A null sorts before this one. Two properties with the same ID compare as 0 even when
        /// Equals is false.
        /// </summary>
        public int CompareTo(IFilteringProperty otherFilteringProperty)
        {
            if (otherFilteringProperty == null)
            {
                return 1;
            }
            return ID.CompareTo(otherFilteringProperty.ID);
        }

        public bool Equals(IFilteringProperty otherFilteringProperty)
        {
            var equals = false;
            if (otherFilteringProperty != null)
            {
                // Value is compared as raw text, so "a;b" and "b;a" are unequal although they give
                // the same parts.
                if (ID.Equals(otherFilteringProperty.ID) && Description == otherFilteringProperty.Description
                    && Active.Equals(otherFilteringProperty.Active) && Negated.Equals(otherFilteringProperty.Negated)
                    && Value == otherFilteringProperty.Value)
                {
                    equals = true;
                }
            }
            return equals;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IFilteringProperty);
        }

        public override int GetHashCode()
        {
            // Equal objects share an ID, so hashing by ID agrees with Equals.
            return ID;
        }

        public override string ToString()
        {
            return string.Format("Filtering property ID: {0} Description: {1} Active: {2} Negated: {3} Value: {4} ",
                                 ID, Description, Active, Negated, Value);
        }

        public bool ContainsValue(string value)
        {
            // Matches a whole part only. With value "a;b", "a" is found but "a;b" is not.
            return _values.Contains(value);
        }
    }
}
