using QUADATO.Harness.Common.Persistence;

namespace QUADATO.Harness.ProjectCore.DisplayConfigurations.Nailboard
{
    /// <summary>
    /// The settings name of diagram occurrence(connector table, wire,etc)
    /// </summary>
    [SerializedClass( "ssne" )]
    public enum DisplayConfigurationSettingsName
    {
        /// <summary>
        /// Connector table in diagram
        /// </summary>
        ConnectorTable              = 0,
        /// <summary>
        /// Splice table in diagram
        /// </summary>
        SpliceTable                 = 1,
        /// <summary>
        /// Control path table in diagram
        /// </summary>
        ControlPathTable            = 2,
        /// <summary>
        /// Wire table in diagram
        /// </summary>
        WireTable                   = 3,
        /// <summary>
        /// Surface protection table in diagram
        /// </summary>
        SurfaceProtectionTable      = 4,
        /// <summary>
        /// Protection legend table in diagram
        /// </summary>
        SurfaceProtectionLegendTable = 5,
        /// <summary>
        /// BOM table in diagram
        /// </summary>
        BOMTable                      = 6,

        /// <summary>
        /// Fanpoint symbol in diagram
        /// </summary>
        FanPoint                      = 7,
        /// <summary>
        /// FanIn symbol in diagram
        /// </summary>
        FanInPin                     = 8,
        /// <summary>
        /// FanOut symbol in diagram
        /// </summary>
        FanOutPin                    = 9,

        /// <summary>
        /// Splice symbol in diagram
        /// </summary>
        SpliceSymbol                   = 10,
        /// <summary>
        /// Spider diagram in diagram
        /// </summary>
        SpiderDiagram                  = 11,
        /// <summary>
        /// Connector symbol in diagram
        /// </summary>
        ConnectorSymbol               = 12,
        /// <summary>
        /// Tie of cable in diagram
        /// </summary>
        CableTie                          = 13,
        /// <summary>
        /// Label of cable in diagram
        /// </summary>
        Label                           = 14,
        /// <summary>
        /// Part of cable in diagram
        /// </summary>
        LeadingPart               = 15,
        /// <summary>
        /// Control point in diagram
        /// </summary>
        ControlPoint                 = 16,
        /// <summary>
        /// BOM Annotation in diagram
        /// </summary>
        BOMAnotation            = 17,
        /// <summary>
        /// Annotation in diagram
        /// </summary>
        Annotation                   = 18,

        /// <summary>
        /// Surface protection in diagram
        /// </summary>
        SurfaceProtection         = 19,
        /// <summary>
        /// Loom in diagram
        /// </summary>
        Loom                           = 20,
        /// <summary>
        /// Wrap tape in diagram
        /// </summary>
        WrapTape                      = 21,
        /// <summary>
        /// Flex tubing in diagram
        /// </summary>
        FlexTubing                = 22,
        /// <summary>
        /// Braided sleeve in diagram
        /// </summary>
        BraidedSleeve               = 23,
        /// <summary>
        /// Shrink tubing in diagram
        /// </summary>
        ShrinkTubing              = 24,
        /// <summary>
        /// Bundle in diagram
        /// </summary>
        Bundle                         = 25,

        /// <summary>
        /// Cable in diagram
        /// </summary>
        Cable                            = 26,
        /// <summary>
        /// Flat cable in diagram
        /// </summary>
        FlatCable                    = 27,
        /// <summary>
        /// Wire symbol in diagram
        /// </summary>
        WireSymbol                  = 28,
        /// <summary>
        /// Surface protection in diagram
        /// </summary>
        SurfaceProtections        = 29,
        /// <summary>
        /// Splice in diagram
        /// </summary>
        Splice                             = 30,
        /// <summary>
        /// Harness in diagram
        /// </summary>
        Harness                        = 31,

        /// <summary>
        /// Cable tie symbol in diagram
        /// </summary>
        CableTieSymbol              = 32,
        /// <summary>
        /// Label symbol in diagram
        /// </summary>
        LabelSymbol                   = 33,
        /// <summary>
        /// Generic symbol in diagram(wires or cables are not ends on this symbol)
        /// </summary>
        GenericSymbol               = 34,
        /// <summary>
        /// Part symbol in diagram(wires are cross or end on this symbol)
        /// </summary>
        PartSymbol                      = 35,
        /// <summary>
        /// Dimension in diagram
        /// </summary>
        Dimension                      = 36,
        /// <summary>
        /// Connector
        /// </summary>
        Connector                      = 37,

        /// <summary>
        /// Clip of control path table in diagram
        /// </summary>
        ControlPathClip              = 38,
        /// <summary>
        /// Tie of control path table in diagram
        /// </summary>
        ControlPathTie               = 39,
        /// <summary>
        /// Label of control path table in diagram
        /// </summary>
        ControlPathLabel           = 40,
        /// <summary>
        /// Cable element in diagram
        /// </summary>
        CableElements                = 41,
        /// <summary>
        /// Cable insulation in diagram
        /// </summary>
        CableInsulator               = 42,
        /// <summary>
        /// Cable shield in diagram
        /// </summary>
        CableShield                    = 43,
        /// <summary>
        /// Cable wire in diagram
        /// </summary>
        CableWire                        = 44,
        /// <summary>
        /// Cable twist in diagram
        /// </summary>
        CableTwist                      = 45,

        /// <summary>
        /// Wire settings
        /// </summary>
        Wire                               = 46,
        /// <summary>
        /// Pin settings
        /// </summary>
        Pin                                 = 47,

        /// <summary>
        /// End symbol of a control path in the diagram.
        /// </summary>
        ControlPathEndSymbol     = 48,
        /// <summary>
        /// Harnesses table in diagram
        /// </summary>
        HarnessesTable             = 49,	// EC-5729
        /// <summary>
        /// CableUnits table in diagram
        /// </summary>
        CableUnitsTable            = 50,

        /// <summary>
        /// Notes table in diagram
        /// </summary>
        NotesTable = 51,

        /// <summary>
        /// Node in diagram
        /// </summary>
        Node = 52,
        /// <summary>
        /// Autodimensions in diagram
        /// </summary>
        Autodimensions		= 53,

        /// <summary>
        /// Loop in diagram
        /// </summary>
        Loop		= 54,

        /// <summary>
        /// Overlap of shrink tubes in the diagram.
        /// </summary>
        ShrinkTubeOverlap           = 55,

        /// <summary>
        /// Twist in the diagram. This is the last value of the base range; the next free base value
        /// is 57.
        /// </summary>
        Twist =                        56,

        /// <summary>
        /// Special components
        /// </summary>
        SpecialComponents            = 1000,
        /// <summary>
        /// Fuse
        /// </summary>
        Fuse                               = 1001,
        /// <summary>
        /// Resistor
        /// </summary>
        Resistor                          = 1002,
        /// <summary>
        /// Light
        /// </summary>
        Light                             = 1003,
        /// <summary>
        /// Capacitor
        /// </summary>
        Capacitor                        = 1004,
        /// <summary>
        /// FuseSymbol
        /// </summary>
        FuseSymbol                    = 1005,
        /// <summary>
        /// Resistor Symbol
        /// </summary>
        ResistorSymbol              = 1006,
        /// <summary>
        /// Capacitor Symbol
        /// </summary>
        CapacitorSymbol             = 1007,
        /// <summary>
        /// Light Symbol
        /// </summary>
        LightSymbol                    = 1008,
        /// <summary>
        /// Resistor Table
        /// </summary>
        ResistorTable                  = 1009,
        /// <summary>
        /// Capacitor Table
        /// </summary>
        CapacitorTable                = 1010,
        /// <summary>
        /// Fuse Table
        /// </summary>
        FuseTable                        = 1011,
        /// <summary>
        /// Light Table
        /// </summary>
        LightTable                      = 1012,
        /// <summary>
        /// Accessories List Table
        /// </summary>
        AccessoriesTable            = 1013,
        /// <summary>
        /// Attached part's part Accessories List Table
        /// </summary>
        PartAccessoriesTable        = 1014,
        /// <summary>
        /// Assembly Table
        /// </summary>
        AssemblyTable              = 1015,
    }
}
