// Enums of the platform exchange that parts 017, 021 and 025 name. One member per
// meaning; where callers spell a member in other ways, its comment says "Callers also spell it".
namespace QUADATO.Harness.PlatformCore.Enums
{
    /// <summary>
    /// What kind of platform object a line of the import panel stands for.
    /// </summary>
    public enum ImportType
    {
        Unknown = 0,
        MainArticle,
        /// <summary>Callers also spell it HARNESS, DEVICE_TAG_Harness.</summary>
        Harness,
        /// <summary>A device (module). Callers also spell it EXCEL_MODULE.</summary>
        Device,
        Node,
        MechanicalAssembly,
        ElectricalAssembly,
        WorkPart,
        /// <summary>Callers also spell it EXCEL_CONNECTOR, DEVICE_TAG_Connector.</summary>
        Connector,
        Connectors,
        RJ45Connector,
        Plug,
        Housing,
        HousingAccessory,
        HousingAccElectricalFunction,
        HousingAddAccessory,
        Pin,
        /// <summary>Callers also spell it ConnPoint.</summary>
        ConnectionPoint,
        /// <summary>Callers also spell it EXCEL_COMPONENT.</summary>
        Component,
        ConnectableObject,
        Strip,
        Seal,
        GroundingPoint,
        ClampingPoint,
        FixingPoint,
        /// <summary>Callers also spell it EXCEL_SPLICE.</summary>
        Splice,
        NewSplice,
        Spliceprotector,
        MSP,
        FSP,
        GSP,
        /// <summary>Callers also spell it TB_STRIP, DEVICE_TAG_Terminalstrip.</summary>
        TerminalStrip,
        /// <summary>A terminal of a terminal strip. Callers also spell it EXCEL_TERMINALS, DEVICE_TAG_Terminal.</summary>
        Terminal,
        MultipoleTerminal,
        TerminalConnection,
        /// <summary>A wire. Callers also spell it PLATFORM_WIRE.</summary>
        Connection,
        Subwire,
        Conductor,
        LineWire,
        TwistedPair,
        Shield,
        InEdge,
        ImportedOlder,
        Ferrule,
        /// <summary>Callers also spell it WIRE_ROUTE_CABLES, DEVICE_TAG_Cable.</summary>
        Cable,
        CableShield,
        CableShieldGraphCond,
        /// <summary>Callers also spell it WIRE_ROUTE_FLAT_CABLES.</summary>
        FlatCable,
        /// <summary>Callers also spell it EXCEL_ACCESSORY.</summary>
        Accessory,
        AccessoryToEmptyClip,
        HarnessAccessory,
        Insulator,
        Box,
        Top,
        TopMore,
        TopMoreP2NominalDiameter,
        TopMoreP3Length,
        TopMoreP4Area,
        Fuse,
        /// <summary>Callers also spell it ProtectionFuse, EXCEL_SPECIAL_FUSE.</summary>
        SafetyFuse,
        /// <summary>Callers also spell it LightBulb, DevicesLight, EXCEL_SPECIAL_LAMP.</summary>
        LightSource,
        /// <summary>Callers also spell it DevicesResistor, EXCEL_SPECIAL_RESISTOR.</summary>
        Resistor,
        /// <summary>Callers also spell it DevicesCapacitor, EXCEL_SPECIAL_CAPACITOR.</summary>
        Capacitor,
        SwitchPushButton,
        SwitchRelay,
        SwitchSignaling,
        FunctionalConnector,
        FunctionalFeeder,
        FunctionalInductivity,
        FunctionalMotor,
        FunctionalResistor,
        FunctionalAntenna,
        TdrObject,
        CARRIER,
        CARRIER_CARTRIDGE,
        CARRIER_BLANK
    }

    /// <summary>
    /// The file kinds a platform project is exchanged in.
    /// </summary>
    public enum P8ExchangeFileType
    {
        Undefined = 0,
        /// <summary>The platform's project (.elk/.ell) read through its bridge (021's loader spelled it INX).</summary>
        ELK_ELL,
        /// <summary>The compressed exchange package (.hpdex) read by P8ImportParser (021's loader spelled it P8XML).</summary>
        ELE_HPDEX,
        STC
    }

    /// <summary>
    /// Record type of an article in the platform (written as its number into the exchange file).
    /// Callers also spell ACCESSORY as AccessoryPart (017 WireConverter.cs:46).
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
        /// <summary>Callers also spell it MANUFACTURER.</summary>
        Main = 0,
        Accessory = 1,
        Component = 2,
        PhysicalPart = 3,
        OptionalAccessoriesOrSpareParts = 4,
        /// <summary>Callers also spell it SplicePointStart, ALLOCATION_START_1.</summary>
        StartStrippingOrSplice = 5,
        /// <summary>Callers also spell it SplicePointEnd, ALLOCATION_END_2.</summary>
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

    /// <summary>
    /// Product subgroup of an article: how a cable is built.
    /// </summary>
    public enum ProductSubGroups
    {
        /// <summary>A round cable (no subgroup set).</summary>
        Around = -1,
        /// <summary>A flat (ribbon) cable. Callers also spell it FlatCable, Ribbon_Cable, P8_RP_FLAT_CABLE.</summary>
        Flat = 228
    }

    /// <summary>
    /// Categories of the platform's function definitions (the number written as FunctionCategory).
    /// </summary>
    public enum FuncDefCategory
    {
        Undefined = 0,
        Connector = 1,
        Terminal = 2,
        Splice = 3,
        Plc = 4,
        SignalDevice = 5,
        SensorSwitchPushbutton = 6,
        RelayContactor = 7,
        Light = 8,
        UndifPowerProtection = 9,
        Resistor = 10,
        Capacitor = 11,
        Cable = 12,
        Wire = 13,
        Harness = 14
    }

    public static class FuncDefCategoryExtensions
    {
        /// <summary>
        /// Whether functions of the category carry article data of their own: connectors,
        /// terminals and the devices do; the pins and wires of a cable do not.
        /// </summary>
        public static bool CanHaveArticleData(this FuncDefCategory category)
        {
            switch (category)
            {
                case FuncDefCategory.Undefined:
                case FuncDefCategory.Wire:
                    return false;
                default:
                    return true;
            }
        }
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
