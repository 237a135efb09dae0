/*
 * Highlights the nearest point of a path segment and drives the 3D view's dimensional helper and
 * grid visibility while doing so. The constructor resets and hides the helper and records whether
 * the global and radial grids are visible. It then switches to Cartesian display and pushes
 * highlight and selection settings with a filter that rejects active-dimension renderables. Detach
 * restores the recorded grid visibility, resets the helper and pops those settings, so each
 * construction needs one matching Detach. The dimension members turn typed Cartesian or polar
 * offsets into world points using the helper node's rotation.
 */
using System;

using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Actuator.Operators.Workdesk;


namespace QUADATO.Harness.Actuator.Operators.Designer
{
	///<summary>
	/// Operator for performing the 3D highlighting op for a path segment point 
	///</summary>
	public class OpD3DHighlightPathSegmentPointDim
		: OpD3DHighlightPathSegmentPoint, IDimensionOperator
	{
		#region Member Variables
		/// <summary>
		/// Stays null when the current view is not a 3D workdesk view; every dimension member then
		/// returns a default or does nothing.
		/// </summary>
		private R3DDimensionalHelper _dh;
		private OccGridGlobal _gGrid;
		private OccGridRadial _rGrid;
		/// <summary>
		/// Grid visibility captured in the constructor and written back by Detach; false when that
		/// grid was not available at construction.
		/// </summary>
		private readonly bool _gVis;
		private readonly bool _rVis;
		#endregion
		#region Constructors

		/// <summary>
		/// Constructor for creating an instance of this OpD3DHighlightPathSegmentPointDim class.
		/// </summary>
		/// <param name="designer">FlexDesigner.</param>
		/// <param name="showHighlightOccurrence">HighlightOcc.</param>
		public OpD3DHighlightPathSegmentPointDim(FlexDesigner designer, HighlightOcc showHighlightOccurrence)
			: base(designer, showHighlightOccurrence, false)
		{
			HighlightControlPoints = true;
			if (Workdesk != null && Workdesk.CurrentView != null && Workdesk.CurrentView.EnvironmentObjects != null)
			{
				IGraphicsControl3DWorkdesk v3 = Workdesk.CurrentView as IGraphicsControl3DWorkdesk;
				if (v3 != null)
				{
					_dh = v3.DimensionalHelper;
					_dh.Init();
					_dh.Visible = false;
				}
			}
			if (GlobalGrid != null)
				_gVis = GlobalGrid.Visible;
			if (RadialGrid != null)
				_rVis = RadialGrid.Visible;

			// Must run after _gVis is captured, because the DisplayStyle setter only changes grid
			// visibility when the global grid was visible at start.
			DisplayStyle = R3DDimensionalHelper.DisplayStyle.Cartesian;

			HighLightSet hls = View.HighLightSet;
			SelectionSet ss = View.SelectSet;
			// These pushes are paired with the pops in Detach. The filter keeps active-dimension
			// renderables from being highlighted or selected while the operator is attached.
			hls.PushSettings(true);
			ss.PushSettings(true);
			hls.FilterType = ss.FilterType = SelectionFilterType.Custom;
			hls.CustomSelSetFilterMethod = ss.CustomSelSetFilterMethod = (r) => (!r.IsOfType<R3DActiveDimension>());
		}
		#endregion
		#region properties
		private OccGridGlobal GlobalGrid
		{
			get
			{
				// Cached lazily; while the workdesk data is missing this stays null and the lookup
				// is retried on the next access.
				if (_gGrid == null && Workdesk != null && Workdesk.WorkdeskData != null)
					_gGrid = Workdesk.WorkdeskData.GlobalGrid;
				return _gGrid;
			}
		}

		private OccGridRadial RadialGrid
		{
			get
			{
				if (_rGrid == null && Workdesk != null && Workdesk.WorkdeskData != null)
					_rGrid = Workdesk.WorkdeskData.LocalRadialGrid;
				return _rGrid;
			}
		}
		#endregion
		#region IDisposable Members

		/// <summary>
		/// Method for detach the operator. Raise DetachEvent event.
		/// </summary>
		public override void Detach()
		{
			//set grid visibility
			if (GlobalGrid != null)
				GlobalGrid.Visible = _gVis;
			if (RadialGrid != null)
				RadialGrid.Visible = _rVis;
			//deattach
			if (_dh != null)
			{
				// Init with no arguments resets the helper, and the render makes the dimension
				// disappear from the view.
				_dh.Init();
				if (_View != null)
					_View.Render();
			}
			HighLightSet hls = View.HighLightSet;
			SelectionSet ss = View.SelectSet;
			hls.PopSettings();
			ss.PopSettings();
			ss.CustomSelSetFilterMethod = hls.CustomSelSetFilterMethod = null;
			base.Detach();
		}

		#endregion
		#region Mouse Callbacks

		/// <summary>
		///  Highlights the nearest point of a path segment under the mouse cursor.
		/// </summary>
		/// <param name="sender">Sender object.</param>
		/// <param name="E">An instance of <see cref="FMouseEventArgs"/>.</param>
		protected override void RaiseMouseMove(object sender, FMouseEventArgs E)
		{
			// The highlight set is cleared, then HighlightOnMouse runs; a plain renderable pick by
			// mouse follows only when nothing was highlighted or the highlighted renderable is
			// accepted.
			ResetHLinfo();
			FlexDesigner dsgn = Designer;
			dsgn.CurrentView.HighLightSet.Clear();
			HighlightOnMouse(E);
			IRenderable selectedItem = dsgn.CurrentView.HighLightSet.SelectedItem;
			if (dsgn.CurrentView.HighLightSet.Count == 0 || CanHighlightRend(selectedItem))
			{
				dsgn.CurrentView.HighLightSet.Clear();
				dsgn.CurrentView.HighLightSet.SelectionType = SelectionType.Renderable;
				dsgn.CurrentView.HighLightByMouse(E.WindowLoc, true, true);
				// The view highlighted a renderable that maps to no designer occurrence, so the
				// method returns early, skipping MouseMoving and the render.
				if (dsgn.HighlightSet.SelectedItem == null && dsgn.CurrentView.HighLightSet.SelectedItem != null)
					return;
				HideHighlightingObjects();

				var workingOccurrence = dsgn.HighlightSet.SelectedItem;
				// Optional mapping from the highlighted occurrence to the one actually used.
				if (_getFeasibleOcc != null)
					workingOccurrence = _getFeasibleOcc(workingOccurrence);

				if (CanHighlightOcc(workingOccurrence))
				{
					R3DPolycylinderBendChecking polyRender = null;
					if (workingOccurrence is OccControlPath)
					{
						polyRender = TraverseTo<R3DPolycylinderBendChecking>(dsgn.CurrentView.HighLightSet.SelectedItem);
					}
					Point3 pos = Point3.Invalid;
					if (polyRender != null)
					{
						// A negative index means no segment is near the cursor; otherwise pos
						// receives the point on the segment by ref, and the sphere is drawn with
						// the cylinder's radius.
						int nearestSegIndex = polyRender.GetNearestSegment(E.PixelLoc, ref pos, WindowToPixel, WindowToWorld, WorldToPixel, PixelToWorld);
						if (nearestSegIndex >= 0)
						{
							_loc = pos;
							_cpidx = nearestSegIndex;
							_cyl = polyRender;
							ShowHighlightingSphere(Cylinder.Radius, this.PointPosition);
						}
					}
				}
				else if (workingOccurrence is OccControlPoint)
				{
					HandleIndependentOccHighlight(workingOccurrence);
					_loc = GetPointPosition();
				}
				SyncColorOfHighlight(workingOccurrence);
			}
			else
			{
				HideHighlightingObjects();
			}
			MouseMoving(sender, E);
			dsgn.CurrentView.Render();
		}
		#endregion


		#region IDimensionOperator Members

		public R3DDimensionalHelper.DisplayStyle DisplayStyle
		{
			get { return _dh == null ? R3DDimensionalHelper.DisplayStyle.Cartesian : _dh.DimensionStyle; }
			set
			{
				if (_dh != null)
					_dh.DimensionStyle = value;
				// Cartesian shows the global grid and hides the radial one, and any other style
				// does the reverse; nothing changes when the global grid was hidden at
				// construction.
				if (!_gVis) return;
				if (value == R3DDimensionalHelper.DisplayStyle.Cartesian)
				{
					if (GlobalGrid != null)
						GlobalGrid.Visible = true;
					if (RadialGrid != null)
						RadialGrid.Visible = false;
				}
				else
				{
					if (RadialGrid != null)
						RadialGrid.Visible = true;
					if (GlobalGrid != null)
						GlobalGrid.Visible = false;
				}
			}
		}

		public void SetDimHelper(Point3 start, Point3 end, Vector3 direction, R3DDimensionalHelper.DisplayStyle style)
		{
			// The helper's normal is always the world Z axis.
			_dh?.Init(start, end, direction, Vector3.UnitZ, style);
		}

		public Point3 DimensionEnd
		{
			get { return _dh == null ? Point3.Invalid : _dh.DimensionEnd; }
			set
			{
				if (_dh != null)
					_dh.DimensionEnd = value;
			}
		}

		public Point3 ComputePointPolar(Point3 fromPoint, float dist, float angle)
		{
			// The polar distance and angle become a planar offset, which ComputePoint then rotates
			// and adds to fromPoint.
			return ComputePoint(fromPoint, Point3.FromPolarCoordinates(dist, angle));
		}

		public Point3 ComputePointCart(Point3 fromPoint, float inputX, float inputY)
		{
			// Example: inputX 10 and inputY 5 give the offset (10, 5, 0), which is rotated by the
			// helper node's rotation and added to fromPoint.
			return ComputePoint(fromPoint, new Point3(inputX, inputY, 0f));
		}


		public bool DimensionVisible
		{
			get { return _dh != null && _dh.Visible; }
			set
			{
				if (_dh != null)
					_dh.Visible = value;
			}
		}

		/// <summary>
		/// Only the rotation part of the node matrix is used, so the offset turns but never moves.
		/// Gives Point3.Invalid if there is no dimension helper.
		/// </summary>
		public Point3 ComputePoint(Point3 fromPoint, Point3 pt)
		{
			if (_dh == null)
				return Point3.Invalid;
			// Example: if the rotation is 90 degrees about Z, the offset (10, 0, 0) becomes (0,
			// 10, 0) before it is added to fromPoint.
			var newPt = _dh.Node.NetMatrix.ToRotationMatrix() * pt;
			return fromPoint + newPt;
		}

		#endregion


	}
}
