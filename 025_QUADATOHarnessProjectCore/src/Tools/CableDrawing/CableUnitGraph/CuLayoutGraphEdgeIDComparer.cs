/*
 * Treats two graph edges as equal when they join the same two node IDs in either direction.
 * GetHashCode puts the IDs in a fixed order, so an edge and its reverse hash alike.
 */
using QUADATO.Harness.PlatformCore.Extensions;
using QUADATO.Harness.MathLib.Graph.CuGraphs;
using System;
using System.Collections.Generic;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public class CuLayoutGraphEdgeIDComparer<T> : IEqualityComparer<CuGraphEdge<T>>
        where T : CuGraphNode
    {
        public bool Equals(CuGraphEdge<T> x, CuGraphEdge<T> y) => 
            (x.From.ID == y.From.ID && x.To.ID == y.To.ID) || (x.From.ID == y.To.ID && x.To.ID == y.From.ID);

        public int GetHashCode(CuGraphEdge<T> obj)
        {
            // The ID that sorts lower goes first. Example: From "B", To "A" compares above zero,
            // so "AB" is hashed, which is the same string as for From "A", To "B".
            if (string.Compare(obj.From.ID, obj.To.ID, StringComparison.OrdinalIgnoreCase) < 1)
            {
                return (obj.From.ID + obj.To.ID).GetHashCode();
            }
            return (obj.To.ID + obj.From.ID).GetHashCode();
        }
    }
}
