/*
 * Marks an occurrence that exposes its wires through the common wire contract.
 */
using System.Collections.Generic;

namespace QUADATO.Harness.API.Occurrences.Interfaces
{
    public interface IWireHost
    {
        IEnumerable<IWireCommon> Wires { get; }
    } 
}
