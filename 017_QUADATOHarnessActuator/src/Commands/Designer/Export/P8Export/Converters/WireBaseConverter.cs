/*
 * Shared export logic for wire occurrences. It adds helpers that write the harness, length, end
 * and color attributes, and subclasses choose which ones to call. Each wire end is resolved from
 * its conductive-path ending info into a full name built from connector, terminal strip or part
 * names. Where a pin keeps the pin id recorded on the original object, its original
 * connection-point designation is kept. The IsCableWire flag chosen by a subclass decides whether
 * a physical wire article is produced and where the color number comes from.
 */
using QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities.Enums;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.PlatformCore;
using QUADATO.Harness.PlatformCore.Enums;
using QUADATO.Harness.PlatformCore.FunctionDefinitions;
using QUADATO.Harness.PlatformCore.P8Objects;
using QUADATO.Harness.PlatformCore.ProjectProperties;
using QUADATO.Harness.PlatformCore.XmlElements;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.EndingInfos;
using System.Linq;
using QUADATO.Harness.PlatformCore.Extensions;

namespace QUADATO.Harness.Actuator.Commands.Designer.Export.P8Export.Converters
{
    internal abstract class WireBaseConverter<T> : ConverterBase<Connection, T, PxfConnection>
        where T : class, IOccWire
    {
        protected const string _bundleSeparator = ",";

        /// <summary>
        /// Subclasses set this flag. True means a cable wire: no main article is produced and the
        /// color number comes from the occurrence name.
        /// </summary>
        protected abstract bool IsCableWire { get; }

        public WireBaseConverter(BaseOccurrence occurrence) : base(occurrence)
        {
        }
        protected void FillBundleGroupProperty(PxfConnection pxfItem)
        {
            // A wire with no parent harness gets an empty bundle group rather than a missing one.
            string harnessName = Occurrence.GetParentHarness()?.Name ?? string.Empty;
            pxfItem.AddAttribute(P8PropertyIds.BundleGroup, harnessName);
        }

        protected void FillLengthProperties(PxfConnection pxfItem)
        {
            Property lengthProp = new Property(
                PropDefArray.Instance[FLEX_PROPERTY.LENGTH],
                Occurrence.Length_VH);

            // The string value is built here, before ValueString is read twice, so Length and
            // LengthFull always carry the same text.
            lengthProp.SetUpStrVal();

            pxfItem.AddAttribute(P8PropertyIds.Length, lengthProp.ValueString());
            pxfItem.AddAttribute(P8PropertyIds.LengthFull, lengthProp.ValueString());
        }

        protected virtual void FillSourceAndTargetProperties(PxfConnection pxfItem)
        {
            ExtendedInfos[] infos = GetExtendedInfos(Occurrence);
            // Only the first ending flagged as source and the first flagged as target are used. A
            // missing end passes null values to AddAttribute.
            ExtendedInfos sourceExtendedInfos = infos.FirstOrDefault(i => i.IsSource);
            ExtendedInfos targetExtendedInfos = infos.FirstOrDefault(i => i.IsTarget);

            pxfItem.AddAttribute(P8PropertyIds.Source, sourceExtendedInfos?.FullName);
            pxfItem.AddAttribute(P8PropertyIds.SourceStrippingLength, sourceExtendedInfos?.StrippingLength);
            pxfItem.AddAttribute(P8PropertyIds.Target, targetExtendedInfos?.FullName);
            pxfItem.AddAttribute(P8PropertyIds.TargetStrippingLength, targetExtendedInfos?.StrippingLength);
        }

        protected override Article GetMainArticle()
        {
            if (!IsCableWire)
            {
                // A non-cable wire yields one physical-part article of type Wire, with a quantity
                // of 1.
                return OccurrenceToArticle(Occurrence,
                PartAllocation.PhysicalPart,
                PlatformPartType.Wire,
                1);
            }
            return null;
        }

        protected override FunctionDefinition GetDefaultFunctionDefinition()
        {
            return StandardFunctionDefinitions.ConnectionWire;
        }

        /// <summary>
        /// A wire terminal whose master occurrence is a node end or a node start maps to the end or
        /// start stripping allocation. Every other occurrence uses the base rule.
        /// </summary>
        protected override PartAllocation GetAllocationByOccurrence(BaseOccurrence occ)
        {
            BaseOccurrence wire = (occ as OccWireTerminal)?.MasterOccurrence;
            var node = wire as OccNode;
            if (node is OccNodeEnd)
            {
                return PartAllocation.EndStrippingOrSplice;
            }
            else if (node is OccNodeStart)
            {
                return PartAllocation.StartStrippingOrSplice;
            }
            return base.GetAllocationByOccurrence(occ);
        }

        /// <summary>
        /// Only endings whose electrical pin is a pin designation are kept. Each one yields the
        /// end's role, its pin strip length and a full name.
        /// </summary>
        protected ExtendedInfos[] GetExtendedInfos(IOccWire occurrence)
        {
            return occurrence.GetEndingInfos().OfType<ConductivePathEndingInfo>().
                Select(endInfo => new { endInfo, Pin = endInfo.ElectricalPin as IOccPinDesignation }).
                Where(i => i.Pin != null).
                Select(i =>
                {
                    var pinParentPart = i.Pin.PinParentPart;
                    OccConnector connector = pinParentPart as OccConnector;
                    // A pin on an assembly subpart is named after its master assembly, and the
                    // connector is dropped, so neither the connector nor its terminal strip name
                    // is used.
                    if (pinParentPart != null && pinParentPart.IsAssemblySubpart())
                    {
                        pinParentPart = pinParentPart.GetMasterAssembly();
                        connector = null;
                    }
                    string connectorTSName = (connector?.GetParentTerminalStrip() as BaseOccurrence)?.Name;

                    // connectorPin is the first non-empty segment of the connector's FullDt, split
                    // at the device/pin separator.
                    string connectorPin = connector?.FullDt?.Split(new string[] { P8Separators.BetweenDeviceAndPin }, System.StringSplitOptions.RemoveEmptyEntries)?.FirstOrDefault();
                    ExtendedInfos extendedInfos = new ExtendedInfos()
                    {
                        IsSource = i.endInfo.IsStart,
                        IsTarget = i.endInfo.IsEnd,
                        StrippingLength = i.Pin.GetPinStripLength().ValuesStringProperty,
                    };

                    // ?? binds tighter than ?:. A connector of type Connector with a non-empty
                    // connectorPin uses connectorPin plus the pin name. Otherwise the first
                    // non-null of the terminal-strip-based name, the part-based name or the bare
                    // pin name is used.
                    extendedInfos.FullName = connector != null && connector.ConnectableObjectType == ConnectableObjectType.Connector
                            && connectorPin.IsNotNullOrEmpty()
                            ? connectorPin?.ConcatenateSafely(GetFullPinName(i.endInfo, i.Pin), P8Separators.BetweenDeviceAndPin)
                            : connectorTSName?.ConcatenateSafely(GetFullPinName(i.endInfo, i.Pin), P8Separators.BetweenDeviceAndPin)
                        ?? pinParentPart?.Name?.ConcatenateSafely(
                                GetFullPinName(i.endInfo, i.Pin), P8Separators.BetweenDeviceAndPin)
                        ?? i.Pin.Name;
                    return extendedInfos;
                }).
                ToArray();
        }

        protected string GetConnectionColorNumber()
        {
            // When the part number has changed, the freshly computed value is returned. Otherwise
            // the original ConnectionNumber is returned, unless it is null.
            string colorNumber = IsCableWire ? Occurrence.Name : Occurrence.ManufacturingColor.StrVal;
            if (HasPartNumberChanged())
            {
                return colorNumber;
            }
            return OriginalObject?.ConnectionNumber ?? colorNumber;
        }

        /// <summary>
        /// Gives the original designation of the end matching this ending's role, or null for an
        /// ending that is neither start nor end.
        /// </summary>
        private string TryGetOriginalConnectionPointDesignation(OrientedPathEndingInfo endingInfo)
        {
            if (endingInfo.IsStart)
            {
                return OriginalObject?.SourceConnectionEnd?.ConnectionPointDesignation;
            }
            if (endingInfo.IsEnd)
            {
                return OriginalObject?.TargetConnectionEnd?.ConnectionPointDesignation;
            }
            return null;
        }

        /// <summary>
        /// True when any current pin id equals the PinId stored on the original object's matching
        /// end. A null pin gives false, and an ending that is neither start nor end gives null.
        /// </summary>
        private bool? NotReconnected(OrientedPathEndingInfo endingInfo, Core.Interfaces.IPinDesignation pin)
        {
            var pinIds = pin?.GetPinIDs().ToArray();
            if (endingInfo.IsStart)
            {
                return pinIds.EmptyIfNull().Any(p =>
                (OriginalObject?.SourceConnectionEnd?.PinId?.Equals(p)).ToBool());
            }
            if (endingInfo.IsEnd)
            {
                return pinIds.EmptyIfNull().Any(p =>
                (OriginalObject?.TargetConnectionEnd?.PinId?.Equals(p)).ToBool());
            }
            return null;
        }
        /// <summary>
        /// The original designation is passed only when NotReconnected is true, so a pin that moved
        /// is named afresh.
        /// </summary>
        private string GetFullPinName(OrientedPathEndingInfo endingInfo, IOccPinDesignation pin) =>
            pin.ComposePlatformLikeFullPinNameUnique(P8Separators.InFullPinName, NotReconnected(endingInfo, pin).ToBool() ?
                TryGetOriginalConnectionPointDesignation(endingInfo) : null);
    }

    /// <summary>
    /// Per-end data that GetExtendedInfos collects and FillSourceAndTargetProperties writes out.
    /// </summary>
    internal class ExtendedInfos
    {
        public bool IsSource;
        public bool IsTarget;
        public string StrippingLength;
        public string FullName;
    }
}
