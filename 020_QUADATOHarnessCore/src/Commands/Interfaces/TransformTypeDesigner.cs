namespace QUADATO.Harness.Core.Commands.Interfaces {
    /**
     * <summary> Types of transform</summary>
     */
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
    [System.Flags]
    public enum TransformTypeDesigner {
        /// <summary>Translation</summary>
        Translation = 1,
        /// <summary>Rotation</summary>
        Rotation = 2,
        /// <summary>Scaling</summary>
        Scale = 4,
        /// <summary>Combination of translation, rotation and scaling</summary>
        Transform = Translation+Rotation+Scale
    }
}
