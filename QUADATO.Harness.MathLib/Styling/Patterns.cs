namespace QUADATO.Harness.MathLib.Styling
{
    /// <summary>
    /// Line pattern of a 2D/3D line. One member per look; the renderer strings are HOOPS line patterns.
    /// Callers spell several members otherwise:
    /// Solid ("---"): dashes, SolidLine, LINE_SOLID, Continuous, PatternContinuous, Normal, PATTERN_DEFAULT, Solid100, Solid6;
    /// LongDash ("- -"): dashspace; Dashes ("-- --"): longdash, Dash, Dashed, DASHED, LineDashed;
    /// Phantom: dashdot; Dots ("..."): dots, Dotted; Hidden ("-.-."): dashdotdot; FineDashes ("-.."): longdashdot;
    /// ThinDashed ("-..."): longdashdotdot; Center: centerline; None: NoLine, NoValue, PatternBlank;
    /// ArrowheadPatternMillimeters: ArrowHead; ArrowtailPatternMillimeters: ArrowTail; ArrowBothPatternMillimeters: ArrowBoth;
    /// ArrowheadPatternPixels: ArrowHeadScreen; ArrowtailPatternPixels: ArrowTailScreen; ArrowBothPatternPixels: ArrowBothScreen;
    /// ACAD_ISO05W100: AcadIso05w100.
    /// </summary>
    public enum LPattern
    {
        // The numbers are those of the API's ApiLinePattern/ApiLPattern for the same looks: 018 converts between
        // them by cast (OccCdPropertyExtension: "Assumes ApiLinePattern and LPattern share numeric values").
        /// <summary>
        /// No pattern chosen, the API's NotSet: the value of a pattern never set (025's dimensions test their stored
        /// pattern against it) and drawn as a solid line (022's NodeHandler).
        /// </summary>
        None = 0,
        Solid = 1,
        Dashes = 2,
        LongDash = 3,
        Phantom = 4,
        Dots = 5,
        Hidden = 6,
        FineDashes = 7,
        ThinDashed = 8,
        Center = 9,
        // 10 is not assigned (as in the API).
        // The ISO line types; the renderer passes names starting with "ACAD" through as line style names.
        ACAD_ISO02W100 = 11,
        ACAD_ISO03W100 = 12,
        ACAD_ISO04W100 = 13,
        /// <summary>ISO 05: long dash, two dots (017's OpC2DSelect spells it AcadIso05w100).</summary>
        ACAD_ISO05W100 = 14,
        ACAD_ISO06W100 = 15,
        ACAD_ISO07W100 = 16,
        ACAD_ISO08W100 = 17,
        ACAD_ISO09W100 = 18,
        ACAD_ISO10W100 = 19,
        ACAD_ISO11W100 = 20,
        ACAD_ISO12W100 = 21,
        ACAD_ISO13W100 = 22,
        ACAD_ISO14W100 = 23,
        ACAD_ISO15W100 = 24,
        ArrowheadPatternMillimeters = 25,
        ArrowtailPatternMillimeters = 26,
        ArrowBothPatternMillimeters = 27,
        ArrowheadPatternPixels = 28,
        ArrowtailPatternPixels = 29,
        ArrowBothPatternPixels = 30,
        /// <summary>Older files' pattern, drawn as <see cref="Solid"/>.</summary>
        ToOlderRev4430 = 31,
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
        // The numbers are those of the API's ApiGridLinePattern for the same looks (018 converts by cast), as in
        // LPattern.
        /// <summary>No pattern chosen (the API's NotSet), as <see cref="LPattern.None"/>.</summary>
        None = 0,
        Solid = 1,
        Dashes = 2,
        LongDash = 3,
        Phantom = 4,
        Dots = 5,
        Hidden = 6,
        FineDashes = 7,
        ThinDashed = 8,
        Center = 9,
        P1 = 10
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
        // The numbers are those of the API's ApiFillPattern for the same looks (018 converts by cast; 022 draws them
        // in the API's order: solid, "##" crosshatch, "==" horizontal, "||" vertical, "\\" left slant, "//" right
        // slant, "::" dotted, "<><>" diamond, "[][]" chessboard). 0 (the API's None) and 1 (NotSet) name no member.
        Solid = 2,
        Hash = 3,
        Cross = 4,
        Bar = 5,
        Backslash = 6,
        Slash = 7,
        Colon = 8,
        Diamond = 9,
        Box = 10,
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
