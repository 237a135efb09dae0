/*
 * A settings type with no state, whose Clone simply returns a new empty instance.
 */
using QUADATO.Harness.Common.Persistence;
using System;

namespace QUADATO.Harness.Core.Settings
{
    [Serializable]
    [SerializedClass("varsettings")]
    [System.Reflection.Obfuscation]
    public class VariantSettings : ICloneable
    {
        public object Clone() => new VariantSettings();
    }
}
