/*
 * Models one edge of a cable-unit validation graph between two CuValidationGraphNode ends, with an
 * arbitrary payload in its own Object property. GetPointFrom and GetPointTo find the control point
 * at each end. If the node object is an OccControlPoint, that is used directly. If it is a
 * connectable part, the pin wired to this edge's payload is used instead. Equals requires matching
 * nodes and treats a null payload on either edge as matching any payload, while ComparerByNodes
 * ignores the payload and direction entirely.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib.Graph.CuGraphs;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Tools.Designer.CableUnitValidation
{
	public class CuValidationGraphEdge : CuGraphEdge<CuValidationGraphNode>
	{
		/// <summary>
		/// Lazily created by ComparerByNodes and shared by every edge instance.
		/// </summary>
		private static IEqualityComparer<CuValidationGraphEdge> _simpleComparer;

		public readonly Color DefaultColor = Color.Gray;

		private Color _color;

		public CuValidationGraphEdge()
		{
			Initialize();
		}

		public CuValidationGraphEdge(CuValidationGraphNode n1, CuValidationGraphNode n2)
			: base(n1, n2)
		{
			Initialize();
		}

		/// <summary>
		/// Both constructors run this, so every edge starts with DefaultColor.
		/// </summary>
		private void Initialize()
		{
			_color = DefaultColor;
		}

		public OccControlPoint GetPointFrom()
		{
			return GetPointFor(from: true);
		}

		public OccControlPoint GetPointTo()
		{
			return GetPointFor(from: false);
		}

		/// <summary>
		/// True for a loop edge whose two ends are the same node as compared by ==.
		/// </summary>
		public bool IsJumper()
		{
			return base.From == base.To;
		}

		/// <summary>
		/// Uses the node object itself when it is an OccControlPoint. Otherwise it scans a
		/// connectable part's Pins in order for the first pin whose connected wires include this
		/// edge's payload. Returns null when neither case applies.
		/// </summary>
		private OccControlPoint GetPointFor(bool from)
		{
			OccControlPoint occControlPoint = (from ? (base.From.Object as OccControlPoint) : (base.To.Object as OccControlPoint));
			if (occControlPoint == null)
			{
				IConnectablePart connectablePart = (from ? (base.From.Object as IConnectablePart) : (base.To.Object as IConnectablePart));
				if (connectablePart != null)
				{
					foreach (IOccPin pin in connectablePart.Pins)
					{
						// Both operands are typed as interface or object, so this compares
						// references.
						if (pin.GetConnectedWires().Any((IOccWire wire) => wire == Object))
						{
							// The loop stops at the first matching pin even if that pin is not an
							// OccControlPoint, which leaves the result null.
							occControlPoint = pin as OccControlPoint;
							break;
						}
					}
				}
			}
			return occControlPoint;
		}

		protected override CuGraphEdge<CuValidationGraphNode> CreateInstance(CuValidationGraphNode from, CuValidationGraphNode to)
		{
			return new CuValidationGraphEdge(from, to);
		}

		public override bool Equals(QUADATO.Harness.MathLib.Graph.GraphEdge<QUADATO.Harness.Common.Interfaces.IIDentifiable, CuValidationGraphNode> other)
		{
			// Besides the base node comparison, payloads must be equal, but a null payload on
			// either edge matches any payload on the other.
			return base.Equals(other) && other is CuValidationGraphEdge && (Object == null || ((CuValidationGraphEdge)other).Object == null || Object.Equals(((CuValidationGraphEdge)other).Object));
		}

		/// <summary>
		/// Declared with new, so code holding the edge as its base type reads the base property,
		/// not this payload.
		/// </summary>
		public new object Object
		{
			get;
			set;
		}

		/// <summary>
		/// Prints NULL for a missing end, a missing end object or a missing payload.
		/// </summary>
		public override string DebuggerDisplay => "CuValidationGraphEdge: '{0}' -> '{1}' [{2}]".FormatMe((base.From != null && base.From.Object != null) ? base.From.Object.ToString() : "NULL", (base.To != null && base.To.Object != null) ? base.To.Object.ToString() : "NULL", (Object != null) ? Object.ToString() : "NULL");

		/// <summary>
		/// Clones each end node when present and passes null otherwise; the copy has the default
		/// color and no payload.
		/// </summary>
		public override object Clone()
		{
			CuValidationGraphNode n1 = null;
			CuValidationGraphNode n2 = null;
			if (base.From != null)
			{
				n1 = base.From.Clone() as CuValidationGraphNode;
			}
			if (base.To != null)
			{
				n2 = base.To.Clone() as CuValidationGraphNode;
			}
			return new CuValidationGraphEdge(n1, n2);
		}

		/// <summary>
		/// Equal when both node pairs match in either direction, whatever the payloads are.
		/// </summary>
		public static IEqualityComparer<CuValidationGraphEdge> ComparerByNodes => _simpleComparer ?? (_simpleComparer = EqualityFactory.Create<CuValidationGraphEdge>(EdgesEqualByNodes, GetEdgeHashCodeByNodes));

		private static bool EdgesEqualByNodes(CuValidationGraphEdge e1, CuValidationGraphEdge e2)
		{
			if (e1 == e2)
			{
				return true;
			}
			if (e1 == null || e2 == null)
			{
				return false;
			}
			// For example, an edge A->B equals B->A. Distinct edges with a null From or To are
			// never equal.
			return ((e1.From != null && e1.From.Equals(e2.From) && e1.To != null && e1.To.Equals(e2.To)) || (e1.From != null && e1.From.Equals(e2.To) && e1.To != null && e1.To.Equals(e2.From)));
		}

		private static int GetEdgeHashCodeByNodes(CuValidationGraphEdge edge)
		{
			// XOR is symmetric, so A->B and B->A hash alike, matching the direction-free equality.
			// A loop A->A hashes to 0.
			return EqualityComparer<CuValidationGraphNode>.Default.GetHashCode(edge.From) ^ EqualityComparer<CuValidationGraphNode>.Default.GetHashCode(edge.To);
		}

		private static int GetEdgeHashCode(CuValidationGraphEdge edge)
		{
			return EqualityComparer<object>.Default.GetHashCode(edge.Object) * 347 ^ GetEdgeHashCodeByNodes(edge);
		}
	}
}
