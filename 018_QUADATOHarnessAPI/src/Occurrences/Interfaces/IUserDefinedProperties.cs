using System.Collections.Generic;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// The whole list can be replaced through the setter.
    /// </summary>
    public interface IUserDefinedProperties
    {
        /// <summary>
        /// Get or set user defined properties attached to this object.
        /// </summary>
        IList<UserDefinedProperty> UserDefinedProperties { get; set; }
    }
}
