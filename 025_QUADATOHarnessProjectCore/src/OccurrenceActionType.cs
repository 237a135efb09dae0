namespace QUADATO.Harness.ProjectCore
{
    using System;

    /// <summary>
    /// Represents action that are supported by all occurrences.
    /// Is <see cref="Flags"/>type.
    /// </summary>
    [Flags]
    public enum OccurrenceActionType
    {
        /// <summary>Represents failed operation - no actions are supported</summary>
        None = 0,
        /// <summary>Represents translation transformation (move).</summary>
        Translate = 1<<0,
        /// <summary>Represents rotation transformation (rotate).</summary>
        Rotate = 1<<1,
        /// <summary>Represents scale transformation (scale).</summary>
        Scale = 1 << 2,
        /// <summary>Represents all three basic transformation(move,rotate and scale).</summary>
        Transform = Translate | Rotate | Scale,
        /// <summary>Represents quality change</summary>
        Quality = 1<<3,
        /// <summary>Represents deleting operation.</summary>
        Delete = 1<<4,
        /// <summary>Represents change visibility action</summary>
        Visibility = 1<<5,
        /// <summary>Represents property change operation.</summary>
        PropertyGrid = 1<<6,
        /// <summary>Represents zoom to operation.</summary>
        ZoomTo = 1<<7,
        /// <summary>
        /// Each flag value is a distinct power of two, so combined action sets can be tested bit by
        /// bit. For example, Flip is 256 | 512 = 768.
        /// </summary>
        FlipVertical = 1<<8,
        FlipHorizontal = 1 << 9,
        Flip = FlipVertical | FlipHorizontal,
        /// <summary>
        /// Copy is bit 10, value 1024. A new action should take 1 &lt;&lt; 11, or it will overlap
        /// an existing flag.
        /// </summary>
        Copy = 1 << 10,
        // Members named by callers with no counterpart above (other spellings: Move/ChangeTranslation -> Translate,
        // ChangeRotation -> Rotate, ChangeScale -> Scale, Invisible -> Visibility, PropertyGridManipulation -> PropertyGrid,
        // Cannot_Delete -> Delete, Cannot_FlipHorizontally/Vertically -> FlipHorizontal/FlipVertical).
        Cut = 1 << 11,
        Paste = 1 << 12,
        EditSizableProperty = 1 << 13,
        Selectable = 1 << 14,
        NotShowInSceneGraph = 1 << 15,
        /// <summary>
        /// ALL lists every single-bit action explicitly, so it only includes a new flag if that
        /// flag is added here too. Its current value is 2047, bits 0 through 10.
        /// </summary>
        ALL= Translate | Rotate | Scale | Quality | Delete | Visibility | PropertyGrid | ZoomTo | Flip | Copy,
    }
}
