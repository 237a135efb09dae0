using System;

namespace QUADATO.Harness.API.Plugins.Attributes
{
    /// <summary>
    /// Attribute for the HpD initializer.
    /// </summary>
    public sealed class HpdInitializerAttribute : Attribute
    {
    }
}
