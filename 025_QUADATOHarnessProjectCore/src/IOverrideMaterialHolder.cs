/*
 * Exposes an overriding Material, plus GetColor, which the Obsolete attribute marks as deprecated.
 */
namespace QUADATO.Harness.ProjectCore {
    using QUADATO.Harness.Core.Appearance;
    using QUADATO.Harness.MathLib.Styling;
    using System;

    public interface IOverrideMaterialHolder {
        Material OverridenMaterial { get; }
        [Obsolete("Color is obsolete")]
        FlexColor GetColor();
    }
}
