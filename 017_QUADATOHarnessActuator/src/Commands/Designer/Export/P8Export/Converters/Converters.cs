/*
 * Holds the converters that turn harness occurrences into PXF items. Pin converters derive from
 * PinConverter: each sets OccCategory, builds the pin's full name and adds its own signature
 * attributes after the base ones. Pin carrier converters set FunctionDefinitionCategory and then
 * MainPin in their constructors. Most of them leave FillMainPxfItem empty and report a failure
 * from GetDefaultFunctionDefinition. Flat cables add a formatted length, and shields are written
 * as connections whose source and target can fall back to the shield wire's infos.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.DataModels;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using PropIds = QUADATO.Harness.PlatformCore.ProjectProperties.P8PropertyIds;
using DataModels = QUADATO.Harness.PlatformCore.DataModels;
using FunctionDefinitions = QUADATO.Harness.PlatformCore.FunctionDefinitions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    /// <summary>
    /// Pin converter for relay and contactor masters. It adds a contact/coil index after the base
    /// pin signature.
    /// </summary>
    internal class RelayContactorPinConverter : PinConverter
    {
        public override CategoryType OccCategory => CategoryType.RelayContactor;

        public RelayContactorPinConverter(BaseOccurrence master, List<BaseOccurrence> pins, Article mainArticle) : base(master, pins, mainArticle)
        {

        }

        protected override void FillPinSignature(PxfDevice pxfItem)
        {
            base.FillPinSignature(pxfItem);
            // The base signature is filled first, then the contact/coil index is added to the same
            // device.
            FillContactCoilIndex(pxfItem);
        }

        protected override string GetCurrentPartNumber()
        {
            // Only the main pin carries the master's library name as part number. Every other pin
            // of the same master gets an empty string.
            return IsMainPin ? _master.LibraryName : string.Empty;
        }

        protected override DataModels.ObjectLine TryGetDataModel()
            => IsMainPin ? TryGetDataModel(OriginalObject?.Parent?.GetReference() as Function) : null;

        protected override string GetPinFullName()
        {
            // The full name is the master's name alone, with no separator or pin designation
            // appended.
            return _master.Name;
        }
    }
    internal class FlatCableConverter : DeviceConverterBase<OccFlatCable>
    {
        public FlatCableConverter(BaseOccurrence occ) : base(occ)
        {
        }

        protected override void FillMainPxfItem(PxfDevice dev)
        {
            base.FillMainPxfItem(dev);
            // The length is wrapped in a Property built from the LENGTH definition. SetUpStrVal
            // runs before ValueString reads the text that is written as CableLengthWithUnit.
            var lengthProp = new Property(PropDefArray.Instance[FLEX_PROPERTY.LENGTH], Occurrence.Length_VH);
            lengthProp.SetUpStrVal();
            dev.AddAttribute(P8PropertyIds.CableLengthWithUnit, lengthProp.ValueString());
        }

        protected override FunctionDefinitions.FunctionDefinition GetDefaultFunctionDefinition()
            => FunctionDefinitions.StandardFunctionDefinitions.Cable;
    }
    internal class ConnectableObjectPinConverter : PinConverter
    {
        public override CategoryType OccCategory => CategoryType.ConnectableObject;

        public ConnectableObjectPinConverter(BaseOccurrence master, List<BaseOccurrence> pins, Article mainArticle) : base(master, pins, mainArticle)
        {

        }

        protected override void FillPinSignature(PxfDevice pxfItem)
        {
            base.FillPinSignature(pxfItem);
            FillPlugDt(pxfItem);
        }

        protected override string GetCurrentPartNumber()
        {
            return IsMainPin ? _master.LibraryName : string.Empty;
        }

        protected override DataModels.ObjectLine TryGetDataModel()
            => IsMainPin ? TryGetDataModel(OriginalObject?.Parent?.GetReference() as Function) : null;

        protected override string GetPinFullName()
        {
            return _master.Name + P8Separators.BetweenDeviceAndPin + Occurrence.PlugDT; // PlugDt only for Connectable object for Connector is set PinDesignation
        }
    }
    internal class RelayContactorConverter : PinCarrierConverter<OccConnector>
    {
        /// <summary>
        ///     For relays and contactors, the FunctionDefinitionCategory = 200 refers to LIBENTITY().CATEGORY=536870930 directly - no mapping required.
        /// </summary>
        public RelayContactorConverter(BaseOccurrence occ) : base(occ)
        {
            // The category is assigned before DetermineMainPin is called.
            FunctionDefinitionCategory = FuncDefCategory.RelayContactor;
            MainPin = DetermineMainPin();
        }

        /// <summary>
        /// Left empty, so the base filling of the main device item is skipped for relays and
        /// contactors.
        /// </summary>
        protected override void FillMainPxfItem(PxfDevice device)
        {
        }

        protected override FunctionDefinitions.FunctionDefinition GetDefaultFunctionDefinition()
        {
            // Reports a failure through RedPillMod and then returns null, so callers get no
            // default definition.
            RedPillMod.Fail("dev.user2", "Contact your Import-Export expert, this ship is leaking and sinking. Default function definition is needed for Relay/Contactor, but STS thinksit shouldnt be needed as only pin function definitions should be exported. ");
            return null;
        }
    }
    internal class ShieldConverter : WireBaseConverter<OccCablesShieldGraphCond>
    {
        public ShieldConverter(OccCablesShieldGraphCond occurrence) : base(occurrence)
        {

        }

        protected override bool IsCableWire
        {
            // Shields always count as cable wires, and this value is written as
            // ConnectionAssociation.
            get => true;
        }

        protected override void FillMainPxfItem(PxfConnection pxfItem)
        {
            // The base connection attributes are written first, then bundle group, lengths,
            // source/target, colour number and association, in that order.
            base.FillMainPxfItem(pxfItem);

            FillBundleGroupProperty(pxfItem);
            FillLengthProperties(pxfItem);
            FillSourceAndTargetProperties(pxfItem);
            pxfItem.AddAttribute(PropIds.ConnectionColorNumber, GetConnectionColorNumber());
            pxfItem.AddAttribute(PropIds.ConnectionAssociation, IsCableWire.ToNumericString());
        }
        protected override void FillSourceAndTargetProperties(PxfConnection pxfItem)
        {
            // The shield's own infos are searched first. Only when they give no source (or no
            // target) are the shield wire's infos searched. For example, if the shield has a
            // target entry but no source, the source comes from the shield wire and the target
            // from the shield.
            var infos = GetExtendedInfos(Occurrence);

            ExtendedInfos[] shieldInfos = null;
            if (Occurrence.ShieldWire != null)
            {
                shieldInfos = GetExtendedInfos(Occurrence.ShieldWire);
            }

            // Addresses are different for Shield
            var sourceInfo = infos?.FirstOrDefault(i => i.IsSource) ?? shieldInfos?.FirstOrDefault(i => i.IsSource);
            var targetInfo = infos?.FirstOrDefault(i => i.IsTarget) ?? shieldInfos?.FirstOrDefault(i => i.IsTarget);

            // If neither info set has a matching entry, null names and stripping lengths are
            // passed to AddAttribute.
            pxfItem.AddAttribute(PropIds.Source, sourceInfo?.FullName);
            pxfItem.AddAttribute(PropIds.SourceStrippingLength, sourceInfo?.StrippingLength);
            pxfItem.AddAttribute(PropIds.Target, targetInfo?.FullName);
            pxfItem.AddAttribute(PropIds.TargetStrippingLength, targetInfo?.StrippingLength);
        }
    }
    internal class SignalDeviceConverter : PinCarrierConverter<OccConnector>
    {
        /// <summary>Conversion of signal devices.
        /// The main part of the conversion is delegated into specialized
        /// converters of their pins.
        /// </summary>
        public SignalDeviceConverter(BaseOccurrence occ) : base(occ)
        {
            // The category is set before DetermineMainPin runs.
            FunctionDefinitionCategory = FuncDefCategory.SignalDevice;
            MainPin = DetermineMainPin();
        }

        protected override void FillMainPxfItem(PxfDevice device)
        {
        }

        protected override FunctionDefinitions.FunctionDefinition GetDefaultFunctionDefinition()
        {
            // Same pattern as the other pin carriers: a failure is reported and null is returned.
            RedPillMod.Fail("dev.user2", "Contact your Import-Export expert, this ship is leaking and sinking. Default function definition is needed for Signal device, but STS thinksit shouldnt be needed as only pin function definitions should be exported. ");
            return null;
        }
    }
    internal class SpecialComponentPinConverter : PinConverter
    {
        public override CategoryType OccCategory
        {
            get
            {
                // The master's occurrence type is checked in order against fuse, light, resistor,
                // capacitor and splice. For example, wResistor gives Resistor.
                if (_master.Type == OCC_TYPE.wFuse)
                {
                    return CategoryType.Fuse;
                }
                else if (_master.Type == OCC_TYPE.wLight)
                {
                    return CategoryType.Light;
                }
                else if (_master.Type == OCC_TYPE.wResistor)
                {
                    return CategoryType.Resistor;
                }
                else if (_master.Type == OCC_TYPE.wCapacitor)
                {
                    return CategoryType.Capacitor;
                }
                else if (_master.Type == OCC_TYPE.wSPLICE)
                {
                    return CategoryType.Splice;
                }

                // Any master type not listed above is exported as Uncategorized.
                return CategoryType.Uncategorized;
            }
        }

        public SpecialComponentPinConverter(BaseOccurrence master, List<BaseOccurrence> pins, Article mainArticle) : base(master, pins, mainArticle)
        {

        }

        protected override string GetCurrentPartNumber()
        {
            // Like the relay pins, only the main pin gets the master's library name.
            return IsMainPin ? _master.LibraryName : string.Empty;
        }

        protected override DataModels.ObjectLine TryGetDataModel() => IsMainPin ? TryGetDataModel(OriginalObject?.Parent?.GetReference() as Function) : null;

        protected override string GetPinFullName()
        {
            // Special component pins are named after the master only, without a pin designation.
            return _master.Name;
        }
    }
    internal class SensorSwitchPushbuttonConverter : PinCarrierConverter<OccConnector>
    {
        public SensorSwitchPushbuttonConverter(BaseOccurrence occ) : base(occ)
        {
            // The category is set before DetermineMainPin runs.
            FunctionDefinitionCategory = FuncDefCategory.SensorSwitchPushbutton;
            MainPin = DetermineMainPin();
        }

        /// <summary>
        /// Left empty, so no base filling happens for the main device item.
        /// </summary>
        protected override void FillMainPxfItem(PxfDevice device)
        {

        }

        protected override FunctionDefinitions.FunctionDefinition GetDefaultFunctionDefinition()
        {
            RedPillMod.Fail("dev.user2", "Contact your Import-Export expert, this ship is leaking and sinking. Default function definition is needed for Terminal, but STS thinksit shouldnt be needed as only pin function definitions should be exported. ");
            return null;
        }
    }
    internal class TerminalConverter : PinCarrierConverter<OccConnector>
    {
        public TerminalConverter(BaseOccurrence occ) : base(occ)
        {
            // The category is set before DetermineMainPin runs.
            FunctionDefinitionCategory = FuncDefCategory.Terminal;
            MainPin = DetermineMainPin();
        }

        protected override void FillMainPxfItem(PxfDevice device)
        {

        }

        protected override FunctionDefinitions.FunctionDefinition GetDefaultFunctionDefinition()
        {
            RedPillMod.Fail("dev.user2", "Contact your Import-Export expert, this ship is leaking and sinking. Default function definition is needed for Terminal, but STS thinksit shouldnt be needed as only pin function definitions should be exported. ");
            return null;
        }

    }
    internal class ConnectableObjectConverter : PinCarrierConverter<OccConnector>
    {
        // Conversion of connectable objects.
        // The main part of the conversion is delegated into specialized
        // converters of their pins.
        public ConnectableObjectConverter(BaseOccurrence occ) : base(occ)
        {
            // The Plc category is assigned before HasPlcBoxFunction reads the function definition.
            FunctionDefinitionCategory = FuncDefCategory.Plc;
            // When the function definition's category is 301, MainPin stays unassigned.
            if (!HasPlcBoxFunction())
            {
                MainPin = DetermineMainPin(); // MainPin must not be converted in this particular case; has a separated method to be converted.
            }
        }

        protected override void FillMainPxfItem(PxfDevice device)
        {
            // HasPlcBoxFunction is evaluated again here, so GetFunctionDefinition is called once
            // more.
            if (HasPlcBoxFunction())
            {
                base.FillMainPxfItem(device); // Main Pin is not converted, we do it manually here
            }
            else
            {
                return; // Everything done already in Constructor
            }
        }

        protected override FunctionDefinitions.FunctionDefinition GetDefaultFunctionDefinition()
        {
            RedPillMod.Fail("dev.user2", "Contact your Import-Export expert, this ship is leaking and sinking. Default function definition is needed for Connectable Object, but STS thinksit shouldnt be needed at all as only pin function definitions should be exported. ");
            return null;
        }

        private bool HasPlcBoxFunction()
        {
            var func = GetFunctionDefinition();
            // A null function definition yields false.
            return func?.Category == 301;
        }
    }
    /// <summary>
    /// Connector pins are built with a null main article.
    /// </summary>
    internal class ConnectorPinConverter : PinConverter
    {
        public ConnectorPinConverter(BaseOccurrence master, List<BaseOccurrence> pins) : base(master, pins, null)
        {

        }
        public override CategoryType OccCategory => CategoryType.Connector;

        /// <summary>
        /// The original part number is read from the parent's reference. The result is null if the
        /// parent or the reference is missing.
        /// </summary>
        protected override string TryGetOriginalPartNumber()
            => OriginalObject?.Parent?.GetReference()?.PartNumber;

        /// <summary>
        /// Unlike the other pin converters, every connector pin gets the library name, not only the
        /// main pin. A null master gives null.
        /// </summary>
        protected override string GetCurrentPartNumber()
            => _master?.LibraryName;

        protected override void FillPinSignature(PxfDevice pxfItem)
        {
            base.FillPinSignature(pxfItem);
            // The terminal designation, level and plug designation are added after the base
            // signature, in this order.
            FillTerminalPinDesignation(pxfItem);
            FillLevel(pxfItem);
            FillPlugDt(pxfItem);
        }

        protected override string GetPinFullName()
        {
            // For example, a master named X with pin designation 2 gives X, the separator, then 2.
            return $"{_master.Name}{P8Separators.BetweenDeviceAndPin}{Occurrence.PinDesignation}";
        }

    }
    /// <summary>
    /// Base class for converters that carry accessory occurrences. Unless overridden,
    /// ExportPxfItems yields no items.
    /// </summary>
    internal abstract class ConverterWithAccessory : IPxfConverter
    {
        protected ConverterWithAccessory()
        {
            // The list is created once. The property has only a getter, so callers change its
            // contents, never the instance.
            Accessories = new List<BaseOccurrence>();
        }

        internal List<BaseOccurrence> Accessories { get; }

        public virtual IEnumerable<PxfItemBase> ExportPxfItems()
        {
            yield break;
        }
    }
    /// <summary>
    /// Pin converter for terminal masters. It adds a pin designation, a device position and a level
    /// after the base signature.
    /// </summary>
    internal class TerminalPinConverter : PinConverter
    {
        public TerminalPinConverter(BaseOccurrence master, List<BaseOccurrence> pins, Article mainArticle) : base(master, pins, mainArticle)
        {

        }

        public override CategoryType OccCategory => CategoryType.Terminal;

        protected override void FillPinSignature(PxfDevice pxfItem)
        {
            base.FillPinSignature(pxfItem);
            FillTerminalPinDesignation(pxfItem);
            FillTerminalDevicePosition(pxfItem);
            FillLevel(pxfItem);
        }

        private void FillTerminalDevicePosition(PxfDevice pxfItem)
        {
            // An empty string is written when the master is not an OccConnector or its position is
            // null.
            pxfItem.AddAttribute(P8PropertyIds.TerminalDevicePosition, (_master as OccConnector)?.TerminalDevicePosition ?? string.Empty);
        }

        protected override string GetCurrentPartNumber()
            => IsMainPin ? _master.LibraryName : string.Empty;

        protected override DataModels.ObjectLine TryGetDataModel()
            => IsMainPin ? TryGetDataModel(OriginalObject?.Parent?.GetReference() as Function) : null;

        protected override string GetPinFullName()
        {
            // Special component masters take the first branch and never reach the connector lookup
            // below.
            if (_master is OccSpecialComponentBase)
            {
                // FullDt is preferred over the name as the device part; the pin designation is
                // always appended.
                return (_master.FullDt ?? _master.Name) + P8Separators.BetweenDeviceAndPin + Occurrence.PinDesignation;
            }

            var deviceName = string.Empty;
            if (_master is OccConnector conn)
            {
                // The candidates are the connector's FullDt, then the parent terminal strip's
                // name. The connector's own name is used instead of the strip's name when it has
                // no parent strip.
                deviceName = StringExtension.FirstNonEmptyString(new[] { conn.FullDt, conn.GetParentTerminalStrip() != null ? conn.GetParentTerminalStrip().Name : conn.Name });
            }

            // For masters that are neither special components nor connectors, deviceName stays
            // empty, so the result starts with the separator.
            return deviceName + P8Separators.BetweenDeviceAndPin + Occurrence.PinDesignation;
        }
    }
}
