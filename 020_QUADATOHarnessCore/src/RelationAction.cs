using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.Core
{
    [SerializedClass("ra")]
    public enum RelationAction
    {
        Nothing = 0,
        /// <summary>
        /// These are codes, not flags: All is 100, and Translation | Rotation gives 3, which is
        /// Scale.
        /// </summary>
        All = 100,
        Translation = 1,
        Rotation = 2,
        Scale = 3,
        Deleted = 4,
        Cut = 5,
        Copy = 6,
        Update = 7,
        Transfer2Bundle = 8,
        Modify = 9,
        Flip = 10,
        RotateB = 11,
        ShrinkB = 12,
        EnableDisable = 13,
        RotateW = 14,
        BendRadiusUpdate = 15,
        Translation_CableDrawing = 16
    }
}
