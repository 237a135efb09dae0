/*
 * Represents a layout-graph edge between two CuLayoutGraphNode ends, carrying an EdgePower weight,
 * an ID and name, and lists of component names and IDs. Every constructor runs Init, so both lists
 * start empty and are never null after construction. The optional cost is handed to the base
 * class, and CompareTo orders edges by it. CreateInstance returns this subtype whenever the base
 * class asks for a new edge between two nodes.
 */
using System;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib.Graph.CuGraphs;
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation;


namespace QUADATO.Harness.ProjectCore.CableUnitGraph
{
    public class CuLayoutGraphEdge : CuGraphEdge<CuLayoutGraphNode>, IComparable<CuLayoutGraphEdge>, IMainEdgeCalculationEdge<CuLayoutGraphEdge>
    {
        public string EdgeId;
        public EdgePower Power { get; set; }
        public string Name { get; set; }
        public List<string> ComponentNames { get; set; } //componed names instead of node names (node is to generic)
        public List<string> ComponentIDs { get; set; }

        /// <summary>Gets a value indicating whether this instance is link between leading part and leading part end node.</summary>
        /// <value>Returns <see langword="true"/> if this instance is link between leading part and leading part end node otherwise, <see langword="false"/>.</value>
        public bool IsInsideLeadingPart => (From.OccType == OCC_TYPE.cLEADINGPART && To.OccType == OCC_TYPE.cLEADINTPARTENDNODE) || (From.OccType == OCC_TYPE.cLEADINTPARTENDNODE && To.OccType == OCC_TYPE.cLEADINGPART);


        public CuLayoutGraphEdge()
        {
            Init();
        }

        public CuLayoutGraphEdge(CuLayoutGraphNode n1, CuLayoutGraphNode n2) : base(n1, n2)
        {
            Init();
        }
        public CuLayoutGraphEdge(CuLayoutGraphNode n1, CuLayoutGraphNode n2, EdgePower power) : base(n1, n2)
        {
            Init();
            Power = power;
        }
        public CuLayoutGraphEdge(CuLayoutGraphNode n1, CuLayoutGraphNode n2, double? cost) : base(n1, n2, cost)
        {
            Init();
        }
        public CuLayoutGraphEdge(CuLayoutGraphNode n1, CuLayoutGraphNode n2, EdgePower power, double? cost) : base(n1, n2, cost)
        {
            Init();
            Power = power;
        }

        private void Init()
        {
            ComponentNames = new List<string>();
            ComponentIDs = new List<string>();

        }

        /// <summary>
        /// Undirected test by node ID: it is true when the ends match the two nodes in either
        /// order, and false if either argument or either end is null.
        /// </summary>
        public bool IsBetween(CuLayoutGraphNode node1, CuLayoutGraphNode node2)
        {
            if (node1 == null || node2 == null || From == null || To == null) return false;
            return (From.ID == node1.ID && To.ID == node2.ID) || (From.ID == node2.ID && To.ID == node1.ID);
        }

        protected override CuGraphEdge<CuLayoutGraphNode> CreateInstance(CuLayoutGraphNode from, CuLayoutGraphNode to)
        {
            return new CuLayoutGraphEdge(from, to);
        }

        #region IMainEdgeCalculationEdge memberes

        public CuLayoutGraphEdge Instance => this;

        /// <summary>
        /// A missing own cost returns 1. Otherwise the nullable other cost is boxed and passed to
        /// double.CompareTo(object), which also returns 1 when other or its cost is null. So 2.0
        /// against 5.0 gives a negative value and sorts first.
        /// </summary>
        public int CompareTo(CuLayoutGraphEdge other)
        {
            if (!Cost.HasValue)
            {
                return 1;
            }
            var cost = Cost.GetValueOrDefault();
            return cost.CompareTo(other?.Cost);
        }

        #endregion
    }
}
