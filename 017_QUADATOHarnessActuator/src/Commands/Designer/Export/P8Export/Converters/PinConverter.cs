/*
 * Abstract base that turns a group of pin occurrences of one master occurrence into a PXF device
 * for the P8 export. The first pin in the list is the occurrence the base converter works on,
 * while all pins supply the joined connection point designations and the pin count.
 * FillMainPxfItem extends the base filling with designation, signature and point-count attributes.
 * GetDefaultFunctionDefinition falls back to master data when the pin carries no function
 * definition of its own.
 */
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.StdProviders.Storage;
using QUADATO.Harness.PlatformCore.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    internal abstract class PinConverter : DeviceConverterBase<IOccPinDesignation>
    {
        /// <summary>
        /// Occurrence that owns the pins; its name, ID, variant and pin grouping feed the export.
        /// </summary>
        protected readonly BaseOccurrence _master;
        /// <summary>
        /// All pins of the device; the first one is the converter's Occurrence.
        /// </summary>
        protected readonly List<BaseOccurrence> _pins;

        protected Article MainArticle { get; }

        public virtual CategoryType OccCategory => CategoryType.None;

        /// <summary>
        /// True when a main article was supplied to the constructor.
        /// </summary>
        protected bool IsMainPin => MainArticle != null;

        protected PinConverter(BaseOccurrence master, List<BaseOccurrence> pins, Article mainArticle)
            : base(pins.FirstOrDefault())
        {
            _master = (master);
            _pins = pins;
            MainArticle = mainArticle;
        }

        public BaseOccurrence PinOccurrence => Occurrence as BaseOccurrence;

        private void FillConnectionPointCountOfAFunction(PxfDevice pxfItem)
        {
            // Requires the FunctionGroup attribute to be filled already, which is why this runs
            // last in FillMainPxfItem. With FunctionGroup 99 and four pins the value is 4; any
            // other group gives -1.
            pxfItem.AddAttribute(
                P8PropertyIds.ConnectionPointCountOfFunction.Name,
                pxfItem.Attributes[P8PropertyIds.FunctionGroup.Name] == "99"
                    ? _pins.Count.ToString()
                    : "-1");
        }

        protected override void FillMainPxfItem(PxfDevice pxfItem)
        {
            base.FillMainPxfItem(pxfItem);
            P8CpdWorkarround(pxfItem);
            FillPinSignature(pxfItem);
            FillConnectionPointCountOfAFunction(pxfItem);
        }

        /// <summary>
        /// Work arround to solve CPT part import in P8
        /// </summary>
        protected void P8CpdWorkarround(PxfItemBase pxfItem)
        {
            // Writes the same joined designation list that FillConnectionPointDesignations writes,
            // but under the function-level property id.
            var cpdList = string.Join(P8Separators.InConnectionDesignationProperty, _pins.Select(p => GetConnectionPointDesignationString(p as IPinDesignation)));

            pxfItem.AddAttribute(P8PropertyIds.ConnectionPointDesignationsOfFunction, cpdList);
        }

        protected override void FillFullName(PxfItemBase device)
        {
            // The original object's full name wins; otherwise the name is built from the master
            // name, the device-pin separator and the pin's composed name.
            device.AddAttribute(P8PropertyIds.FullName, OriginalObject?.FullName ?? GetPinFullName());
        }



        protected virtual void FillPinSignature(PxfDevice pxfItem)
        {
            // Virtual so subclasses can add or replace signature attributes; the default writes
            // only the designation list.
            FillConnectionPointDesignations(pxfItem);
        }

        protected void FillTerminalPinDesignation(PxfDevice pxfItem)
        {
            pxfItem.AddAttribute(P8PropertyIds.TerminalPinDesignation, Occurrence.PinDesignation ?? string.Empty);
        }

        protected void FillLevel(PxfDevice pxfItem)
        {
            pxfItem.AddAttribute(P8PropertyIds.Level, Occurrence.Level ?? string.Empty);
        }

        protected void FillPlugDt(PxfDevice pxfItem)
        {
            pxfItem.AddAttribute(P8PropertyIds.PlugDT, Occurrence.PlugDT ?? string.Empty);
        }

        protected void FillContactCoilIndex(PxfDevice pxfItem)
        {
            pxfItem.AddAttribute(P8PropertyIds.ContactCoilIndex, Occurrence.ContactCoilIndex ?? string.Empty);
        }




        protected void FillConnectionPointDesignations(PxfDevice pxfItem)
        {
            // Each pin contributes one entry, and the entries are joined with the in-designation
            // separator in pin order.
            var cpdList = string.Join(P8Separators.InConnectionDesignationProperty,
                _pins.Select(p => GetConnectionPointDesignationString(p as IPinDesignation)));

            pxfItem.AddAttribute(P8PropertyIds.ConnectionPointDesignations, cpdList);
        }


        private static string GetConnectionPointDesignationString(IPinDesignation pin)
        {
            // A pin whose designation list is null is treated as having none.
            return pin.ConnectionPointDesignations.EmptyIfNull().Aggregate(P8Separators.InConnectionDesignationProperty);
        }

        protected virtual string GetPinFullName() => "{0}{1}{2}".FormatMe(_master.Name, P8Separators.BetweenDeviceAndPin, Occurrence.ComposePlatformLikeFullPinName(P8Separators.InFullPinName));


        protected override FunctionDefinition GetDefaultFunctionDefinition()
        {
            // A function definition taken from the pin's own info is used directly; everything
            // below is the fallback.
            var fd = FunctionDefinitionFactory.GetFunctionDefinition(Occurrence.PinInfo, true);
            if (fd != null) return fd;
            RedPillMod.Assert(_master is IPinCarrier||_master is BaseAssemblyOcc, "dev.user", $"Oh my {nameof(IPinCarrier)} god, master occurrence does not implement {nameof(IPinCarrier)} interface and it is not an assembly. ");
            RedPillMod.Assert(OccCategory != CategoryType.None, "dev.user", $"Oh my Function definitions god, occurrence type is not set, which is needed to get default Function definition. ");
            var pinCarrier = _master as IPinCarrier;
            var pins = pinCarrier?.GetPins() ?? (_master as BaseAssemblyOcc)?.Pins;
            RedPillMod.Assert(pins != null, "dev.user", $"Oh my {nameof(IPinCarrier)} god, and oh my Assembly god, it was not enough! We are doomed! Now I am crashing. ");
            // Without pins the connector plug definition is returned.
            if (pins == null) return StandardFunctionDefinitions.ConnectorPlug; // return at least something
            // Master data groups the master's pins, and the size of the group that contains this
            // pin becomes the pin count. For example, six pins grouped as four and two, with this
            // pin among the two, give pinsCount 2.
            var groups = MasterDataStorage.GetGroupedPins(pins.OfType<IOccPinDesignation>().Select(p => p.PinInfo), OccCategory, ProductGroups.Undefined);
            var pinsCount = -1;
            foreach (var group in groups)
            {
                if (group.AsEnumerable().FirstOrDefault(pi=>pi.ID == Occurrence.PinInfo.ID)!=null)
                {
                    pinsCount = group.Count();
                    break;
                }
            }

            // pinsCount stays -1 when no group contains this pin's info ID.
            RedPillMod.Assert(pinsCount != -1,"dev.user","Oucha, grouping of pins failed big time. Run boy run to dev.user!");
            // Gender is taken only from a connector-type OccConnector master; anything else uses
            // Gender.None.
            var gender = (_master as OccConnector) is OccConnector connector && connector.ConnectableObjectType == ConnectableObjectType.Connector ? connector.GenderType : Gender.None;
            return MasterDataStorage.GetDefaultFunctionDefinition(OccCategory, pinsCount, gender, ProductGroups.Coupling);
        }

        protected override void FillHarnessName(PxfItemBase pxfItem)
        {
            // Prefers the harness of the pin's parent part, then the occurrence's own harness, and
            // otherwise an empty name.
            pxfItem.AddAttribute(
                P8PropertyIds.HarnessName,
                Occurrence.PinParentPart?.GetParentHarness()?.Name ?? ((BaseOccurrence)Occurrence.GetParentHarness())?.Name
                ?? string.Empty);
        }

        protected override Article GetMainArticle()
        {
            return MainArticle;
        }

        protected override void UpdateMainArticleProperties(Article mainArticle)
        {
            var pinCarrierM = _master;
            mainArticle.HarnessGuid = pinCarrierM.ID;
            // Falls back to "1" when the master has no library variant.
            mainArticle.PartVariant = new[] { pinCarrierM.LibraryVariant, "1" }.FirstNonEmptyString();
            // Left null when the master is not IExtendible or has no length.
            mainArticle.SubsetLength = (_master as IExtendible)?.Length_VH?.Clone();
        }
    }
}
