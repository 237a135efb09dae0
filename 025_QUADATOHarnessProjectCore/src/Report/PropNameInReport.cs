// The names of the report properties
// (keys of a report entry's Properties) that the connector reporter fills and reads.
namespace QUADATO.Harness.ProjectCore.Report
{
    /// <summary>
    /// Every value is exactly its own identifier, so the key text and the C# name have to change
    /// together or lookups by the old text stop matching. Being const, each value is copied into
    /// every assembly that uses it when that assembly is built, so an edited value reaches callers
    /// only once they are rebuilt.
    /// </summary>
    public static class PropNameInReport
    {
        /// <summary>
        /// The constants are in ordinal alphabetical order (ApplicatorCrimpForce before
        /// ApplicatorID, PositionRX before PositionX), so a new key has one place to go and a
        /// duplicate would land next to its twin.
        /// </summary>
        public const string Applicator = "Applicator";
        public const string ApplicatorCrimpForce = "ApplicatorCrimpForce";
        public const string ApplicatorID = "ApplicatorID";
        public const string ApplicatorToolOptions = "ApplicatorToolOptions";
        public const string ApplicatorVariant = "ApplicatorVariant";
        /// <summary>
        /// Many keys come as From/To pairs; each side is a distinct key, so an entry can carry one
        /// side without the other and a reader has to handle either one being absent.
        /// </summary>
        public const string ConnectorFrom = "ConnectorFrom";
        /// <summary>
        /// The WithoutStructure keys are separate from ConnectorFrom and ConnectorTo, so one entry
        /// can hold both values side by side; ConnectorNameWithoutStructure has no plain
        /// ConnectorName key in this list.
        /// </summary>
        public const string ConnectorFromWithoutStructure = "ConnectorFromWithoutStructure";
        public const string ConnectorNameWithoutStructure = "ConnectorNameWithoutStructure";
        public const string ConnectorTo = "ConnectorTo";
        /// <summary>
        /// Part-number keys (ERP, internal, manufacturer, supplier) exist only for the To
        /// connector; there are no ConnectorFrom counterparts here.
        /// </summary>
        public const string ConnectorToERPNr = "ConnectorToERPNr";
        public const string ConnectorToInternalNr = "ConnectorToInternalNr";
        public const string ConnectorToManufacturer = "ConnectorToManufacturer";
        public const string ConnectorToManufacturerNr = "ConnectorToManufacturerNr";
        public const string ConnectorToSupplier = "ConnectorToSupplier";
        public const string ConnectorToSupplierNr = "ConnectorToSupplierNr";
        public const string ConnectorToWithoutStructure = "ConnectorToWithoutStructure";
        public const string ContactCoilIndexFrom = "ContactCoilIndexFrom";
        public const string ContactCoilIndexTo = "ContactCoilIndexTo";
        public const string OccID = "OccID";
        /// <summary>
        /// This is a separate key from OccID, and OccID is a prefix of it, so matching keys by
        /// prefix instead of by whole string would confuse the two.
        /// </summary>
        public const string OccIDBase64 = "OccIDBase64";
        public const string OccName = "OccName";
        public const string OccType = "OccType";
        public const string P8DisplayedDT = "P8DisplayedDT";
        public const string P8FullDT = "P8FullDT";
        public const string P8FunctionText = "P8FunctionText";
        /// <summary>
        /// PinCavitySize has no From suffix while its counterpart carries To; it is the only pair
        /// here written as a plain key plus a To key.
        /// </summary>
        public const string PinCavitySize = "PinCavitySize";
        public const string PinCavitySizeTo = "PinCavitySizeTo";
        public const string PinConnectionPointDesignationFrom = "PinConnectionPointDesignationFrom";
        public const string PinConnectionPointDesignationTo = "PinConnectionPointDesignationTo";
        public const string PinDesignationFrom = "PinDesignationFrom";
        public const string PinDesignationTo = "PinDesignationTo";
        public const string PinFrom = "PinFrom";
        public const string PinFromFullDescription = "PinFromFullDescription";
        public const string PinLevelFrom = "PinLevelFrom";
        public const string PinLevelTo = "PinLevelTo";
        public const string PinPlugDTFrom = "PinPlugDTFrom";
        public const string PinPlugDTTo = "PinPlugDTTo";
        public const string PinTo = "PinTo";
        public const string PinToFullDescription = "PinToFullDescription";
        public const string PositionRX = "PositionRX";
        public const string PositionRY = "PositionRY";
        public const string PositionRZ = "PositionRZ";
        public const string PositionX = "PositionX";
        public const string PositionY = "PositionY";
        public const string PositionZ = "PositionZ";
        public const string Seal = "Seal";
        public const string SealCavitySize = "SealCavitySize";
        public const string SealDiameter = "SealDiameter";
        public const string SealERPNr = "SealERPNr";
        public const string SealInternalNr = "SealInternalNr";
        public const string SealManufacturer = "SealManufacturer";
        public const string SealManufacturerNr = "SealManufacturerNr";
        public const string SealSupplier = "SealSupplier";
        public const string SealSupplierNr = "SealSupplierNr";
        public const string StripLength = "StripLength";
        /// <summary>
        /// TerminalDevicePosition and TerminalLevelDesignation each have a plain key besides their
        /// From and To keys, so there are three distinct keys for each.
        /// </summary>
        public const string TerminalDevicePosition = "TerminalDevicePosition";
        public const string TerminalDevicePositionFrom = "TerminalDevicePositionFrom";
        public const string TerminalDevicePositionTo = "TerminalDevicePositionTo";
        public const string TerminalLevelDesignation = "TerminalLevelDesignation";
        public const string TerminalLevelDesignationFrom = "TerminalLevelDesignationFrom";
        public const string TerminalLevelDesignationTo = "TerminalLevelDesignationTo";
        public const string Terminator = "Terminator";
        public const string TerminatorCoreSize = "TerminatorCoreSize";
        public const string TerminatorERPNr = "TerminatorERPNr";
        public const string TerminatorInternalNr = "TerminatorInternalNr";
        public const string TerminatorMaterial = "TerminatorMaterial";
        public const string TerminatorOuterDiameter = "TerminatorOuterDiameter";
        public const string TerminatorSupplier = "TerminatorSupplier";
        public const string TerminatorSupplierNr = "TerminatorSupplierNr";
        public const string TerminatorVariant = "TerminatorVariant";
        public const string TwistedLength = "TwistedLength";
        public const string UnTwistedFrom = "UnTwistedFrom";
        public const string UnTwistedTo = "UnTwistedTo";
        public const string WireName = "WireName";
        public const string WireTerminalManufacturer = "WireTerminalManufacturer";
        public const string WireTerminalManufacturerNr = "WireTerminalManufacturerNr";
        public const string WireTwisted = "WireTwisted";
    }
}
