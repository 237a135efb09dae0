// QUADATO.Harness.Core.Uvp.UvcPropertyDescriptor, which UvcManager and
// the property grid use. One property that carries a
// UvcProperty attribute, with the formula (UVP text) assigned to it, if any.
using System;

namespace QUADATO.Harness.Core.Uvp
{
    public class UvcPropertyDescriptor
    {
        public UvcPropertyDescriptor(string propertyName, string propertyAttributeName, Type type)
        {
            PropertyName = propertyName;
            PropertyAttributeName = propertyAttributeName;
            Type = type;
        }

        /// <summary>Name of the CLR property.</summary>
        public string PropertyName { get; }

        /// <summary>Name given in the property's UvcProperty attribute.</summary>
        public string PropertyAttributeName { get; }

        /// <summary>Type of the property.</summary>
        public Type Type { get; }

        /// <summary>The assigned formula (serialized UVP), null or empty when none.</summary>
        public string UvpValue { get; set; }

        public bool IsAssigned
        {
            get { return !string.IsNullOrEmpty(UvpValue); }
        }
    }
}
