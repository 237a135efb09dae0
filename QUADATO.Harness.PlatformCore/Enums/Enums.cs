// New file (issue 16): enums of the platform exchange that parts 017, 021 and 025 name; members are the
// ones the callers spell.
namespace QUADATO.Harness.PlatformCore.Enums
{
    /// <summary>
    /// What kind of platform object a line of the import panel stands for.
    /// </summary>
    public enum ImportType
    {
        Unknown = 0,
        MainArticle,
        Device,
        Connection,
        Cable,
        CableShield,
        Accessory,
        HarnessAccessory,
        Connector,
        Plug,
        Pin,
        Splice,
        TerminalStrip,
        TerminalConnection,
        Harness,
        Fuse,
        Resistor,
        Capacitor,
        FlatCable,
        ConnectionPoint,
        ImportedOlder
    }

    /// <summary>
    /// The file kinds a platform project is exchanged in.
    /// </summary>
    public enum P8ExchangeFileType
    {
        Undefined = 0,
        /// <summary>The platform's project (.elk/.ell) read through its bridge.</summary>
        INX,
        /// <summary>An XML export of the platform's project.</summary>
        P8XML,
        ELK_ELL,
        /// <summary>The compressed exchange package (.hpdex).</summary>
        ELE_HPDEX,
        STC
    }

    /// <summary>
    /// Record type of an article in the platform (written as its number into the exchange file).
    /// 017 also spells ACCESSORY as AccessoryPart (WireConverter.cs:46).
    /// </summary>
    public enum PlatformPartType
    {
        Undefined = 0,
        ACCESSORY = 1,
        PhysicalAssembly = 2,
        Wire = 3
    }

    /// <summary>
    /// How an article is allocated to its function (written as its number into the exchange file).
    /// </summary>
    public enum PartAllocation
    {
        Main = 0,
        Accessory = 1,
        Component = 2,
        PhysicalPart = 3,
        OptionalAccessoriesOrSpareParts = 4,
        StartStrippingOrSplice = 5,
        EndStrippingOrSplice = 6
    }

    /// <summary>
    /// Product groups of the platform's function definitions.
    /// </summary>
    public enum ProductGroups
    {
        Undefined = 0,
        NOT_ASSIGNED = 1,
        Coupling = 2
    }
}

namespace QUADATO.Harness.PlatformCore.Enums
{
    /// <summary>
    /// What a 3D object of a panel project (the platform's panel layout) is, for the panel import.
    /// </summary>
    public enum ProPanelGeometryCategory
    {
        Undefined = 0,
        Enclosure,
        MountingPanel,
        MountingRails,
        WireDucts,
        Busbar,
        Wires,
        WbTube,
        WbTubePreset,
        DbTube,
        DbTubePreset,
        Cardboard,
        CardboardPreset
    }
}
