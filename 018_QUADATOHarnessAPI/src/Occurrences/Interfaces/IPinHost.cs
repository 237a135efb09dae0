/*
 * Marks an occurrence that exposes its pins as an enumerable sequence.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IPinHost
    {
        IEnumerable<IPinBase> Pins { get; }
    }
}
