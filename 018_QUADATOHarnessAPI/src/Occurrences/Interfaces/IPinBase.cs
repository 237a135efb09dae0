/*
 * Common pin contract: a control point that reports whether it is flat and which reconnectable
 * paths attach to it.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IPinBase : IControlPoint, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        bool IsFlat { get; }

        IEnumerable<IReconnectable> GetConnectedWires();
    }
}
