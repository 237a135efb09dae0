using System;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.LibraryParts;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    /// <summary>
    /// Rapid special component; the special component contract plus settable commercial data and
    /// the ability to add pins.
    /// </summary>
    public interface IRapidSpecialComponent : ISpecialComponentBase, IVirtualPinsWrapper, IPinBase, IControlPoint, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IReplaceable<BaseLibSpecialComponent>, IWireHarnessAddable, ICableUnitAddable, ITranslatable, IElectricalOptionsMember, IPinHost, IComplexEntityAddable, IExportable3D, IGraphicalOccurrence, IRPAddPin
    {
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
    }
}
