/*
 * Groups the parallel edges that join one pair of nodes so the groups can be compared and ranked.
 * Equality and hash codes depend only on the two end nodes, in either direction. Ordering compares
 * edge count first, then Obesity (the summed outside diameters of control-path payloads), then
 * Length (the longest single-cylinder span).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.MathLib.Extensions;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Core.Props;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation
{
	[DebuggerDisplay("{DebuggerDisplay}")]
	public class CuValidationGraphMultiEdge : IEquatable<CuValidationGraphMultiEdge>, IComparable<CuValidationGraphMultiEdge>, IDebuggerDisplayable, IMainEdgeCalculationEdge<CuValidationGraphMultiEdge>
	{
		private readonly CuValidationGraphNode _fromNode;

		private readonly CuValidationGraphNode _toNode;

		/// <summary>
		/// Holds no duplicates because AddIfNotPresent is used; nothing checks that an added edge
		/// actually joins FromNode and ToNode.
		/// </summary>
		private readonly List<CuValidationGraphEdge> _edges;

		/// <summary>
		/// Copies only the ends; the edge itself is not added, so callers must Add it.
		/// </summary>
		public static CuValidationGraphMultiEdge FromEdge(CuValidationGraphEdge edge)
		{
			return new CuValidationGraphMultiEdge(edge.From, edge.To);
		}

		public CuValidationGraphMultiEdge(CuValidationGraphNode fromNode, CuValidationGraphNode toNode)
		{
			_fromNode = fromNode;
			_toNode = toNode;
			_edges = new List<CuValidationGraphEdge>();
		}

		public CuValidationGraphNode FromNode => _fromNode;

		public CuValidationGraphNode ToNode => _toNode;

		public IEnumerable<CuValidationGraphEdge> Edges => _edges.AsReadOnly();

		public int EdgeCount => _edges.Count;

		/// <summary>
		/// Example: two control paths with diameters 4 and 6 give 10; other payloads add 0.
		/// </summary>
		public float Obesity => _edges.Select(GetEdgeObesity).Sum();

		/// <summary>
		/// Needs at least one edge, because Max over an empty float sequence throws.
		/// </summary>
		public float Length => _edges.Select(GetEdgeLength).Max();

		public string DebuggerDisplay => "MultiEdge [{0}]: {1}->{2}".FormatMe(_edges.Count, FromNode.Object, ToNode.Object);

		public void Add(CuValidationGraphEdge edge)
		{
			_edges.AddIfNotPresent(edge);
		}

		public void AddRange(IEnumerable<CuValidationGraphEdge> edges)
		{
			edges.ForEach(Add);
		}

		public CuValidationGraphMultiEdge Instance => this;

		/// <summary>
		/// Adds 0 for a null edge, a payload that is not an OccControlPath, or a path with no
		/// outside diameter.
		/// </summary>
		private static float GetEdgeObesity(CuValidationGraphEdge edge)
		{
			if (edge == null)
			{
				return 0f;
			}
			if (!(edge.Object is OccControlPath occControlPath))
			{
				return 0f;
			}
			if (!(occControlPath.OutsideDiameter != null))
			{
				return 0f;
			}
			return (float)occControlPath.OutsideDiameter.NumVal;
		}

		/// <summary>
		/// Measures an edge only when both end control points resolve and lie on the same cylinder
		/// of the path; otherwise it returns 0.
		/// </summary>
		private static float GetEdgeLength(CuValidationGraphEdge edge)
		{
			if (edge == null || edge.From == null || edge.To == null)
			{
				return 0f;
			}
			if (!(edge.Object is OccControlPath occControlPath))
			{
				return 0f;
			}
			OccControlPoint pointFrom = edge.GetPointFrom();
			OccControlPoint pointTo = edge.GetPointTo();
			if (pointFrom == null || pointTo == null)
			{
				return 0f;
			}
			R3DPolycylinderBendChecking cylinderbyControlPoint = occControlPath.GetCylinderbyControlPoint(pointFrom);
			R3DPolycylinderBendChecking cylinderbyControlPoint2 = occControlPath.GetCylinderbyControlPoint(pointTo);
			if (cylinderbyControlPoint != cylinderbyControlPoint2 || cylinderbyControlPoint == null)
			{
				return 0f;
			}
			return (float)cylinderbyControlPoint.Length;
		}

		/// <summary>
		/// Both operators are false for a null left side; a null right side makes &lt; true, since
		/// CompareTo(null) returns -1.
		/// </summary>
		public static bool operator <(CuValidationGraphMultiEdge first, CuValidationGraphMultiEdge second)
		{
			return first != null && first.CompareTo(second) < 0;
		}

		public static bool operator >(CuValidationGraphMultiEdge first, CuValidationGraphMultiEdge second)
		{
			return first != null && first.CompareTo(second) > 0;
		}

		public bool Equals(CuValidationGraphMultiEdge other)
		{
			if ((object)other == null)
			{
				return false;
			}
			if ((object)this == other)
			{
				return true;
			}
			// Direction is ignored, so A->B equals B->A, consistent with GetHashCode.
			return (object.Equals(_fromNode, other._fromNode) && object.Equals(_toNode, other._toNode)) || (object.Equals(_fromNode, other._toNode) && object.Equals(_toNode, other._fromNode));
		}

		/// <summary>
		/// A non-null group sorts before null. Equal counts fall through to Obesity (compared with
		/// an epsilon), then Length.
		/// </summary>
		public int CompareTo(CuValidationGraphMultiEdge other)
		{
			if (other == null)
			{
				return -1;
			}
			if (EdgeCount == other.EdgeCount)
			{
				if (Obesity.EqualsWithEps(other.Obesity))
				{
					// Example: both groups have 2 edges and Obesity 10; Length 120 against 80
					// gives 1.
					return Math.Sign(Length - other.Length);
				}
				return Math.Sign(Obesity - other.Obesity);
			}
			// Example: 2 edges against 3 gives -1, so fewer edges sort first.
			return Math.Sign(EdgeCount - other.EdgeCount);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			// obj is typed as object, so this is a reference comparison, not the overloaded
			// operator.
			if (this == obj)
			{
				return true;
			}
			// Requires the exact same runtime type, so a subclass instance never equals a base
			// instance.
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((CuValidationGraphMultiEdge)obj);
		}

		public override int GetHashCode()
		{
			// XOR keeps the hash identical for swapped ends, and a null node contributes 0.
			return (_fromNode?.GetHashCode() ?? 0) ^ (_toNode?.GetHashCode() ?? 0);
		}

		/// <summary>
		/// Any object that is not a multi-edge becomes null and therefore compares as -1.
		/// </summary>
		public int CompareTo(object obj)
		{
			return CompareTo(obj as CuValidationGraphMultiEdge);
		}

		/// <summary>
		/// object.Equals handles null on either side before calling the overridden Equals(object).
		/// </summary>
		public static bool operator ==(CuValidationGraphMultiEdge left, CuValidationGraphMultiEdge right)
		{
			return object.Equals(left, right);
		}

		public static bool operator !=(CuValidationGraphMultiEdge left, CuValidationGraphMultiEdge right)
		{
			return !object.Equals(left, right);
		}
	}
}
