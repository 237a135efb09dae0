using System;
namespace QUADATO.Harness.Core.Attributes
{
    /// <summary>
    /// This attribute ensures that when a property or field is queried, the AssureRefreshedData() method is called first.
    /// </summary>
    [AttributeUsage( AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class ForceRefreshAttribute : Attribute
    {
        /// <summary>
        /// Only a marker; Inherited is false, so overriding members must repeat it.
        /// </summary>
        public ForceRefreshAttribute()
        {
        }
    }
}
