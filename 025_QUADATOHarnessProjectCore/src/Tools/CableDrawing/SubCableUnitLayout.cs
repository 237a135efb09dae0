/*
 * Holds a saved layout of one group as a list of NodeRelativePosition entries, together with the
 * IDs, names and positions of the left and right main nodes and the IDs of nodes on each side. The
 * add methods drop null or empty IDs, and the sets ignore duplicates. LeftNodes and RightNodes
 * expose the live sets, so callers can change them directly.
 */
using System.Collections.Generic;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing.CableUnitGraph;

namespace QUADATO.Harness.ProjectCore.Tools.CableDrawing
{
	/// <summary>
	/// Being a List itself, the relative node positions are added and enumerated through the normal
	/// list members.
	/// </summary>
	public class SubCableUnitLayout : List<NodeRelativePosition>
	{
		public string LeftMainNodeId { get; set; }
		public string RightMainNodeId { get; set; }
		public Point3 RightMainNodePosition { get; set; }
		public Point3 LeftMainNodePosition { get; set; }
		public string LeftMainNodeName { get; set; }
		public string RightMainNodeName { get; set; }
		
		public CableDrawingOldLayoutWorker Layouter { get; set; }

		private HashSet<string> _leftNodesIDs;

		private HashSet<string> _rightNodesIDs;

		public SubCableUnitLayout()
		{
			_leftNodesIDs = new HashSet<string>();
			_rightNodesIDs = new HashSet<string>();
		}

		public void AddLeftNodeID(string id)
		{
			if (!id.IsNullOrEmpty())
			{
				_leftNodesIDs.Add(id);
			}
		}

		public void AddRightNodeID(string id)
		{
			if (!id.IsNullOrEmpty())
			{
				_rightNodesIDs.Add(id);
			}
		}

		public void AddLeftNodesIDs(IEnumerable<string> ids)
		{
			_leftNodesIDs.AddRange(ids.WhereNot(StringExtension.IsNullOrEmpty));
		}

		public void AddRightNodesIDs(IEnumerable<string> ids)
		{
			_rightNodesIDs.AddRange(ids.WhereNot(StringExtension.IsNullOrEmpty));
		}

		public ISet<string> LeftNodes => _leftNodesIDs;
		public ISet<string> RightNodes => _rightNodesIDs;
	}
}
