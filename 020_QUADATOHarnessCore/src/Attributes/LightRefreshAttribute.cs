using System;
namespace QUADATO.Harness.Core.Attributes
{
    /// <summary>
    /// This attribute ensures that when a property or field is queried, the LightAssureRefreshedData() method is called first.
    /// </summary>
    /// <remarks>
    /// This is mainly used to reset caching variables.
    /// </remarks>

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class LightRefreshAttribute : Attribute
    {
        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public LightRefreshAttribute()
        {
        }
    }
}
