/*
 * Describes a virtual pin occurrence: a pin base and control point with a read-only input flag and
 * full name, plus settable color, designations and fixed extra length.
 */
using System;
using QUADATO.Harness.API.Interfaces;
using QUADATO.Harness.API.ApiProperties;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IOccVirtualPin : IPinBase, IControlPoint, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        BooleanProperty PinInput { get; }

        TextProperty FullPinName { get; }

        ColorProperty Color { get; set; }

        TextProperty ConnectionPointDesignations { get; set; }

        LengthProperty FixedExtraLength { get; set; }
    }
}
