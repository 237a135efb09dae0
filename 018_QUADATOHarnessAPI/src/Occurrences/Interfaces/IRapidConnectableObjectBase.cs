using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Common.Enums;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Rapid connectable object; besides pin hosting it can add pins and be replaced by either a
    /// connectable object or a wire terminal library part.
    /// </summary>
    public interface IRapidConnectableObjectBase : IConnectableObjectBase, IGraphicalOccurrence, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IReplaceable<BaseLibConnectableObject>, IReplaceable<LibWireTerminal>, IWireHarnessAddable, IPatternable, ITransformable, ITranslatable, IRotateable, IElectricalOptionsMember, IComplexEntityAddable, IPinHost, IExportable3D, IRPAddPin
    {
        /// <summary>
        /// Connectable object type (ConnectableObjectType)
        /// Type of the connectable object: female, male or splice.
        /// </summary>
        ApiConnectableObjectType ConnectableObjectType { get; set; }

        /// <summary>
        /// Temperature (Temperature)
        /// Temperature value.
        /// </summary>
        TemperatureProperty Temperature { get; set; }

        /// <summary>
        /// Lead time (LeadTime)
        /// Lead time in working days.
        /// </summary>
        TimeProperty LeadTime { get; set; }

        /// <summary>
        /// Product color (ProductColor)
        /// </summary>
        TextProperty ProductColor { get; set; }

        /// <summary>
        /// Quantity/packing unit (QuantityPerPackingUnit)
        /// Package size.
        /// </summary>
        DecimalProperty QuantityPerPack { get; set; }

        /// <summary>
        /// Weight/item (WeightPerItem)
        /// Total weight per item.
        /// </summary>
        MassProperty WeightPerItem { get; set; }

        /// <summary>
        /// Cost/item (CostPerItem)
        /// Cost per item.
        /// </summary>
        CurrencyProperty CostPerItem { get; set; }

        /// <summary>
        /// Terminal designation (TerminalDesignation)
        /// The terminal designation defines what this pin represents.
        /// </summary>
        TerminalDesignation TerminalDesignation { get; }

        /// <summary>
        /// Terminal and device position (TerminalDevicePosition)
        /// The terminal and device position text is displayed on the pin and in the QUADATO schematic. It should double as redundant information mentioning terminal and device position
        /// </summary>
        TextProperty TerminalDevicePosition { get; set; }

        /// <summary>
        /// Preferred coating (PreferredCoating)
        /// The wire terminal requires a specific coating to ensure its complete functionality
        /// </summary>
        TextProperty PreferredCoating { get; }

        /// <summary>
        /// Cavity size (CavitySize)
        /// </summary>
        LengthProperty CavitySize { get; }
    }
}
