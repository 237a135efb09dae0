/*
 * Adds a control path to one or more bundles while keeping its route, marked by one or two wire
 * points on the path's cylinder. The constructors order the two wire points along the cylinder
 * path. Redo queues a lone wire point's control point for deletion before the base command runs.
 * FilterCylinderPoints swaps the wire point, or the points between two, for the bundle end points.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.ProjectCore.Commands;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
	public class
		CmdD3DAddToBundlePreservePathFullDynamic : CmdD3DAddToBundlePreservePathDynamic
	{
		private readonly string _wp1;
		private readonly string _wp2;

		public CmdD3DAddToBundlePreservePathFullDynamic(FlexDesigner wsp, OccControlPath slave,
			R3DPolycylinderBendChecking cylinder, IOccBundle master, string wirePoint1ID,
			string wirePoint2ID, string bundlePoint1ID, string bundlePoint2ID)
			:
			this(
				wsp, slave, cylinder, new IOccBundle[] { master }, wirePoint1ID, wirePoint2ID, bundlePoint1ID,
				bundlePoint2ID)
		{
		}

		public CmdD3DAddToBundlePreservePathFullDynamic(FlexDesigner wsp, OccControlPath slave,
			R3DPolycylinderBendChecking cylinder,
			IEnumerable<IOccBundle> masters, string wirePoint1ID, string wirePoint2ID, string bundlePoint1ID,
			string bundlePoint2ID)
			:
			base(wsp, slave, cylinder, masters, bundlePoint1ID, bundlePoint2ID)
		{
			_wp1 = wirePoint1ID;
			_wp2 = wirePoint2ID;
			if (_wp1 != null && _wp2 != null && slave != null && cylinder != null)
			{
				// Positions along the cylinder path decide the swap, so _wp1 comes first;
				// FilterCylinderPoints relies on this to remove only the points between the two.
				Dictionary<string, int> path = slave.GetCylinderPath(cylinder.ID, true);
				if (path.ContainsKey(_wp1) && path.ContainsKey(_wp2) && path[_wp1] > path[_wp2])
				{
					string tmp = _wp1;
					_wp1 = _wp2;
					_wp2 = tmp;
				}
			}
		}


		/// <summary>
		/// Leaving the second wire point null selects single-point mode in Redo and
		/// FilterCylinderPoints.
		/// </summary>
		public
			CmdD3DAddToBundlePreservePathFullDynamic(FlexDesigner wsp, OccControlPath slave,
				R3DPolycylinderBendChecking cylinder, IEnumerable<IOccBundle> masters,
				string wirePointID,
				string bundlePoint1ID, string bundlePoint2ID)
			: this(wsp, slave, cylinder, masters, wirePointID, null, bundlePoint1ID, bundlePoint2ID)
		{
		}


		/// <summary>
		/// The bundle points are given later through SetMasterParameters (the loop placed on a
		/// control point knows them only after the loop exists).
		/// </summary>
		public CmdD3DAddToBundlePreservePathFullDynamic(FlexDesigner wsp, OccControlPath slave,
			R3DPolycylinderBendChecking cylinder, IEnumerable<IOccBundle> masters, string wirePoint1ID,
			string wirePoint2ID)
			: this(wsp, slave, cylinder, masters, wirePoint1ID, wirePoint2ID, null, null)
		{
		}


		internal string WirePoint1ID
		{
			get { return _wp1; }
		}

		internal string WirePoint2ID
		{
			get { return _wp2; }
		}

		protected override
			List<string> FilterCyl1Points(IEnumerable<string> cps)
		{
			// The input is copied because FilterCylinderPoints changes the list it is given.
			return FilterCylinderPoints(new List<string>(cps));
		}


		public override
			void Redo()
		{
			if (_wp2 == null)
			{
				OccControlPoint c1p1 =
					SelfControler<BaseOccurrence>.FindInstance(_wp1) as
						OccControlPoint;
				// The Contains check keeps a repeated Redo from adding the same point twice.
				if (!(_cpsDel.Contains(c1p1)))
					_cpsDel.Add(c1p1);
			}

			base.Redo();
		}


		public List<string>
			FilterCylinderPoints(List<string> pts)
		{
			//REMOVE WIRE POINT(S) if needed
			int wp_i;
			if (_wp2 == null)
			{
				wp_i = pts.IndexOf(_wp1);
				pts.RemoveAt(wp_i);
			}
			else
			{
				// Example: [A,B,C,D] with A and D as wire points gives wp_i 1 and a count of 2,
				// which removes B and C. The end-point inserts then give [A,ep1,ep2,D].
				wp_i = pts.IndexOf(_wp1) + 1;
				int wp_j = pts.IndexOf(_wp2);
				if (wp_i > 0 && wp_j >= 0)
				{
					int cnt = Math.Abs(wp_j - wp_i);
					wp_i = Math.Min(wp_i, wp_j);
					pts.RemoveRange(wp_i, cnt);
				}
			}

			// Inserting _ep2id first and then _ep1id at the same index leaves _ep1id ahead of it.
			if (!(pts.Contains(_ep2id)))
				pts.Insert(wp_i, _ep2id);
			if (!(pts.Contains(_ep1id)))
				pts.Insert(wp_i, _ep1id);
			return pts;
		}
	}
}
