using System;

namespace QUADATO.Harness.Core.Attributes
{
    /// <summary>
    /// This attribute ensures that the attribute will always be deserialized upon the load of the object that contains it. 
    /// This is useful for example during ProLan imports, where there would be no other option to load the data into memory.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ForceLoadAttribute : Attribute
    {
        /// <summary>
        /// Constructypors
        /// </summary>
        public ForceLoadAttribute()
        {
        }
    }
}
