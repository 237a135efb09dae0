/*
 * Orders layout graph nodes by the y coordinate of their position in one drawing, so nodes can be
 * sorted by vertical placement. The drawing is fixed at construction and used for every position
 * lookup, so the comparer only fits nodes laid out in that drawing.
 */
using System;
using System.Collections.Generic;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.CableUnitGraph;
using QUADATO.Harness.ProjectCore.Organization;
namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph
{
	/// <summary>
	/// Compares two nodes in current layout graph assuming their vertical positions in layout graph
	/// </summary>
	public class CuLayoutGraphNodeVerticalComparer : IComparer<CuLayoutGraphNode>
	{
		#region Fields (1)

		private FlexCableDrawing _cableDrawing;

		#endregion Fields

		#region Constructors (1)

		public CuLayoutGraphNodeVerticalComparer( FlexCableDrawing cableDrawing )
		{
			if(cableDrawing == null)
				throw new ArgumentNullException("cableDrawing", "Parameter cableDrawing cannot be null");
			_cableDrawing = cableDrawing;
		}

		#endregion Constructors

		#region Methods (1)

		public int Compare( CuLayoutGraphNode node1, CuLayoutGraphNode node2 )
		{
			// A null node throws NullReferenceException here, because only the drawing is
			// null-checked.
			Point2 position1 = node1.GetPosition( _cableDrawing );
			Point2 position2 = node2.GetPosition( _cableDrawing );
			// If both positions are valid, the smaller y comes first: y 2 against y 5 returns -1.
			// Equal y returns 0. A valid position sorts before an invalid one, and two invalid
			// positions compare equal.
			if(position1.IsValid() && position2.IsValid()) {
				if(position1.y < position2.y)
					return -1;
				else if(position2.y < position1.y)
					return 1;
				else
					return 0;
			}
			else if(position1.IsValid() && !position2.IsValid())
				return -1;
			else if(position2.IsValid() && !position1.IsValid())
				return 1;
			else return 0;
		}

		#endregion Methods
	}
}
