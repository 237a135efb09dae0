/*
 * Describes a control path attached to pins: it can list those pins and move its connection from
 * one pin to another.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.API;
using QUADATO.Harness.API.Interfaces;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IReconnectable : IControlPath, IGraphicalOccurrence, I3DOccurrence, IOccurrence, IEquatable<IOccurrence>, IApiObject, IUserDefinedProperties
    {
        void Reconnect(IPinBase from, IPinBase to);
        IEnumerable<IPinBase> GetConnectedPins();
    }
}
