/*
 * Image kinds with explicit values running 0 through 28 without gaps. Because each value is
 * written out, a member inserted in the middle cannot shift the numbers of those after it.
 */
namespace QUADATO.Harness.Designer.Controls.PlatformImportPanel.PlatformViewModels.Enums
{
    public enum ImageType
    {
        Harness = 0,
        Connector = 1,
        Terminal = 2,
        ConnectableObject = 3,
        Splice = 4,
        Assembly = 5,
        Wire = 6,
        CableWire = 7,
        Cable = 8,
        Accessory = 9,
        MainArticle = 10,
        GeneralObject = 11,
        Run = 12,
        Error = 13,
        Replace = 14,
        Delete = 15,
        ResolveChildren = 16,
        ReconnectWire = 17,
        FlatCable = 18,
        TerminalStrip = 19,
        Capacitor = 20,
        Resistor = 21,
        SafetyFuse = 22,
        Light = 23,
        ConnectionPointsGroup = 24,
        ConnectionPoint = 25,
        SensorSwitchPushbutton = 26,
        RelayContactor = 27,
        /// <summary>
        /// SignalDevice holds the highest value, 28.
        /// </summary>
        SignalDevice = 28
    }
}
