/*
 * Abstract base for an undirected graph that picks a "main edge" from candidates supplied by a
 * subclass. The subclass also supplies the graph's cycles and a per-cycle acceptance test, and
 * GetMainEdge combines them: if there are no cycles it takes the first candidate, otherwise the
 * first candidate that every cycle accepts. Colours for the main edge and its nodes fall back to
 * shared static defaults until an instance sets its own.
 */
using System;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;
using QUADATO.Harness.MathLib.Graph.CuGraphs;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using QUADATO.Harness.Common.Interfaces;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation {
  public abstract class CuGraph<TNode, TEdge, TMainEdgeCalculationEdge> :
                               NonOrientedGraph<IIDentifiable, TNode, TEdge>
              where TNode : CuGraphNode
              where TEdge : GraphNonOrientedEdge<IIDentifiable, TNode>
              where TMainEdgeCalculationEdge : class {

    /// <summary>
    /// Color of nodes belong to main edge. 
    /// </summary>
    public static Color DefaultMainEdgeNodeColor = Color.Coral;


    /// <summary>
    /// Color of main edge
    /// </summary>
    public static Color DefaultMainEdgeColor = Color.Red;

    /// <summary>
    /// Color.Empty here means "not set": MainEdgeNodeColor then reports the static default.
    /// </summary>
    protected Color _mainEdgeNodeColor;

    /// <summary>
    /// SetC color of nodes belong to main edge 
    /// </summary>
    public Color MainEdgeNodeColor {
      get {
        // Because the default is read on every get, changing the static default affects every
        // instance that has no colour of its own. Assigning Color.Empty restores the default.
        if (_mainEdgeNodeColor.IsEmpty) {
          return DefaultMainEdgeNodeColor;
        } else {
          return _mainEdgeNodeColor;
        }
      }
      set => _mainEdgeNodeColor = value;
    }

    protected Color _mainEdgeColor;
    /// <summary>
    /// SetC color of main edge 
    /// </summary>
    public Color MainEdgeColor {
      get {
        if (_mainEdgeColor.IsEmpty) {
          return DefaultMainEdgeColor;
        } else {
          return _mainEdgeColor;
        }
      }
      set => _mainEdgeColor = value;
    }

    protected CuLayoutGraphEdgeIDComparer<TNode> _edgeComparer;

    /// <summary>
    /// Gets list of candidates for main edge
    /// </summary>
    protected abstract IEnumerable<IMainEdgeCalculationEdge<TMainEdgeCalculationEdge>> GetMainEdgeCandidates(FlexBaseOrganizer organier);

    /// <summary>
    /// Each element is one cycle given as its edges. A null or empty array makes GetMainEdge skip
    /// the per-cycle test.
    /// </summary>
    protected abstract IEnumerable<TEdge>[] GetCycles();

    /// <summary>
    /// Returning false for any single cycle rules the candidate out.
    /// </summary>
    protected abstract bool IsAllowedCycle(IEnumerable<TEdge> cycle, IMainEdgeCalculationEdge<TMainEdgeCalculationEdge> edge);

    protected abstract Comparison<IMainEdgeCalculationEdge<TMainEdgeCalculationEdge>> GetEdgeComparison();

    /// <summary>
    /// Both colours start empty so the getters return the static defaults.
    /// </summary>
    public CuGraph() {
      _mainEdgeColor = Color.Empty;
      _mainEdgeNodeColor = Color.Empty;

      _edgeComparer = new CuLayoutGraphEdgeIDComparer<TNode>();
    }

    protected abstract override Graph<IIDentifiable, TNode, TEdge> NewInstance();

    public abstract override TNode CreateNode(IIDentifiable data, string name = null);

    public abstract override TEdge CreateEdge(TNode n1, TNode n2, double? cost);

    /// <summary>
    /// Calculates place of main edge.
    /// </summary>
    public virtual TMainEdgeCalculationEdge GetMainEdge(FlexBaseOrganizer organizer) {
      // The candidates are materialised into a list, and their order sets the priority: the
      // earliest accepted candidate wins.
      List<IMainEdgeCalculationEdge<TMainEdgeCalculationEdge>> candidates = GetMainEdgeCandidates(organizer).ToList();
      IEnumerable<TEdge>[] cycles = GetCycles();
      // if no cycles in graph then return first candidate
      if (cycles == null || cycles.Length == 0) {
        return candidates.FirstOrDefault()?.Instance;
      }
      // For example, with candidates A and B and cycles C1 and C2, if A fails C2 and B passes
      // both, B's Instance is returned.
      foreach (IMainEdgeCalculationEdge<TMainEdgeCalculationEdge> edge in candidates) {
        bool allowed = true;
        foreach (IEnumerable<TEdge> cycle in cycles) {
          if (!IsAllowedCycle(cycle, edge)) {
            allowed = false;
            break;
          }
        }
        if (allowed) {
          return edge.Instance;
        }
      }
      // This is null, since the type is constrained to a class. It is the result when there are no
      // candidates or none passes every cycle.
      return default;
    }
  }
} //namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation
