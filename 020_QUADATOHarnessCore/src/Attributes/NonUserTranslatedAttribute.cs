using System;

namespace QUADATO.Harness.Core.Attributes
{
    /// <summary>
    /// string marked with this attribute are not to be translated and do not make sense when translated
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class NonUserTranslatedAttribute : Attribute
    {
        /// <summary>
        /// Valid on any target because AttributeTargets.All is used.
        /// </summary>
        public NonUserTranslatedAttribute() : base() { }
    }
}
