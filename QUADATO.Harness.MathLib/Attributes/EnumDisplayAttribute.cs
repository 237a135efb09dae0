using System;

namespace QUADATO.Harness.MathLib.Attributes
{
    /// <summary>
    /// On an enum member: whether user interface lists (enum combo boxes) offer it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EnumDisplayAttribute : Attribute
    {
        public EnumDisplayAttribute(bool displayOnUi)
        {
            DisplayOnUi = displayOnUi;
        }

        public bool DisplayOnUi { get; }
    }
}
