using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Common;

namespace QUADATO.Harness.Core.Interfaces
{
    /// <summary>
    /// Propagate unit class to either some property or all properties
    /// </summary>
    public interface IPropertyBarControlUnitClass
    {
        /// <summary>
        /// Sets the unit class used to display and parse values.
        /// </summary>
        void SetUpUnitClass(UNIT_CLASS uc);
    }
}
