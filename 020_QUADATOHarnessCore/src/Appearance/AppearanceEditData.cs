/*
 * Holds an original appearance and an override for editing; Clone returns a new pair whose members
 * come from each one's Copy, and a null member stays null.
 */
using System;

namespace QUADATO.Harness.Core.Appearance
{
    public class AppearanceEditData : ICloneable
    {
        public QUADATO.Harness.Core.Appearance.AppearanceBase Original { get; set; }

        public QUADATO.Harness.Core.Appearance.AppearanceBase Override { get; set; }

        public object Clone()
        {
            AppearanceEditData copy = new AppearanceEditData
            {
                Original = Original != null ? Original.Copy() : null,
                Override = Override != null ? Override.Copy() : null,
            };
            return copy;
        }
    }
}
