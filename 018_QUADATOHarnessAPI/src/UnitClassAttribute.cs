using System.ComponentModel;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.ApiProperties
{
/// <summary>
/// Attribute for the unit class
/// </summary>
internal class UnitClassAttribute : DescriptionAttribute
{
    public ApiUnitClass UnitClass { get; }

    /// <summary>
    /// Only stores the unit class; the description text inherited from DescriptionAttribute stays
    /// empty.
    /// </summary>
    public UnitClassAttribute(ApiUnitClass unitClass)
    {
        UnitClass = unitClass;
    }
}
}
