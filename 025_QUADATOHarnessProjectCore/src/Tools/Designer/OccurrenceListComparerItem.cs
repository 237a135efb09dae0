/*
 * Closes CuGraphEdgeFromToComparer over the validation-graph and layout-graph edge and node types,
 * giving two ready-to-use comparer classes.
 */
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation;


namespace QUADATO.Harness.ProjectCore.Tools.Designer {
	public class CuValidationGraphEdgeFromToComparer : CuGraphEdgeFromToComparer<CuValidationGraphEdge, CuValidationGraphNode> { }

	public class CuLayoutGraphEdgeFromToComparer : CuGraphEdgeFromToComparer<CuLayoutGraphEdge, CuLayoutGraphNode> { }
}
