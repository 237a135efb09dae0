/*
 * Extends CuLayoutGraph with a settable start node; the code only stores and returns the value
 * without checks, so it stays null until it is assigned.
 */
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.MathLib.Graph.CuGraphs;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
    public class CuLayoutGraphMatch : CuLayoutGraph
    {
        private CuLayoutGraphNode _startNode;

        public CuLayoutGraphNode StartNode 
        { 
            get => _startNode; 
            set => _startNode = value;
        }
    }
}
