using QUADATO.Harness.API.Common.Enums;
using Hpd = QUADATO.Harness.StdProviders;
using HPromise = QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.API.Common
{
    /// <summary>
    /// Constants that define user defined properties name.
    /// </summary>
    public class Constants
    {
        #region List Limited

        /// <summary>
        /// Project info project number.
        /// </summary>
        public const string ProjectColumnName = "Project";
        /// <summary>
        /// Project info file name.
        /// </summary>
        public const string DocumentColumnName = "Document";
        /// <summary>
        /// Project info vaiant number.
        /// </summary>
        public const string VariantColumnName = "Variant";
        /// <summary>
        /// Harness ID.
        /// </summary>
        public const string HarnessIDColumnName = "HarnessID";
        /// <summary>
        /// Assembly ERP part number.
        /// </summary>
        public const string WireHarnessErpNumberColumnName = "WireHarnessErpNumber";
        /// <summary>
        /// Assembly part number.
        /// </summary>
        public const string WireHarnessPartNumberColumnName = "WireHarnessPartNumber";
        /// <summary>
        /// Assembly description.
        /// </summary>
        public const string WireHarnessDescriptionColumnName = "WireHarnessDescription";

        /// <summary>
        /// Cable unit ID.
        /// </summary>
        public const string CableUnitIDColumnName = "CableUnitID";
        /// <summary>
        /// Cable unit ERP part number.
        /// </summary>
        public const string CableUnitErpNumberColumnName = "CableUnitErpNumber";
        /// <summary>
        /// Cable unit part number.
        /// </summary>
        public const string CableUnitPartNumberColumnName = "CableUnitPartNumber";
        /// <summary>
        /// Cable unit description.
        /// </summary>
        public const string CableUnitDescriptionColumnName = "CableUnitDescription";

        #endregion

        #region List Pin

        /// <summary>
        /// From pin full designation name.
        /// </summary>
        public const string PinFromFullDescriptionColumnName = "PinFromFullDescription";
        /// <summary>
        /// From pin name.
        /// </summary>
        public const string PinFromColumnName = "PinFrom";
        /// <summary>
        /// From pin designation name.
        /// </summary>
        public const string PinDesignationFromColumnName = "PinDesignationFrom";
        /// <summary>
        /// From pin attribute name.
        /// </summary>
        public const string PinConnectionPointDesignationFromColumnName = "PinConnectionPointDesignationFrom";
        /// <summary>
        /// From pin TLD.
        /// </summary>
        public const string TerminalLevelDesignationFromColumnName = "TerminalLevelDesignationFrom";
        /// <summary>
        /// From pin device position.
        /// </summary>
        public const string TerminalDevicePositionFromColumnName = "TerminalDevicePositionFrom";
        /// <summary>
        /// From pin plug bottom label.
        /// </summary>
        public const string PinPlugDTFromColumnName = "PinPlugDTFrom";

        /// <summary>
        /// From pin level.
        /// </summary>
        public const string PinLevelFromColumnName = "PinLevelFrom";

        //To internal use only.
        /// <summary>
        /// To pin terminal device position.
        /// </summary>
        public const string TerminalDevicePositionColumnName = "TerminalDevicePosition";
        /// <summary>
        /// To pin terminal level designation.
        /// </summary>
        public const string TerminalLevelDesignationColumnName = "TerminalLevelDesignation";
        /// <summary>
        /// From and to cavity size.
        /// </summary>
        public const string PinCavitySizeColumnName = "PinCavitySize";

        #endregion

        #region List Cable

        /// <summary>
        /// Wire internal name.
        /// </summary>
        public const string WireNameColumnName = "WireName";

        /// <summary>
        /// Wire supplier name.
        /// </summary>
        public const string SupplierCompanyColumnName = "SupplierCompany";
        /// <summary>
        /// Wire supplier part number.
        /// </summary>
        public const string SupplierNrColumnName = "SupplierNr";
        /// <summary>
        /// Wire manufacturer name.
        /// </summary>
        public const string ManufacturerCompanyColumnName = "ManufacturerCompany";
        /// <summary>
        /// Wire manufacturer part number.
        /// </summary>
        public const string ManufacturerNrColumnName = "ManufacturerNr";
        /// <summary>
        /// Wire internal part number.
        /// </summary>
        public const string InternalNrColumnName = "InternalNr";
        /// <summary>
        /// Wire ERP part number.
        /// </summary>
        public const string ERPNrColumnName = "ERPNr";
        /// <summary>
        /// Cable imprint.
        /// </summary>
        public const string ImprintColumnName = "Imprint";
        /// <summary>
        /// Cable label name.
        /// </summary>
        public const string LabelNameColumnName = "LabelName";
        /// <summary>
        /// Cable label text.
        /// </summary>
        public const string LabelTextColumnName = "LabelText";
        /// <summary>
        /// Wire insulation.
        /// </summary>
        public const string InsulationColumnName = "Insulation";

        /// <summary>
        /// Wire parent cable.
        /// </summary>
        public const string ParentCableColumnName = "ParentCable";
        /// <summary>
        /// Wire parent cable supplier.
        /// </summary>
        public const string ParentCableSupplierColumnName = "ParentCableSupplier";
        /// <summary>
        /// Wire parent cable supplier part number.
        /// </summary>
        public const string ParentCableSupplierNrColumnName = "ParentCableSupplierNr";
        /// <summary>
        /// Wire parent cable manufacturer.
        /// </summary>
        public const string ParentCableManufacturerColumnName = "ParentCableManufacturer";
        /// <summary>
        /// Wire parent cable manufacturer part number.
        /// </summary>
        public const string ParentCableManufacturerNrColumnName = "ParentCableManufacturerNr";
        /// <summary>
        /// Wire parent cable internal part number.
        /// </summary>
        public const string ParentCableInternalNrColumnName = "ParentCableInternalNr";
        /// <summary>
        /// Wire parent cable ERP part number.
        /// </summary>
        public const string ParentCableERPNrColumnName = "ParentCableERPNr";
        /// <summary>
        /// Wire parent cable outside diameter.
        /// </summary>
        public const string OutsideDiameterColumnName = "OutsideDiameter";
        /// <summary>
        /// Wire parent cable core diameter.
        /// </summary>
        public const string CoreDiameterColumnName = "CoreDiameter";
        /// <summary>
        /// Wire parent cable material code.
        /// </summary>
        public const string MaterialCodeColumnName = "MaterialCode";

        /// <summary>
        /// Wire parent assembly.
        /// </summary>
        public const string ParentAssemblyColumnName = "ParentAssembly";
        /// <summary>
        /// Wire parent assembly supplier.
        /// </summary>
        public const string ParentAssemblySupplierColumnName = "ParentAssemblySupplier";
        /// <summary>
        /// Wire parent assembly supplier part number.
        /// </summary>
        public const string ParentAssemblySupplierNrColumnName = "ParentAssemblySupplierNr";
        /// <summary>
        /// Wire parent assembly manufacturer.
        /// </summary>
        public const string ParentAssemblyManufacturerColumnName = "ParentAssemblyManufacturer";
        /// <summary>
        /// Wire parent assembly manufacturer part number.
        /// </summary>
        public const string ParentAssemblyManufacturerNrColumnName = "ParentAssemblyManufacturerNr";
        /// <summary>
        /// Wire parent assembly internal part number.
        /// </summary>
        public const string ParentAssemblyInternalNrColumnName = "ParentAssemblyInternalNr";
        /// <summary>
        /// Wire parent assembly ERP part number.
        /// </summary>
        public const string ParentAssemblyERPNrColumnName = "ParentAssemblyERPNr";

        /// <summary>
        /// Library name.
        /// </summary>
        public const string LibNameColumnName = "LibName";
        /// <summary>
        /// Library variant.
        /// </summary>
        public const string LibVariantColumnName = "LibVariant";
        /// <summary>
        /// Library version.
        /// </summary>
        public const string LibVersionColumnName = "LibVersion";

        /// <summary>
        /// Part status.
        /// </summary>
        public const string PartStatusColumnName = "PartStatus";

        /// <summary>
        /// Cable unit length.
        /// </summary>
        public const string LengthColumnName = "Length";
        /// <summary>
        /// Stripe length.
        /// </summary>
        public const string StripLengthColumnName = "StripLength";
        /// <summary>
        /// Is wire twisted?
        /// </summary>
        public const string WireTwistedColumnName = "WireTwisted";

        /// <summary>
        /// Wire to connector.
        /// </summary>
        public const string ConnectorToColumnName = "ConnectorTo";
        /// <summary>
        /// Wire to connector without structure.
        /// </summary>
        public const string ConnectorToWithoutStructureColumnName = "ConnectorToWithoutStructure";
        /// <summary>
        /// Wire to connector supplier.
        /// </summary>
        public const string ConnectorToSupplierColumnName = "ConnectorToSupplier";
        /// <summary>
        /// Wire to connector supplier part number.
        /// </summary>
        public const string ConnectorToSupplierNrColumnName = "ConnectorToSupplierNr";
        /// <summary>
        /// Wire to connector manufacturer.
        /// </summary>
        public const string ConnectorToManufacturerColumnName = "ConnectorToManufacturer";
        /// <summary>
        /// Wire to connector manufacturer part number.
        /// </summary>
        public const string ConnectorToManufacturerNrColumnName = "ConnectorToManufacturerNr";
        /// <summary>
        /// Wire to connector internal part number.
        /// </summary>
        public const string ConnectorToInternalNrColumnName = "ConnectorToInternalNr";
        /// <summary>
        /// Wire to connector ERP part number.
        /// </summary>
        public const string ConnectorToERPNrColumnName = "ConnectorToERPNr";

        /// <summary>
        /// Wire to pin.
        /// </summary>
        public const string PinToFullDescriptionColumnName = "PinToFullDescription";
        /// <summary>
        /// Wire to pin name.
        /// </summary>
        public const string PinToColumnName = "PinTo";
        /// <summary>
        /// Wire to full designation name.
        /// </summary>
        public const string PinDesignationToColumnName = "PinDesignationTo";
        /// <summary>
        /// Wire to pin attribute name.
        /// </summary>
        public const string PinConnectionPointDesignationToColumnName = "PinConnectionPointDesignationTo";
        /// <summary>
        /// Wire to pin TLD.
        /// </summary>
        public const string TerminalLevelDesignationToColumnName = "TerminalLevelDesignationTo";
        /// <summary>
        /// Wire to pin device position.
        /// </summary>
        public const string TerminalDevicePositionToColumnName = "TerminalDevicePositionTo";
        /// <summary>
        /// Wire to pin bottom label.
        /// </summary>
        public const string PinPlugDTToColumnName = "PinPlugDTTo";

        /// <summary>
        /// Wire to pin level.
        /// </summary>
        public const string PinLevelToColumnName = "PinLevelTo";
        /// <summary>
        /// To pin cavity size.
        /// </summary>
        public const string PinCavitySizeToColumnName = "PinCavitySizeTo";

        /// <summary>
        /// Wire to from terminator.
        /// </summary>
        public const string TerminatorColumnName = "Terminator";
        /// <summary>
        /// Wire to from terminator variant.
        /// </summary>
        public const string TerminatorVariantColumnName = "TerminatorVariant";
        /// <summary>
        /// Wire to from terminator supplier.
        /// </summary>
        public const string TerminatorSupplierColumnName = "TerminatorSupplier";
        /// <summary>
        /// Wire to from terminator supplier part number.
        /// </summary>
        public const string TerminatorSupplierNrColumnName = "TerminatorSupplierNr";
        /// <summary>
        /// Wire to from terminator manufacturer.
        /// </summary>
        public const string WireTerminalManufacturerColumnName = "WireTerminalManufacturer";
        /// <summary>
        /// Wire to from terminator manufacturer part number.
        /// </summary>
        public const string WireTerminalManufacturerNrColumnName = "WireTerminalManufacturerNr";
        /// <summary>
        /// Wire to from terminator internal part number.
        /// </summary>
        public const string TerminatorInternalNrColumnName = "TerminatorInternalNr";
        /// <summary>
        /// Wire to from terminator ERP part number.
        /// </summary>
        public const string TerminatorERPNrColumnName = "TerminatorERPNr";
        /// <summary>
        /// Wire to from terminator material.
        /// </summary>
        public const string TerminatorMaterialColumnName = "TerminatorMaterial";
        /// <summary>
        /// Gets or sets if the terminator is displayed as Core Size or Cross Section.
        /// </summary>
        public const string TerminatorCoreSizeColumnName = "TerminatorCoreSize";
        /// <summary>
        /// Wire to from terminator outer diamter.
        /// </summary>
        public const string TerminatorOuterDiameterColumnName = "TerminatorOuterDiameter";

        /// <summary>
        /// Wire to from coating.
        /// </summary>
        public const string CoatingColumnName = "Coating";
        /// <summary>
        /// Wire to from coating length.
        /// </summary>
        public const string CoatingLengthColumnName = "CoatingLength";
        /// <summary>
        /// Wire to from coating material.
        /// </summary>
        public const string CoatingMaterialColumnName = "CoatingMaterial";

        /// <summary>
        /// Wire to from applicator.
        /// </summary>
        public const string ApplicatorColumnName = "Applicator";
        /// <summary>
        /// Wire to from applicator variant.
        /// </summary>
        public const string ApplicatorVariantColumnName = "ApplicatorVariant";
        /// <summary>
        /// Wire to from applicator ID.
        /// </summary>
        public const string ApplicatorIDColumnName = "ApplicatorID";
        /// <summary>
        /// Wire to from applicator crimp force.
        /// </summary>
        public const string ApplicatorCrimpForceColumnName = "ApplicatorCrimpForce";
        /// <summary>
        /// Wire to from applicator tool options.
        /// </summary>
        public const string ApplicatorToolOptionsColumnName = "ApplicatorToolOptions";

        /// <summary>
        /// Wire to from seal.
        /// </summary>
        public const string SealColumnName = "Seal";
        /// <summary>
        /// Wire to from seal variant.
        /// </summary>
        public const string SealVariantColumnName = "SealVariant";
        /// <summary>
        /// Wire to from seal supplier.
        /// </summary>
        public const string SealSupplierColumnName = "SealSupplier";
        /// <summary>
        /// Wire to from seal supplier part number.
        /// </summary>
        public const string SealSupplierNrColumnName = "SealSupplierNr";
        /// <summary>
        /// Wire to from seal manufacturer.
        /// </summary>
        public const string SealManufacturerColumnName = "SealManufacturer";
        /// <summary>
        /// Wire to from seal manufacturer part number.
        /// </summary>
        public const string SealManufacturerNrColumnName = "SealManufacturerNr";
        /// <summary>
        /// Wire to from seal internal part number.
        /// </summary>
        public const string SealInternalNrColumnName = "SealInternalNr";
        /// <summary>
        /// Wire to from seal ERP part number.
        /// </summary>
        public const string SealERPNrColumnName = "SealERPNr";
        /// <summary>
        /// Wire to from seal diameter.
        /// </summary>
        public const string SealDiameterColumnName = "SealDiameter";
        /// <summary>
        /// Wire to from seal cavity size.
        /// </summary>
        public const string SealCavitySizeColumnName = "SealCavitySize";

        /// <summary>
        /// Wire to from plug.
        /// </summary>
        public const string PlugColumnName = "Plug";
        /// <summary>
        /// Wire to from plug variant.
        /// </summary>
        public const string PlugVariantColumnName = "PlugVariant";
        /// <summary>
        /// Wire to from plug cavity size.
        /// </summary>
        public const string PlugCavitySizeColumnName = "PlugCavitySize";
        /// <summary>
        /// Wire to from plug supplier.
        /// </summary>
        public const string PlugSupplierColumnName = "PlugSupplier";
        /// <summary>
        /// Wire to from plug supplier part number.
        /// </summary>
        public const string PlugSupplierNrColumnName = "PlugSupplierNr";
        /// <summary>
        /// Wire to from plug manufacturer.
        /// </summary>
        public const string PlugManufacturerColumnName = "PlugManufacturer";
        /// <summary>
        /// Wire to from plug manufacturer part number.
        /// </summary>
        public const string PlugManufacturerNrColumnName = "PlugManufacturerNr";
        /// <summary>
        /// Wire to from plug internal part number.
        /// </summary>
        public const string PlugInternalNrColumnName = "PlugInternalNr";
        /// <summary>
        /// Wire to from plug ERP part number.
        /// </summary>
        public const string PlugERPNrColumnName = "PlugERPNr";

        /// <summary>
        /// Part lead time.
        /// </summary>
        public const string LeadTimeColumnName = "LeadTime";
        /// <summary>
        /// Cable manufacturing color.
        /// </summary>
        public const string ManufacturingColorColumnName = "ManufacturingColor";
        /// <summary>
        /// Wire minimum odred quantity.
        /// </summary>
        public const string MinimumOrderQuantityColumnName = "MinimumOrderQuantity";
        /// <summary>
        /// Wire tempreture.
        /// </summary>
        public const string TemperatureColumnName = "Temperature";
        /// <summary>
        /// Library wire display color.
        /// </summary>
        public const string DisplayColorColumnName = "DisplayColor";
        /// <summary>
        /// Library wire display stripe color.
        /// </summary>
        public const string DisplayStripeColorColumnName = "DisplayStripeColor";

        /// <summary>
        /// Part alternae parts.
        /// </summary>
        public const string AlternatePartsColumnName = "AlternateParts";
        /// <summary>
        /// Part option.
        /// </summary>
        public const string OptionColumnName = "Option";

        #endregion

        #region List Path

        /// <summary>
        /// Path type.
        /// </summary>
        public const string colPathTypeColumnName = "colPathType";
        /// <summary>
        /// Path lib variant.
        /// </summary>
        public const string colPathLibVariantColumnName = "colPathLibVariant";
        /// <summary>
        /// Path part number.
        /// </summary>
        public const string colPathPartNumberColumnName = "colPathPartNumber";
        /// <summary>
        /// Path name.
        /// </summary>
        public const string colPathNameColumnName = "colPathName";
        /// <summary>
        /// Path parent name.
        /// </summary>
        public const string colParentNameColumnName = "colParentName";
        /// <summary>
        /// Path length.
        /// </summary>
        public const string colPathLengthColumnName = "colPathLength";
        /// <summary>
        /// Path color.
        /// </summary>
        public const string colPathColorColumnName = "colPathColor";
        /// <summary>
        /// Path outer diameter.
        /// </summary>
        public const string colPathOuterDimColumnName = "colPathOuterDim";
        /// <summary>
        /// Path core size.
        /// </summary>
        public const string colPathCoreSizeColumnName = "colPathCoreSize";
        /// <summary>
        /// Pathe ERP part number.
        /// </summary>
        public const string colErpNumberColumnName = "colErpNumber";

        #endregion

        #region List FullCable

        /// <summary>
        /// Cable name.
        /// </summary>
        public const string CableNameColumnName = "CableName";

        /// <summary>
        /// Cable parent bundles.
        /// </summary>
        public const string ParentBundlesColumnName = "ParentBundles";

        /// <summary>
        /// Number of wire groups.
        /// </summary>
        public const string WireStrandsColumnName = "WireStrands";
        /// <summary>
        /// Definition of fitting type.
        /// </summary>
        public const string SeparationCodeColumnName = "SeparationCode";
        /// <summary>
        /// Electric class.
        /// </summary>
        public const string ElectricClassColumnName = "ElectricClass";

        /// <summary>
        /// From connector.
        /// </summary>
        public const string ConnectorFromColumnName = "ConnectorFrom";
        /// <summary>
        /// From connector wthout structure.
        /// </summary>
        public const string ConnectorFromWithoutStructureColumnName = "ConnectorFromWithoutStructure";
        /// <summary>
        /// From connector supplier.
        /// </summary>
        public const string ConnectorFromSupplierColumnName = "ConnectorFromSupplier";
        /// <summary>
        /// From connector supplier part number.
        /// </summary>
        public const string ConnectorFromSupplierNrColumnName = "ConnectorFromSupplierNr";
        /// <summary>
        /// From connector manufacturer.
        /// </summary>
        public const string ConnectorFromManufacturerColumnName = "ConnectorFromManufacturer";
        /// <summary>
        /// From connector manufacturer part number.
        /// </summary>
        public const string ConnectorFromManufacturerNrColumnName = "ConnectorFromManufacturerNr";
        /// <summary>
        /// From connector internal part number.
        /// </summary>
        public const string ConnectorFromInternalNrColumnName = "ConnectorFromInternalNr";
        /// <summary>
        /// From connector ERP part number.
        /// </summary>
        public const string ConnectorFromERPNrColumnName = "ConnectorFromERPNr";

        /// <summary>
        /// From terminator.
        /// </summary>
        public const string TerminatorFromColumnName = "TerminatorFrom";
        /// <summary>
        /// From terminator variant.
        /// </summary>
        public const string TerminatorFromVariantColumnName = "TerminatorFromVariant";
        /// <summary>
        /// From terminator supplier.
        /// </summary>
        public const string TerminatorFromSupplierColumnName = "TerminatorFromSupplier";
        /// <summary>
        /// From terminator supplier part number.
        /// </summary>
        public const string TerminatorFromSupplierNrColumnName = "TerminatorFromSupplierNr";
        /// <summary>
        /// From terminator manufacturer.
        /// </summary>
        public const string WireTerminalFromManufacturerColumnName = "WireTerminalFromManufacturer";
        /// <summary>
        /// From terminator manufacturer part number.
        /// </summary>
        public const string WireTerminalFromManufacturerNrColumnName = "WireTerminalFromManufacturerNr";
        /// <summary>
        /// From terminator internal part number.
        /// </summary>
        public const string TerminatorFromInternalNrColumnName = "TerminatorFromInternalNr";
        /// <summary>
        /// From terminator ERP part number.
        /// </summary>
        public const string TerminatorFromERPNrColumnName = "TerminatorFromERPNr";

        /// <summary>
        /// From cable coating.
        /// </summary>
        public const string CoatingFromColumnName = "CoatingFrom";
        /// <summary>
        /// From cable coating length.
        /// </summary>
        public const string CoatingLengthFromColumnName = "CoatingLengthFrom";
        /// <summary>
        /// From cable coating mateiral.
        /// </summary>
        public const string CoatingMaterialFromColumnName = "CoatingMaterialFrom";

        /// <summary>
        /// From applicator.
        /// </summary>
        public const string ApplicatorFromColumnName = "ApplicatorFrom";
        /// <summary>
        /// From applicator variant.
        /// </summary>
        public const string ApplicatorFromVariantColumnName = "ApplicatorFromVariant";
        /// <summary>
        /// From applicator ID.
        /// </summary>
        public const string ApplicatorIDFromColumnName = "ApplicatorIDFrom";
        /// <summary>
        /// From applicator crimp force.
        /// </summary>
        public const string ApplicatorCrimpForceFromColumnName = "ApplicatorCrimpForceFrom";
        /// <summary>
        /// From applicator tool options.
        /// </summary>
        public const string ApplicatorToolOptionsFromColumnName = "ApplicatorToolOptionsFrom";

        /// <summary>
        /// From seal.
        /// </summary>
        public const string SealFromColumnName = "SealFrom";
        /// <summary>
        /// From seal variant.
        /// </summary>
        public const string SealFromVariantColumnName = "SealFromVariant";
        /// <summary>
        /// From seal supplier.
        /// </summary>
        public const string SealFromSupplierColumnName = "SealFromSupplier";
        /// <summary>
        /// From seal supplier part number.
        /// </summary>
        public const string SealFromSupplierNrColumnName = "SealFromSupplierNr";
        /// <summary>
        /// From seal manufacturer.
        /// </summary>
        public const string SealFromManufacturerColumnName = "SealFromManufacturer";
        /// <summary>
        /// From seal manufacturer part number.
        /// </summary>
        public const string SealFromManufacturerNrColumnName = "SealFromManufacturerNr";
        /// <summary>
        /// From seal internal part number.
        /// </summary>
        public const string SealFromInternalNrColumnName = "SealFromInternalNr";
        /// <summary>
        /// From seal ERP part number.
        /// </summary>
        public const string SealFromERPNrColumnName = "SealFromERPNr";

        /// <summary>
        /// From connector add on length.
        /// </summary>
        public const string ConnectorAddOnLengthFromColumnName = "ConnectorAddOnLengthFrom";
        /// <summary>
        /// From cable unit strip length.
        /// </summary>
        public const string StripLengthFromColumnName = "StripLengthFrom";
        /// <summary>
        /// From wire uncoered wire length.
        /// </summary>
        public const string NonCoveredWireFromColumnName = "NonCoveredWireFrom";
        /// <summary>
        /// From cable unit not twisted length.
        /// </summary>
        public const string UnTwistedFromColumnName = "UnTwistedFrom";

        /// <summary>
        /// To terminator.
        /// </summary>
        public const string TerminatorToColumnName = "TerminatorTo";
        /// <summary>
        /// To terminator variant.
        /// </summary>
        public const string TerminatorToVariantColumnName = "TerminatorToVariant";
        /// <summary>
        /// To terminator supplier.
        /// </summary>
        public const string TerminatorToSupplierColumnName = "TerminatorToSupplier";
        /// <summary>
        /// To terminator supplier part number.
        /// </summary>
        public const string TerminatorToSupplierNrColumnName = "TerminatorToSupplierNr";
        /// <summary>
        /// To terminator manufacturer.
        /// </summary>
        public const string WireTerminalToManufacturerColumnName = "WireTerminalToManufacturer";
        /// <summary>
        /// To terminator manufacturer part number.
        /// </summary>
        public const string WireTerminalToManufacturerNrColumnName = "WireTerminalToManufacturerNr";
        /// <summary>
        /// To terminator internal part number.
        /// </summary>
        public const string TerminatorToInternalNrColumnName = "TerminatorToInternalNr";
        /// <summary>
        /// To terminator ERP part number.
        /// </summary>
        public const string TerminatorToERPNrColumnName = "TerminatorToERPNr";

        /// <summary>
        /// To cable coating.
        /// </summary>
        public const string CoatingToColumnName = "CoatingTo";
        /// <summary>
        /// To cable coating length.
        /// </summary>
        public const string CoatingLengthToColumnName = "CoatingLengthTo";
        /// <summary>
        /// To cable coating material.
        /// </summary>
        public const string CoatingMaterialToColumnName = "CoatingMaterialTo";

        /// <summary>
        /// To applicator.
        /// </summary>
        public const string ApplicatorToColumnName = "ApplicatorTo";
        /// <summary>
        /// To applicator variant.
        /// </summary>
        public const string ApplicatorToVariantColumnName = "ApplicatorToVariant";
        /// <summary>
        /// To applicator id.
        /// </summary>
        public const string ApplicatorIDToColumnName = "ApplicatorIDTo";
        /// <summary>
        /// To applicator crimp force.
        /// </summary>
        public const string ApplicatorCrimpForceToColumnName = "ApplicatorCrimpForceTo";
        /// <summary>
        /// To applicator tool options.
        /// </summary>
        public const string ApplicatorToolOptionsToColumnName = "ApplicatorToolOptionsTo";

        /// <summary>
        /// To seal.
        /// </summary>
        public const string SealToColumnName = "SealTo";
        /// <summary>
        /// To seal variant.
        /// </summary>
        public const string SealToVariantColumnName = "SealToVariant";
        /// <summary>
        /// To seal supplier.
        /// </summary>
        public const string SealToSupplierColumnName = "SealToSupplier";
        /// <summary>
        /// To seal supplier part number.
        /// </summary>
        public const string SealToSupplierNrColumnName = "SealToSupplierNr";
        /// <summary>
        /// To seal manufacturer.
        /// </summary>
        public const string SealToManufacturerColumnName = "SealToManufacturer";
        /// <summary>
        /// To seal manufacturer part number.
        /// </summary>
        public const string SealToManufacturerNrColumnName = "SealToManufacturerNr";
        /// <summary>
        /// To seal internal part number.
        /// </summary>
        public const string SealToInternalNrColumnName = "SealToInternalNr";
        /// <summary>
        /// To seal ERP part number.
        /// </summary>
        public const string SealToERPNrColumnName = "SealToERPNr";

        /// <summary>
        /// To connector add on lengtgh.
        /// </summary>
        public const string ConnectorAddOnLengthToColumnName = "ConnectorAddOnLengthTo";
        /// <summary>
        /// To cable unit strip length.
        /// </summary>
        public const string StripLengthToColumnName = "StripLengthTo";
        /// <summary>
        /// To cable unit non covered wire.
        /// </summary>
        public const string NonCoveredWireToColumnName = "NonCoveredWireTo";
        /// <summary>
        /// To cabel unit not twisted.
        /// </summary>
        public const string UnTwistedToColumnName = "UnTwistedTo";

        #endregion

        #region List Link

        /// <summary>
        /// Link raster position.
        /// </summary>
        public const string RasterPositionColumnName = "RasterPosition";
        /// <summary>
        /// Link pattern.
        /// </summary>
        public const string PatternColumnName = "Pattern";
        /// <summary>
        /// Link occurrence name.
        /// </summary>
        public const string OccNameColumnName = "OccName"; // Occ Name
        /// <summary>
        /// Link occurrence type.
        /// </summary>
        public const string OccTypeColumnName = "OccType"; // Occ Type
        /// <summary>
        /// Link length correction factor.
        /// </summary>
        public const string LengthCorrectionColumnName = "LengthCorrection";
        /// <summary>
        /// Is required when the tube is cut at the manufacturing site.
        /// </summary>
        public const string ToOrderColumnName = "ToOrder";
        /// <summary>
        /// The fill rate defines to what degree a tube can be filled by the fed cable. The value refers to a cable in the form of a circle.
        /// </summary>
        public const string FillRationColumnName = "FillRation";
        /// <summary>
        /// Thickness of fleece.
        /// </summary>
        public const string ThicknessColumnName = "Thickness";
        /// <summary>
        /// Width of fleece/microthene/band/viniechsslang.
        /// </summary>
        public const string WidthColumnName = "Width";
        /// <summary>
        /// Maximum cable diameter that the copper braid can accommodate when unextended. Is specified in the supplier's catalogue.
        /// </summary>
        public const string MaxDiameterColumnName = "MaxDiameter";
        /// <summary>
        /// Results from the sleeve diameter and the length of the overlap length. Degree of cable protection.
        /// </summary>
        public const string OverlapRatioColumnName = "OverlapRatio";
        /// <summary>
        /// Overlap length when using wave corrugated sheeting/copper mesh.
        /// </summary>
        public const string OverlapLengthColumnName = "OverlapLength";
        /// <summary>
        /// Diameter of fleece/wave corrugated pipe sheeting/copper mesh/band/viniechsslang.
        /// </summary>
        public const string DiameterColumnName = "Diameter";
        /// <summary>
        /// Dimension of hose over capacity in mm.
        /// </summary>
        public const string ShrinkDiameterColumnName = "ShrinkDiameter";
        /// <summary>
        /// Permitted tolerance of hose diameter in mm.
        /// </summary>
        public const string DiameterIntervalColumnName = "DiameterInterval";
        /// <summary>
        /// Copper mesh density = Mesh width/copper mesh overlapping width.
        /// </summary>
        public const string DensityColumnName = "Density";
        /// <summary>
        /// Delta between cable length at the inner and outer side of a bend.
        /// </summary>
        public const string CrossingColumnName = "Crossing";
        /// <summary>
        /// Cost of the BOM item.
        /// </summary>
        public const string CostItemColumnName = "CostItem";
        /// <summary>
        /// Cost unit of the BOM item.
        /// </summary>
        public const string CostUnitColumnName = "CostUnit";
        /// <summary>
        /// Weight of the BOM item.
        /// </summary>
        public const string WeightItemColumnName = "WeightItem";
        /// <summary>
        /// Weight unit of the BOM item.
        /// </summary>
        public const string WeightUnitColumnName = "WeightUnit";

        #endregion

        #region List BOM

        /// <summary>
        /// The BOM item's pattern.
        /// </summary>
        public const string colPatternColumnName = "colPattern";
        /// <summary>
        /// The BOM item type.
        /// </summary>
        public const string colObjectTypeColumnName = "colObjectType";
        /// <summary>
        /// The BOM item's unique number. One child object of a type or occurrence.
        /// </summary>
        public const string BomNoColumnName = "BomNo";
        /// <summary>
        /// User defined object names for BOM a type or occurrence.
        /// </summary>
        public const string ObjectNamesColumnName = "ObjectNames";
        /// <summary>
        /// Number of occurrences.
        /// </summary>
        public const string CountColumnName = "Count";
        /// <summary>
        /// Total cost of the BOM item.
        /// </summary>
        public const string TotalCostColumnName = "TotalCost";
        /// <summary>
        /// The exact total cost of the BOM item.
        /// </summary>
        public const string TotalCostRawColumnName = "TotalCostRaw";
        /// <summary>
        /// Total weight of all occurrences with the same pattern.
        /// </summary>
        public const string TotalWeightColumnName = "TotalWeight";
        /// <summary>
        /// Row number of the BOM list.
        /// </summary>
        public const string RowNrColumnName = "RowNr";
        /// <summary>
        /// Drawing revision.
        /// </summary>
        public const string DocumentRevisionColumnName = "DocumentRevision";
        /// <summary>
        /// Drawing common title1.
        /// </summary>
        public const string DocumentDescriptionColumnName = "DocumentDescription";
        /// <summary>
        /// BOM item's part number.
        /// </summary>
        public const string PartNumberColumnName = "PartNumber";
        /// <summary>
        /// BOM item's description.
        /// </summary>
        public const string DescriptionColumnName = "Description";

        #endregion
    }
}
