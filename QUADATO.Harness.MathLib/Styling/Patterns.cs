namespace QUADATO.Harness.MathLib.Styling
{
    /// <summary>
    /// Line pattern of a 2D/3D line. One member per look; the renderer strings are HOOPS line patterns.
    /// Callers spell several members otherwise (pointed at these when their parts come in):
    /// Solid ("---"): dashes, SolidLine, LINE_SOLID, Continuous, PatternContinuous, Normal, PATTERN_DEFAULT, Solid100, Solid6;
    /// LongDash ("- -"): dashspace; Dashes ("-- --"): longdash, Dash, Dashed, DASHED, LineDashed;
    /// Phantom: dashdot; Dots ("..."): dots, Dotted; Hidden ("-.-."): dashdotdot; FineDashes ("-.."): longdashdot;
    /// ThinDashed ("-..."): longdashdotdot; Center: centerline; None: NoLine, NoValue, PatternBlank;
    /// ArrowheadPatternMillimeters: ArrowHead; ArrowtailPatternMillimeters: ArrowTail; ArrowBothPatternMillimeters: ArrowBoth;
    /// ArrowheadPatternPixels: ArrowHeadScreen; ArrowtailPatternPixels: ArrowTailScreen; ArrowBothPatternPixels: ArrowBothScreen.
    /// </summary>
    public enum LPattern
    {
        Solid,
        LongDash,
        Dashes,
        Phantom,
        Dots,
        Hidden,
        FineDashes,
        ThinDashed,
        Center,
        ArrowheadPatternMillimeters,
        ArrowtailPatternMillimeters,
        ArrowBothPatternMillimeters,
        ArrowheadPatternPixels,
        ArrowtailPatternPixels,
        ArrowBothPatternPixels,
        /// <summary>No line drawn.</summary>
        None,
        /// <summary>Older files' pattern, drawn as <see cref="Solid"/>.</summary>
        ToOlderRev4430,
        /// <summary>Older files' net pattern; also turns off detail selection.</summary>
        ToOlderRev4440,
        Lines,
        Hatch,
        FR33,
        Custom5,
        CarsHatch,
        BricksFrowardHatch,
        BricksRightHatch,
        CornerBricksLeftHatch,
        DomesHatch,
        EightCornersHatch,
        FiveByFiveHatch,
        HiddenColumnsHatch,
        HiddenRectanglesHatch,
        LightsHatch,
        RunnersHatch,
        TubulusHatch,
        WavesHatch
    }

    /// <summary>
    /// Edge pattern of a face's outline, the same looks as <see cref="LPattern"/>.
    /// Other spellings seen: Solid: ptSolid, SimpleLine, Continuous; LongDash ("- -"): DashSpace;
    /// Dashes ("---- ----"): Dash, Dashed (HoopsLibrary's LongDash); Dots: Dot; Hidden ("-.-."): DashDot;
    /// FineDashes ("-..-.."): DashDotDot; ThinDashed ("-..."): LongDashDot; Center: Centerline; Phantom: Dashdot;
    /// None: NoSolid.
    /// </summary>
    public enum EPattern
    {
        Solid,
        LongDash,
        Dashes,
        Dots,
        Hidden,
        FineDashes,
        ThinDashed,
        Center,
        Phantom,
        None,
        P1
    }

    /// <summary>Hatch of a 2D area (drawn with the hatch line patterns of <see cref="LPattern"/>).</summary>
    public enum HPattern
    {
        Undefined,
        Horizontal,
        Vertical,
        Diagonal,
        Quadratic,
        Cars,
        BricksFacingForward,
        BricksFacingRight,
        CornerBricksFacingLeft,
        Domes,
        EightCorners,
        FiveByFive,
        HiddenColumns,
        HiddenRectangles,
        Lights,
        Runners,
        Tubulus,
        Waves
    }

    /// <summary>Fill pattern of a face.</summary>
    public enum FPattern
    {
        Invalid = -1,
        Solid,
        Hash,
        Cross,
        Bar,
        Backslash,
        Slash,
        Colon,
        Diamond,
        Box,
        Diag45R,
        Diag45L,
        HatchVert,
        Diag135R,
        Diag135L,
        Double,
        Dash,
        SquareDash
    }
}
