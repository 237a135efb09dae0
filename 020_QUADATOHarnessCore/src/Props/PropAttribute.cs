// The attribute that marks which FLEX_PROPERTY a library entity member
// holds ([PropAttribute(FLEX_PROPERTY.X)] in LibEntities).
using System;

namespace QUADATO.Harness.Core.Props
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public class PropAttribute : Attribute
    {
        public PropAttribute(FLEX_PROPERTY property)
        {
            Property = property;
        }

        public FLEX_PROPERTY Property { get; }
    }
}
