namespace QUADATO.Harness.Core.Constants
{
    using System;
    using Core.Attributes;
        
    /// <summary>
    /// Class for constants of report properties
    /// </summary>
    public class CommonReportEntries
    {

        /// <summary>
        /// Wire Harness ID
        /// </summary>
        public const string WireHarnessID = "HarnessID";
        /// <summary>
        /// Cable Unit ID
        /// </summary>
        public const string CableUnitID = "CableUnitID";

        /// <summary>
        /// Occurrence ID - residual part
        /// </summary>
        public const string OccID = "OccID";
        /// <summary>
        /// Occurrence ID - residual part
        /// </summary>
        public const string OccIDBase64 = "OccIDBase64";
        /// <summary>
        /// Object name - residual part
        /// </summary>
        public const string ObjectNames = "ObjectNames";
        /// <summary>
        /// Part Status
        /// </summary>
        public const string PartStatus = "PartStatus";


        /// <summary>
        /// OccName - this name appears in the BOM list
        /// </summary>
        public const string OccName = "OccName";

        /// <summary>
        /// Device name
        /// </summary>
        public const string DeviceName = "DeviceName";

        /// <summary>
        /// Part Number for all devices and HPD library aggregates/charges
        /// </summary>
        public const string PartNumber = "PartNumber";
        /// <summary>
        /// Description for all devices and HPD library aggregates/charges
        /// </summary>
        public const string Description = "Description";
        /// <summary>
        /// Canonical object identification
        /// </summary>
        public const string AssemblyName = "AssemblyName";
        /// <summary>
        /// Configuration 
        /// </summary>
        public const string AssemblyComposition = "AssemblyComposition";
        /// <summary>
        /// Name of accessory part
        /// </summary>
        public const string SpecialComponentName = "SpecialComponentName";
        /// <summary>
        /// Name of cable
        /// </summary>
        public const string CableName = "CableName";
        /// <summary>
        /// Connector type
        /// </summary>
        public const string ConnectorName = "ConnectorName";
        /// <summary>
        /// Name of connector without structure eg. SealConnector1 ,   SealConnector2
        /// </summary>
        public const string ConnectorNameWithoutStructure = "ConnectorNameWithoutStructure";
        /// <summary>
        /// Name of OBJ
        /// </summary>
        public const string OccType = "OccType";

        /// <summary>
        /// Name of residual part
        /// </summary>
        public const string ParentAssembly = "ParentAssembly";

        /// <summary>
        /// Name of Supplier residual part
        /// </summary>
        public const string ParentAssemblySupplier = "ParentAssemblySupplier";

        /// <summary>
        /// Supplier# of residual part
        /// </summary>
        public const string ParentAssemblySupplierNr = "ParentAssemblySupplierNr";

        /// <summary>
        /// Name of Manufacturer residual part
        /// </summary>
        public const string ParentAssemblyManufacturer = "ParentAssemblyManufacturer";

        /// <summary>
        /// Manufacturer# of residual part
        /// </summary>
        public const string ParentAssemblyManufacturerNr = "ParentAssemblyManufacturerNr";

        /// <summary>
        /// Internal# residual part
        /// </summary>
        public const string ParentAssemblyInternalNr = "ParentAssemblyInternalNr";

        /// <summary>
        /// ERP# of residual part
        /// </summary>
        public const string ParentAssemblyERPNr = "ParentAssemblyERPNr";

        /// <summary>
        /// Library variant name
        /// </summary>
        public const string LibVariant = "LibVariant";
        /// <summary>
        /// Version of library
        /// </summary>
        public const string LibVersion = "LibVersion";
        /// <summary>
        /// Supplier#
        /// </summary>
        public const string SupplierNr = "SupplierNr";
		/// <summary>
		/// Supplier Company
		/// </summary>
		public const string SupplierCompany = "SupplierCompany";
        /// <summary>
        /// Manufacturer#
        /// </summary>
        public const string ManufacturerNr = "ManufacturerNr";
		/// <summary>
		/// Manufacturer Company
		/// </summary>
		public const string ManufacturerCompany = "ManufacturerCompany";
        /// <summary>
        /// Library ID wire harness
        /// </summary>
        public const string WireHarnessErpNumber = "WireHarnessErpNumber";
        /// <summary>
        /// Library name wire harness
        /// </summary>
        public const string WireHarnessPartNumber = "WireHarnessPartNumber";
        /// <summary>
        /// Code description wire harness
        /// </summary>
        public const string WireHarnessDescription = "WireHarnessDescription";
        /// <summary>
        /// Library ID cable unit
        /// </summary>
        public const string CableUnitErpNumber = "CableUnitErpNumber";
        /// <summary>
        /// Library name cable unit
        /// </summary>
        public const string CableUnitPartNumber = "CableUnitPartNumber";
        /// <summary>
        /// Code description cable unit
        /// </summary>
        public const string CableUnitDescription="CableUnitDescription";
        /// <summary>
        /// Pin position in connector
        /// </summary>
        public const string TerminalDevicePosition = "TerminalDevicePosition";
        /// <summary>
        /// Pin position in connector from tag
        /// </summary>
        public const string TerminalDevicePositionFrom = "TerminalDevicePositionFrom";
        /// <summary>
        /// Pin position in connector to tag
        /// </summary>
        public const string TerminalDevicePositionTo = "TerminalDevicePositionTo";
        /// <summary>
        /// Pin level 
        /// </summary>
        public const string TerminalLevelDesignation = "TerminalLevelDesignation";
        /// <summary>
        /// Pin level from tag
        /// </summary>
        public const string TerminalLevelDesignationFrom = "TerminalLevelDesignationFrom";
        /// <summary>
        /// Pin level to tag
        /// </summary>
        public const string TerminalLevelDesignationTo = "TerminalLevelDesignationTo";
        /// <summary>
        /// Library ID
        /// </summary>
        public const string LibraryID = "LibID";
        /// <summary>
        /// Supplier ID
        /// </summary>
        public const string SupplierID = "SupplierID";
        /// <summary>
        /// Manufacturer ID
        /// </summary>
        public const string ManufacturerID = "ManufacturerID";
        /// <summary>
        /// Version of library as integer
        /// </summary>
        public const string LibVersionInt = "LibVersionInt";

		/// <summary>
		/// Supplier Company and Supplier# can be inserted in Annotation like  PartCompanyName  ( PartNr )
		/// </summary>
		public const string SupplierCompanyAndNumber = "SupplierCompanyAndNumber";
		/// <summary>
		/// Manufacturer Company and Manufacturer Nr can be inserted in Annotation like  PartCompanyName  ( PartNr )
		/// </summary>
		public const string ManufacturerCompanyAndNumber = "ManufacturerCompanyAndNumber";
		/// <summary>
		/// Internal#
		/// </summary>
		public const string InternalNr = "InternalNr";
        /// <summary>
        /// ERP#
        /// </summary>
        public const string ERPNr = "ERPNr";

		/// <summary>
        /// ErpNumber, SAP ID
        /// </summary>
        [NonUserTranslated]
        public const string ErpNumber = "ErpNumber";
        /// <summary>
        /// Color name
        /// </summary>
        public const string Color = "Color";
        /// <summary>
        /// Color code 
        /// </summary>
        public const string ColorCode = "ColorCode";
        /// <summary>
        /// Main color rgb
        /// </summary>
        public const string DisplayColor = "DisplayColor";
        /// <summary>
        /// Stripe color rgb
        /// </summary>
        public const string DisplayStripeColor = "DisplayStripeColor";
        /// <summary>
        /// Cable or Wire length
        /// </summary>
        public const string Length = "Length";
        /// <summary>
        /// Cable length that is fixed and would not be shorten
        /// </summary>
        public const string FixedLength = "FixedLength";
        /// <summary>
        /// Outside diameter
        /// </summary>
        public const string OutsideDiameter = "OutsideDiameter";
        /// <summary>
        /// Core diameter
        /// </summary>
        public const string CoreDiameter = "CoreDiameter";
        /// <summary>
        /// Insulation type
        /// </summary>
        public const string Insulation = "Insulation";
        /// <summary>
        /// Wire terminal type
        /// </summary>
        public const string WireTerminal = "Terminator";
        /// <summary>
        /// Wire terminal variant
        /// </summary>
        public const string WireTerminalVariant = "TerminatorVariant";
        /// <summary>
        /// Wire terminal supplier
        /// </summary>
        public const string WireTerminalSupplier = "TerminatorSupplier";
        /// <summary>
        /// Wire terminal supplier#
        /// </summary>
        public const string WireTerminalSupplierNr = "TerminatorSupplierNr";
        /// <summary>
        /// Manufacturer of wire terminal
        /// </summary>
        public const string WireTerminalManufacturer = "WireTerminalManufacturer";
        /// <summary>
        /// Manufacturer # of wire terminal
        /// </summary>
        public const string WireTerminalManufacturerNr = "WireTerminalManufacturerNr";
        /// <summary>
        /// Wire terminal internal#
        /// </summary>
        public const string WireTerminalInternalNr = "TerminatorInternalNr";
        /// <summary>
        /// Wire terminal ERP#
        /// </summary>
        public const string WireTerminalERPNr = "TerminatorERPNr";
        /// <summary>
        /// Wire terminal material
        /// </summary>
        public const string WireTerminalMaterial = "TerminatorMaterial";
        /// <summary>
        /// Wire terminal core size
        /// </summary>
        public const string WireTerminalCoreSize = "TerminatorCoreSize";
        /// <summary>
        /// Wire terminal Outer diameter
        /// </summary>
        public const string WireTerminalOuterDiameter = "TerminatorOuterDiameter";
        /// <summary>
        /// Applicator type
        /// </summary>
        public const string Applicator = "Applicator";
        /// <summary>
        /// Applicator variant
        /// </summary>
        public const string ApplicatorVariant = "ApplicatorVariant";
        /// <summary>
        /// Applicator ID
        /// </summary>
        public const string ApplicatorID = "ApplicatorID";
        /// <summary>
        /// Applicator Tool options
        /// </summary>
        public const string ApplicatorToolOptions = "ApplicatorToolOptions";
        /// <summary>
        /// Applicator crimp force
        /// </summary>
        public const string ApplicatorCrimpForce = "ApplicatorCrimpForce";
        /// <summary>
        /// Code for distant wire insertion only 
        /// </summary>
        public const string SeparationCode = "SeparationCode";
        /// <summary>
        /// Electric class of plug
        /// </summary>
        public const string ElectricClass = "ElectricClass";
        /// <summary>
        /// Seal#
        /// </summary>
        public const string Seal = "Seal";
        /// <summary>
        /// Seal variant
        /// </summary>
        public const string SealVariant = "SealVariant";
        /// <summary>
        /// Seal's supplier
        /// </summary>
        public const string SealSupplier = "SealSupplier";
        /// <summary>
        /// Seal's supplier#
        /// </summary>
        public const string SealSupplierNr = "SealSupplierNr";
        /// <summary>
        /// Seal's manufacturer
        /// </summary>
        public const string SealManufacturer = "SealManufacturer";
        /// <summary>
        /// Seal's manufacturer#
        /// </summary>
        public const string SealManufacturerNr = "SealManufacturerNr";
        /// <summary>
        /// Seal internal#
        /// </summary>
        public const string SealInternalNr = "SealInternalNr";
        /// <summary>
        /// Seal ERP#
        /// </summary>
        public const string SealERPNr = "SealERPNr";
        /// <summary>
        /// Cavity size of Seal
        /// </summary>
        public const string SealCavitySize = "SealCavitySize";
        /// <summary>
        /// Seal diameter
        /// </summary>
        public const string SealDiameter = "SealDiameter";
        /// <summary>
        /// Plug#
        /// </summary>
        public const string Plug = "Plug";
        /// <summary>
        /// Plug variant
        /// </summary>
        public const string PlugVariant = "PlugVariant";
        /// <summary>
        /// Plug supplier
        /// </summary>
        public const string PlugSupplier = "PlugSupplier";
        /// <summary>
        /// Plug supplier#
        /// </summary>
        public const string PlugSupplierNr = "PlugSupplierNr";
        /// <summary>
        /// Plug manufacturer
        /// </summary>
        public const string PlugManufacturer = "PlugManufacturer";
        /// <summary>
        /// Plug manufacturer#
        /// </summary>
        public const string PlugManufacturerNr = "PlugManufacturerNr";
        /// <summary>
        /// Plug internal#
        /// </summary>
        public const string PlugInternalNr = "PlugInternalNr";
        /// <summary>
        /// Plug ERP#
        /// </summary>
        public const string PlugERPNr = "PlugERPNr";
        /// <summary>
        /// Plug cavity size
        /// </summary>
        public const string PlugCavitySize = "PlugCavitySize";

        /// <summary>
        /// UnTwisted wire part from
        /// </summary>
        public const string UnTwistedFrom = "UnTwistedFrom";
        /// <summary>
        /// UnTwisted wire part to
        /// </summary>
        public const string UnTwistedTo = "UnTwistedTo";

        /// <summary>
        /// Non Covered wire part from
        /// </summary>
        public const string NonCoveredWireFrom = "NonCoveredWireFrom";
        /// <summary>
        /// Non Covered wire part to
        /// </summary>
        public const string NonCoveredWireTo = "NonCoveredWireTo";

        /// <summary>
        /// Non Covered Twisted from
        /// </summary>
        public const string NonCoveredTwistedFrom = "NonCoveredTwistedFrom";
        /// <summary>
        /// Non Covered Twisted to
        /// </summary>
        public const string NonCoveredTwistedTo = "NonCoveredTwistedTo";

        /// <summary>
        /// Residual length FROM
        /// </summary>
        public const string ResidualLengthFrom = "ResidualLengthFrom";
        /// <summary>
        /// Residual length TO
        /// </summary>
        public const string ResidualLengthTo = "ResidualLengthTo";

        /// <summary>
        /// Covered, twisted length FROM
        /// </summary>
        public const string ResidualTwistedFrom = "ResidualTwistedFrom";
        /// <summary>
        /// Covered, twisted length TO
        /// </summary>
        public const string ResidualTwistedTo = "ResidualTwistedTo";

        /// <summary>
        /// Parent bundle(s)
        /// </summary>
        public const string ParentBundles = "ParentBundles";
        /// <summary>
        /// Cavity size of pin
        /// </summary>
        public const string PinCavitySize = "PinCavitySize";
        /// <summary>
        /// Full description of pin from
        /// </summary>
        public const string PinFromFullDescription = "PinFromFullDescription";
        /// <summary>
        /// Binding from in connector
        /// </summary>
        public const string PinFrom = "PinFrom";
        /// <summary>
        /// Cavity size of pin from
        /// </summary>
        public const string PinCavitySizeFrom = "PinCavitySizeFrom";
        /// <summary>
        /// Pin designation from
        /// </summary>
        public const string PinDesignationFrom = "PinDesignationFrom";
        /// <summary>
        /// Pin point designation from
        /// </summary>
        public const string PinConnectionPointDesignationFrom = "PinConnectionPointDesignationFrom";
        /// <summary>
        /// Pin plug side from
        /// </summary>
        public const string PinPlugDTFrom = "PinPlugDTFrom";
        /// <summary>
        /// Contact coil index from
        /// </summary>
        public const string ContactCoilIndexFrom = "ContactCoilIndexFrom";
        /// <summary>
        /// Pin level from
        /// </summary>
        public const string PinLevelFrom = "PinLevelFrom";
        /// <summary>
        /// Full description of pin to
        /// </summary>
        public const string PinToFullDescription = "PinToFullDescription";
        /// <summary>
        /// Pin in connector to
        /// </summary>
        public const string PinTo = "PinTo";
        /// <summary>
        /// Cavity size of pin to
        /// </summary>
        public const string PinCavitySizeTo = "PinCavitySizeTo";
        /// <summary>
        /// Pin designation to
        /// </summary>
        public const string PinDesignationTo = "PinDesignationTo";
        /// <summary>
        /// Pin point designation To
        /// </summary>
        public const string PinConnectionPointDesignationTo = "PinConnectionPointDesignationTo";
        /// <summary>
        /// Pin plug side digit to
        /// </summary>
        public const string PinPlugDTTo = "PinPlugDTTo";
        /// <summary>
        /// Contact coil index to
        /// </summary>
        public const string ContactCoilIndexTo = "ContactCoilIndexTo";
        /// <summary>
        /// Pin level to
        /// </summary>
        public const string PinLevelTo = "PinLevelTo";
        /// <summary>
        /// Connector for starting point of wire
        /// </summary>
        public const string ConnectorFrom = "ConnectorFrom";
        /// <summary>
        /// Connector for starting point of wire without structure eg. SealConnector1 ,               SealConnector2
        /// </summary>
        public const string ConnectorFromWithoutStructure = "ConnectorFromWithoutStructure";
        /// <summary>
        /// Connector for starting point of wire Supplier
        /// </summary>
        public const string ConnectorFromSupplier = "ConnectorFromSupplier";
        /// <summary>
        /// Connector for starting point of wire Supplier#
        /// </summary>
        public const string ConnectorFromSupplierNr = "ConnectorFromSupplierNr";
        /// <summary>
        /// Connector for starting point of wire Manufacturer
        /// </summary>
        public const string ConnectorFromManufacturer = "ConnectorFromManufacturer";
        /// <summary>
        /// Connector for starting point of wire Manufacturer#
        /// </summary>
        public const string ConnectorFromManufacturerNr = "ConnectorFromManufacturerNr";
        /// <summary>
        /// Connector for starting point of wire Internal#
        /// </summary>
        public const string ConnectorFromInternalNr = "ConnectorFromInternalNr";
        /// <summary>
        /// Connector for starting point of wire ERP#
        /// </summary>
        public const string ConnectorFromERPNr = "ConnectorFromERPNr";
        /// <summary>
        /// Connector for end point of wire
        /// </summary>
        public const string ConnectorTo = "ConnectorTo";
        /// <summary>
        /// Connector for end point of wire without structure eg.  SealConnector1 ,          SealConnector2
        /// </summary>
        public const string ConnectorToWithoutStructure = "ConnectorToWithoutStructure";
        /// <summary>
        /// Connector for end point of wire  Supplier
        /// </summary>
        public const string ConnectorToSupplier = "ConnectorToSupplier";
        /// <summary>
        /// Connector for end point of wire Supplier#
        /// </summary>
        public const string ConnectorToSupplierNr = "ConnectorToSupplierNr";
        /// <summary>
        /// Connector for end point of wire Manufacturer
        /// </summary>
        public const string ConnectorToManufacturer = "ConnectorToManufacturer";
        /// <summary>
        /// Connector for end point of wire Manufacturer#
        /// </summary>
        public const string ConnectorToManufacturerNr = "ConnectorToManufacturerNr";
        /// <summary>
        /// Connector for end point of wire Internal#
        /// </summary>
        public const string ConnectorToInternalNr = "ConnectorToInternalNr";
        /// <summary>
        /// Connector for end point of wire ERP#
        /// </summary>
        public const string ConnectorToERPNr = "ConnectorToERPNr";
        /// <summary>
        ///  Wire terminal type for starting point of wire
        /// </summary>
        public const string WireTerminalFrom = "TerminatorFrom";
        /// <summary>
        /// Wire terminal variant of from tag
        /// </summary>
        public const string WireTerminalFromVariant = "TerminatorFromVariant";
        /// <summary>
        /// Wire terminal type for starting point of wire Supplier
        /// </summary>
        public const string WireTerminalFromSupplier = "TerminatorFromSupplier";
        /// <summary>
        /// Wire terminal type for starting point of wire Supplier#
        /// </summary>
        public const string WireTerminalFromSupplierNr = "TerminatorFromSupplierNr";
        /// <summary>
        /// Wire terminal type for starting point of wire Manufacturer
        /// </summary>
        public const string WireTerminalFromManufacturer = "WireTerminalFromManufacturer";
        /// <summary>
        /// Wire terminal type for starting point of wire Manufacturer#
        /// </summary>
        public const string WireTerminalFromManufacturerNr = "WireTerminalFromManufacturerNr";
        /// <summary>
        /// Wire terminal type for starting point of wire Internal#
        /// </summary>
        public const string WireTerminalFromInternalNr = "TerminatorFromInternalNr";
        /// <summary>
        /// Wire terminal type for starting point of wire ERP#
        /// </summary>
        public const string WireTerminalFromERPNr = "TerminatorFromERPNr";
        /// <summary>
        /// Wire terminal type for end point of wire
        /// </summary>
        public const string WireTerminalTo = "TerminatorTo";

        /// <summary>
        /// Wire terminal variant of to tag
        /// </summary>
        public const string WireTerminalToVariant = "TerminatorToVariant";
        /// <summary>
        /// Wire terminal type for end point of wire Supplier
        /// </summary>
        public const string WireTerminalToSupplier = "TerminatorToSupplier";
        /// <summary>
        /// Wire terminal type for end point of wire Supplier#
        /// </summary>
        public const string WireTerminalToSupplierNr = "TerminatorToSupplierNr";
        /// <summary>
        /// Wire terminal type for end point of wire Manufacturer
        /// </summary>
        public const string WireTerminalToManufacturer = "WireTerminalToManufacturer";
        /// <summary>
        /// Wire terminal type for end point of wire Manufacturer#
        /// </summary>
        public const string WireTerminalToManufacturerNr = "WireTerminalToManufacturerNr";
        /// <summary>
        /// Wire terminal type for end point of wire Internal#
        /// </summary>
        public const string WireTerminalToInternalNr = "TerminatorToInternalNr";
        /// <summary>
        /// Wire terminal type for end point of wire ERP#
        /// </summary>
        public const string WireTerminalToERPNr = "TerminatorToERPNr";
        /// <summary>
        /// Applicator type
        /// </summary>
        public const string ApplicatorFrom = "ApplicatorFrom";
        /// <summary>
        /// Applicator variant
        /// </summary>
        public const string ApplicatorFromVariant = "ApplicatorFromVariant";
        /// <summary>
        /// Applicator ID
        /// </summary>
        public const string ApplicatorIDFrom = "ApplicatorIDFrom";
        /// <summary>
        /// Applicator Tool options
        /// </summary>
        public const string ApplicatorToolOptionsFrom = "ApplicatorToolOptionsFrom";
        /// <summary>
        /// Applicator crimp force
        /// </summary>
        public const string ApplicatorCrimpForceFrom = "ApplicatorCrimpForceFrom";
        /// <summary>
        /// Applicator type
        /// </summary>
        public const string ApplicatorTo = "ApplicatorTo";
        /// <summary>
        /// Applicator variant
        /// </summary>
        public const string ApplicatorToVariant = "ApplicatorToVariant";
        /// <summary>
        /// Applicator ID
        /// </summary>
        public const string ApplicatorIDTo = "ApplicatorIDTo";
        /// <summary>
        /// Applicator Tool options
        /// </summary>
        public const string ApplicatorToolOptionsTo = "ApplicatorToolOptionsTo";
        /// <summary>
        /// Applicator crimp force
        /// </summary>
        public const string ApplicatorCrimpForceTo = "ApplicatorCrimpForceTo";
        /// <summary>
        /// Seal type for start point of wire
        /// </summary>
        public const string SealFrom = "SealFrom";
        /// <summary>
        /// Seal variant of from tag
        /// </summary>
        public const string SealFromVariant = "SealFromVariant";
        /// <summary>
        /// Seal type for start point of wire Supplier
        /// </summary>
        public const string SealFromSupplier = "SealFromSupplier";
        /// <summary>
        /// Seal type for start point of wire Supplier #
        /// </summary>
        public const string SealFromSupplierNr = "SealFromSupplierNr";
        /// <summary>
        /// Seal type for start point of wire Manufacturer
        /// </summary>
        public const string SealFromManufacturer = "SealFromManufacturer";
        /// <summary>
        /// Seal type for start point of wire Manufacturer#
        /// </summary>
        public const string SealFromManufacturerNr = "SealFromManufacturerNr";
        /// <summary>
        /// Seal type for start point of wire Internal#
        /// </summary>
        public const string SealFromInternalNr = "SealFromInternalNr";
        /// <summary>
        /// Seal type for start point of wire ERP#
        /// </summary>
        public const string SealFromERPNr = "SealFromERPNr";
        /// <summary>
        /// Seal type for end point of wire
        /// </summary>
        public const string SealTo = "SealTo";
        /// <summary>
        /// Seal variant of to tag
        /// </summary>
        public const string SealToVariant = "SealToVariant";
        /// <summary>
        /// Seal type for end point of wire Supplier
        /// </summary>
        public const string SealToSupplier = "SealToSupplier";
        /// <summary>
        /// Seal type for end point of wire Supplier#
        /// </summary>
        public const string SealToSupplierNr = "SealToSupplierNr";
        /// <summary>
        /// Seal type for end point of wire Manufacturer
        /// </summary>
        public const string SealToManufacturer = "SealToManufacturer";
        /// <summary>
        /// Seal type for end point of wire Manufacturer#
        /// </summary>
        public const string SealToManufacturerNr = "SealToManufacturerNr";
        /// <summary>
        /// Seal type for end point of wire Internal#
        /// </summary>
        public const string SealToInternalNr = "SealToInternalNr";
        /// <summary>
        /// Seal type for end point of wire ERP#
        /// </summary>
        public const string SealToERPNr = "SealToERPNr";
        /// <summary>
        /// Wire length stripped
        /// </summary>
        public const string StripLength = "StripLength";
        /// <summary>
        /// Wire length stripped from point
        /// </summary>
        public const string StripLengthFrom = "StripLengthFrom";
        /// <summary>
        /// Wire length stripped to point
        /// </summary>
        public const string StripLengthTo = "StripLengthTo";
        /// <summary>
        /// Wire stripped from wire termination
        /// </summary>
        public const string ConnectorAddOnLengthFrom = "ConnectorAddOnLengthFrom";
        /// <summary>
        /// Wire stripped to wire termination
        /// </summary>
        public const string ConnectorAddOnLengthTo = "ConnectorAddOnLengthTo";
        /// <summary>
        /// Connector coating of the wire
        /// </summary>
        public const string Coating = "Coating";

        /// <summary>
        /// Connector coating of wire length
        /// </summary>
        public const string CoatingLength = "CoatingLength";

        /// <summary>
        /// Connector coating of wire material
        /// </summary>
        public const string CoatingMaterial = "CoatingMaterial";

        /// <summary>
        /// Connector coating of wire length from point
        /// </summary>
        public const string CoatingFrom = "CoatingFrom";
        /// <summary>
        /// Connector coating of wire length from point
        /// </summary>
        public const string CoatingLengthFrom = "CoatingLengthFrom";
        /// <summary>
        /// Connector coating of wire material from point
        /// </summary>
        public const string CoatingMaterialFrom = "CoatingMaterialFrom";
        /// <summary>
        /// Connector coating of wire length to point
        /// </summary>
        public const string CoatingTo = "CoatingTo";
        /// <summary>
        /// Connector coating of wire length to point
        /// </summary>
        public const string CoatingLengthTo = "CoatingLengthTo";
        /// <summary>
        /// Connector coating of wire material to point
        /// </summary>
        public const string CoatingMaterialTo = "CoatingMaterialTo";
        /// <summary>
        /// Twisted wire
        /// </summary>
        public const string WireTwisted = "WireTwisted";
        /// <summary>
        /// Length of twisted wire
        /// </summary>
        public const string TwistedLength = "TwistedLength";
        /// <summary>
        /// Code for specific manufacturing process of wire
        /// </summary>
        public const string MaterialCode = "MaterialCode";
        /// <summary>
        /// Imprint
        /// </summary>
        public const string Imprint = "Imprint";
        /// <summary>
        /// internal code for wire strands
        /// </summary>
        public const string WireStrands = "WireStrands";
        /// <summary>
        /// Overlap ratio
        /// </summary>
        public const string OverlapRatio = "OverlapRatio";
        /// <summary>
        /// Overlap length
        /// </summary>
        public const string OverlapLength = "OverlapLength";
        /// <summary>
        /// Non zero number of specific object in BOM
        /// </summary>
        public const string Count = "Count";
        /// <summary>
        /// Non zero number of specific object in BOM. The value is different to Count only when MinimumOrderQuantity is set Eg Amount=MinimumOrderQuantity      Count=0
        /// </summary>
        public const string Amount = "Amount";
        /// <summary>
        /// Amount of component to order  =  Amount     or     ( Amount - Stock) 
        /// </summary>
        public const string ToOrder = "ToOrder";
        /// <summary>
        /// Program version from the last saved filename. e.g. Harness proD 1.00.266
        /// </summary>
        public const string DocumentRevision = "DocumentRevision";

        /// <summary>
        /// Document description
        /// </summary>
        public const string DocumentDescription = "DocumentDescription";
        /// <summary>
        /// Wire name
        /// </summary>
        public const string WireName = "WireName";
        /// <summary>
        /// Specification option
        /// </summary>
        public const string Option = "Option";

        /// <summary>
        /// Alternate parts
        /// </summary>
        public const string AlternateParts = "AlternateParts";

        /// <summary>
        /// Variant
        /// </summary>
        public const string Variant = "Variant";

        /// <summary>
        /// Name of cable, where wire part of
        /// </summary>
        public const string ParentCable = "ParentCable";

        /// <summary>
        /// Name of Supplier cable, where wire part of
        /// </summary>
        public const string ParentCableSupplier = "ParentCableSupplier";

        /// <summary>
        /// Supplier# of cable, where wire part of
        /// </summary>
        public const string ParentCableSupplierNr = "ParentCableSupplierNr";

        /// <summary>
        /// Name of  cable's Manufacturer, where wire part of
        /// </summary>
        public const string ParentCableManufacturer = "ParentCableManufacturer";

        /// <summary>
        /// Manufacturer# of cable, where wire part of
        /// </summary>
        public const string ParentCableManufacturerNr = "ParentCableManufacturerNr";

        /// <summary>
        /// Internal# cable, where wire part of
        /// </summary>
        public const string ParentCableInternalNr = "ParentCableInternalNr";

        /// <summary>
        /// ERP# cable, where wire part of
        /// </summary>
        public const string ParentCableERPNr = "ParentCableERPNr";

        /// <summary>
        /// Cost per item
        /// </summary>
        public const string CostItem = "CostItem";

        /// <summary>
        /// Cost unit for conversion between e.g. Meter and item
        /// </summary>
        public const string CostUnit = "CostUnit";

        /// <summary>
        /// Weight per item
        /// </summary>
        public const string WeightItem = "WeightItem";

        /// <summary>
        /// Cost unit for conversion between e.g. grams and  kilograms , lots   or NULL
        /// </summary>
        public const string WeightUnit = "WeightUnit";

        /// <summary>
        /// thickness of the tape
        /// </summary>
        public const string Thickness = "Thickness";

        /// <summary>
        /// Overlap of the tape
        /// </summary>
        public const string FillRation = "FillRation";

        /// <summary>
        /// Position in x axis
        /// </summary>
        public const string PositionX = "PositionX";

        /// <summary>
        /// Position in y axis
        /// </summary>
        public const string PositionY = "PositionY";

        /// <summary>
        /// Position in z axis
        /// </summary>
        public const string PositionZ = "PositionZ";

        /// <summary>
        /// Roration in x axis
        /// </summary>
        public const string PositionRX = "PositionRX";

        /// <summary>
        /// Rotation in y axis
        /// </summary>
        public const string PositionRY = "PositionRY";

        /// <summary>
        /// Rotation in z axis
        /// </summary>
        public const string PositionRZ = "PositionRZ";

        /// <summary>
        /// Total cost
        /// </summary>
        public const string TotalCost = "TotalCost";

        /// <summary>
        /// Total cost without rounding
        /// </summary>
        public const string TotalCostRaw = "TotalCostRaw";

        /// <summary>
        /// Total weight
        /// </summary>
        public const string TotalWeight = "TotalWeight";

        /// <summary>
        /// Lead time
        /// </summary>
        public const string LeadTime = "LeadTime";

        /// <summary>
        /// Manufacturing color
        /// </summary>
        public const string ManufacturingColor = "ManufacturingColor";

        /// <summary>
        /// Minimum order quantity
        /// </summary>
        public const string MinimumOrderQuantity = "MinimumOrderQuantity";

        /// <summary>
        /// Temperature
        /// </summary>
        public const string Temperature = "Temperature";

        /// <summary>
        /// Total Lead time
        /// </summary>
        public const string TotalLeadTime = "TotalLeadTime";

        /// <summary>
        /// Diameter interval
        /// </summary>
        public const string DiameterInterval = "DiameterInterval";

        /// <summary>
        /// Diameter
        /// </summary>
        public const string Diameter = "Diameter";

        /// <summary>
        /// Density
        /// </summary>
        public const string Density = "Density";

        /// <summary>
        /// Shrink diameter
        /// </summary>
        public const string ShrinkDiameter = "ShrinkDiameter";

        /// <summary>
        /// Length correction
        /// </summary>
        public const string LengthCorrection = "LengthCorrection";

        /// <summary>
        /// Crossing
        /// </summary>
        public const string Crossing = "Crossing";

        /// <summary>
        /// Width
        /// </summary>
        public const string Width = "Width";

        /// <summary>
        /// Max diameter
        /// </summary>
        public const string MaxDiameter = "MaxDiameter";

        /// <summary>
        /// Label name (manufacture)
        /// </summary>
        public const string LabelName = "LabelName";

        /// <summary>
        /// Label text (manufacture)
        /// </summary>
        public const string LabelText = "LabelText";

        /// <summary>
        /// Rated current
        /// </summary>
        public const string RatedCurrent = "RatedCurrent";

        /// <summary>
        /// Time to respond
        /// </summary>
        public const string TimeToRespond = "TimeToRespond";

        /// <summary>
        /// Power consumption W
        /// </summary>
        public const string PowerConsumption = "PowerConsumption";

        /// <summary>
        /// Max voltage
        /// </summary>
        public const string MaxVoltage = "MaxVoltage";

        /// <summary>
        /// Capacity
        /// </summary>
        public const string Capacity = "Capacity";

        /// <summary>
        /// Resistance
        /// </summary>
        public const string Resistance = "Resistance";

        /// <summary>
        /// Power dissipation
        /// </summary>
        public const string PowerDissipation = "PowerDissipation";

        /// <summary>
        /// P8000 IR String
        /// </summary>
        public const string P8FullDT = "P8FullDT";

        /// <summary>
        /// P8000 IR Original String
        /// </summary>
        public const string P8DisplayedDT = "P8DisplayedDT";

        /// <summary>
        /// P8000 IR Function text
        /// </summary>
        public const string P8FunctionText = "P8FunctionText";

		/// <summary>
		/// WireCableRoute counter
		/// </summary>
		[NonUserTranslated]
		public const string WCRCounter = "WcrCounter";

        /// <summary>
        /// Project of report
        /// </summary>
        public const string Project = "Project";

        /// <summary>
        /// Document that the report is written on
        /// </summary>
        public const string Document = "Document";

        /// <summary>
        /// Endless imprintable
        /// </summary>
        [NonUserTranslated]
        public const string EndlessImprintable = "EndlessImprintable";

		/// <summary>
		/// Position of the object on the annotation's line
		/// </summary>
		public const string RasterPosition = "RasterPosition";
        /// <summary>
        /// Value of printing pattern from library function-group.
        /// </summary>
        public const string Pattern = "Pattern";
        /// <summary>
        /// BOM number of object.
        /// </summary>
        public const string BomNo = "BomNo";
        /// <summary>
        /// BOM number of object.
        /// </summary>
        public const string RowNr = "RowNr";
        /// <summary>
        /// User-defined BOM number.
        /// </summary>
        [NonUserTranslated]
        public const string BomNoUserDefined = "BomNoUserDefined";

        /// <summary>
        /// Stripped parent object.
        /// </summary>
        public const string PartOf = "PartOf";

        /// <summary>
        /// Stripped parent object ID.
        /// </summary>
        [NonUserTranslated]
        public const string PartOfID = "PartOfID";


        /// <summary>
        /// Library name
        /// </summary>
        [NonUserTranslated]
        [Obsolete("Valid before HpD 2.9.1")]
        public const string LibName = "LibName";
    }
}
