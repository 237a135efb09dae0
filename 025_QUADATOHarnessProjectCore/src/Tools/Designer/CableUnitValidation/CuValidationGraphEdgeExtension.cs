/*
 * Flattens an edge's payload into control paths. It yields the payload itself when that is an
 * OccControlPath, then each item when the payload is a collection of OccWire, and yields nothing
 * for a null edge.
 */
using System.Collections.Generic;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation
{
	public static class CuValidationGraphEdgeExtension
	{
		public static IEnumerable<OccControlPath> GetControlPaths(this CuValidationGraphEdge edge)
		{
			if (edge == null)
			{
				yield break;
			}
			OccControlPath path = edge.Object as OccControlPath;
			if (path != null)
			{
				yield return path;
			}
			if (edge.Object is IEnumerable<OccWire> wires)
			{
				foreach (OccWire wire in wires)
				{
					yield return wire;
				}
			}
		}
	}
}
