/*
 * Lists seven suggestion kinds with default values 0 to 6 in declared order; BraidedSleewe is 3.
 */
namespace QUADATO.Harness.Core.Appearance
{
    public enum SuggestionType
    {
        SurfaceProtection,
        FlexTubing,
        WrapTape,
        BraidedSleewe,
        ShrinkTubing,
        Loom,
        Bundle
    }
}
