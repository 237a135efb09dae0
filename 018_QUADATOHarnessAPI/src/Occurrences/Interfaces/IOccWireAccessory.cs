/*
 * Describes a wire accessory occurrence placed from the library and replaceable by any
 * BaseLibraryPart. It carries wire-like data that is mostly read-only: only Length and Imprint
 * have setters, while color, cross section, diameter, electrical limits, strands and insulation
 * can only be read.
 */
using System;
using QUADATO.Harness.API;
using QUADATO.Harness.API.ApiProperties;
using QUADATO.Harness.API.LibraryParts;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccWireAccessory : IAccessoryBase, ICableUnitAddable, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties, IWireHarnessAddable, ILibraryOccurrence, IQuadatoExportable, IElectricalOptionsMember, IReplaceable<BaseLibraryPart>
    {
        ColorProperty Color { get; }

        LengthProperty Length { get; set; }

        AreaProperty CrossSection { get; }

        LengthProperty OutsideDiameter { get; }

        TextProperty Imprint { get; set; }

        TextProperty MaterialCode { get; }

        DecimalProperty MinBendingRadiusFactor { get; }

        ResistivityProperty Resistivity { get; }

        VoltageProperty MaxVoltage { get; }

        CurrentProperty MaxCurrent { get; }

        TextProperty Strands { get; }

        BooleanProperty Insulation { get; }
    }
}
