/*
 * Builds and moves semi-transparent "ghost" copies of cylindrical control paths while a control
 * point is dragged. GetAllPathsInvolved collects every path reachable from a control point. It
 * crosses shared non-oriented points and stops at oriented ones. One of the SetUpGhostPaths
 * methods then copies each involved cylinder into a non-selectable ghost path with ghost control
 * points. It records in three parallel lists (PrimalPathRenderables, PrimalPointIndicies,
 * OriginalPositions) which ghost point stands for the dragged one. The UpdateSelectedPointPosition
 * overloads move those recorded points. UpdateGhostControlPointsPositions then realigns the ghost
 * control-point spheres with their paths by index.
 */
using System;

namespace QUADATO.Harness.Actuator.Commands.Designer.Support
{
	using System.Collections.Generic;
	using System.Linq;

	using QUADATO.Harness.Common.Extensions;
	using Graphics.Geometrics;
	using Graphics.Operators;
	using MathLib;
	using MathLib.Extensions;
	using ProjectCore;
	using ProjectCore.Occurrences.Designer;
	using Graphics.Renderables.Common;
	using Graphics.Renderables.Lib3D;
	using QUADATO.Harness.ProjectCore;
	using QUADATO.Harness.ProjectCore.Occurrences.Designer;

	public class GhostCylindricalPathHelper:
		GhostPathHelper<OccControlPath, OccControlPoint, R3DPolycylinderInterpolated, R3DControlPoint>
	{
		#region constructors
		public GhostCylindricalPathHelper(FlexDesigner designer)
			: base(designer)
		{
		}

		public GhostCylindricalPathHelper(FlexWorkdesk workdesk):
			base(workdesk)
		{
		}
		#endregion


		#region overridden methods
		/// <summary>
		/// Depth-first walk over the path graph. sweptPaths is both the output and the visited set:
		/// paths already in it are filtered out. When a step adds nothing, the recursion ends, so
		/// cycles terminate. doNotRecurse limits the result to the paths touching
		/// sourceControlPoint itself.
		/// </summary>
		public override void GetAllPathsInvolved(OccControlPoint sourceControlPoint,
		                                         List<OccControlPath> sweptPaths,
		                                         bool doNotRecurse = false)
		{
			if (this.ConstructedForWorkdeskButFailedToReachIt)
			{
				return;
			}

			if(sourceControlPoint == null
			   || sweptPaths == null)
			{
				return;
			}

			var newPaths =
				sourceControlPoint.GetAllPaths()
				                 .EmptyIfNull()
				                 .WhereNotNull()
				                 .Select(path => path as OccControlPath)
				                 .WhereNotNull()
				                 .WhereNot(sweptPaths.Contains)
				                 .ToList();

			if(newPaths.Count == 0)
			{
				return;
			}

			sweptPaths.AddRange(newPaths);

			if(doNotRecurse)
			{
				return;
			}

			// Oriented control points are excluded, so the walk does not continue through them. An
			// ID that does not resolve to an OccControlPoint gives null, and a null reaching the
			// recursive call returns at the null check.
			newPaths.SelectMany(path => path.GetAllControlPoints())
			        .Select(controlPointId => this.Designer.GetOccurrenceByID(controlPointId) as OccControlPoint)
			        .WhereNotIsType(typeof(OccOrientedControlPoint))
			        .ForEach(controlPoint => this.GetAllPathsInvolved(controlPoint, sweptPaths));
		}

		/// <summary>
		/// Resets only the three primal lists. Ghost paths and ghost point lists are appended, so
		/// each ghost path and its point list share the same index in GhostPathRenderables and
		/// GhostControlPointRenderables.
		/// </summary>
		public override void SetUpGhostPaths(OccControlPoint desiredControlPoint,
		                                     IEnumerable<OccControlPath> involvedPaths)
		{
			if (this.ConstructedForWorkdeskButFailedToReachIt)
			{
				return;
			}

			if(desiredControlPoint == null
			   || involvedPaths == null)
			{
				return;
			}

			this.PrimalPointIndicies = new List<int>();
			this.PrimalPathRenderables = new List<R3DPolycylinderInterpolated>();
			this.OriginalPositions = new List<Point3>();

			foreach (var primalCylinder in involvedPaths.WhereNotNull()
			                                                  .SelectMany(
				                                                  occurrence =>
				                                                  occurrence.GetSpecialRenderables()
				                                                            .EmptyIfNull()
				                                                            .OfType<R3DPolycylinderInterpolated>()).ToList())
			{
				var controlPointRadius = primalCylinder.Radius;

				var ghostPath = this.CreateGhostPath(controlPointRadius);
				this.GhostPathRenderables.Add(ghostPath);

				this.GhostParent.Add(ghostPath);

				var ghostControlPoints = new List<R3DControlPoint>();

				for (int i = 0; i < primalCylinder.Count; i++)
				{
					ghostPath.AddControlPoint(primalCylinder[i],
					                          primalCylinder.GetRadiusAtPoint(i),
					                          this.WorkDesk == null);

					// The ends of each path get oriented points and the inner ones non-oriented.
					// For example, with Count 4, indices 0 and 3 are oriented and 1 and 2 are
					// non-oriented.
					ghostControlPoints.Add(
						this.CreateGhostControlPoint(
							i == 0 || i == primalCylinder.Count - 1
								? RENDERABLE_TYPE.r_Oriented_Control_Point
								: RENDERABLE_TYPE.r_NonOriented_Control_Point,
							primalCylinder[i],
							desiredControlPoint.Radius));

					// A point shared by several paths matches once per path, so one drag later
					// moves the same location in each ghost path.
					if(primalCylinder[i].EqualsWithEps(desiredControlPoint.Center))
					{
						this.OriginalPositions.Add(primalCylinder[i]);
						this.PrimalPointIndicies.Add(i);
						this.PrimalPathRenderables.Add(ghostPath);
					}
				}

				ghostPath.StartVector = primalCylinder.StartVector;
				ghostPath.EndVector = primalCylinder.EndVector;
				ghostPath.CheckCPLines();
				this.GhostControlPointRenderables.Add(ghostControlPoints);

				ghostControlPoints.ForEach(ghostPoint => this.GhostParent.Add(ghostPoint));
			}
		}

		/// <summary>
		/// Used when a new control point is inserted into an existing path. Index 0 is rejected
		/// because it is the start point. Only the ghost of sourceCylinder, matched by ID, receives
		/// the insertion, and the new point is recorded as the sole primal point.
		/// </summary>
		public override void SetUpGhostPathsWithAdditionalControlPoint(int additionalControlPointIndex,
		                                                               Point3 additionalControlPointCoordinates,
		                                                               float additionalControlPointInterpolationRadius,
		                                                               R3DPolycylinderInterpolated sourceCylinder,
		                                                               IEnumerable<OccControlPath> involvedPaths)
		{
			if (this.ConstructedForWorkdeskButFailedToReachIt)
			{
				return;
			}

			if(additionalControlPointIndex <= 0	//cpIndex == 0 is a start
			   || !additionalControlPointCoordinates.IsValid()
			   || !additionalControlPointInterpolationRadius.IsValid()
			   || sourceCylinder == null	
			   || involvedPaths == null)
			{
				return;
			}

			this.PrimalPointIndicies = new List<int>();
			this.PrimalPathRenderables = new List<R3DPolycylinderInterpolated>();
			this.OriginalPositions = new List<Point3>();

			foreach (var primalCylinder in involvedPaths.WhereNotNull()
			                                                  .SelectMany(
				                                                  occurrence =>
				                                                  occurrence.GetSpecialRenderables()
				                                                            .EmptyIfNull()
				                                                            .OfType<R3DPolycylinderInterpolated>()).ToList())
			{
				var controlPointRadius = primalCylinder.Radius;

				var ghostPath = this.CreateGhostPath(controlPointRadius);
				this.GhostPathRenderables.Add(ghostPath);

				this.GhostParent.Add(ghostPath);

				var ghostControlPoints = new List<R3DControlPoint>();

				for (int i = 0; i < primalCylinder.Count; i++)
				{
					ghostPath.AddControlPoint(primalCylinder[i],
					                          primalCylinder.GetRadiusAtPoint(i),
					                          this.WorkDesk == null);
					ghostControlPoints.Add(
						this.CreateGhostControlPoint(
							i == 0 || i == primalCylinder.Count - 1
								? RENDERABLE_TYPE.r_Oriented_Control_Point
								: RENDERABLE_TYPE.r_NonOriented_Control_Point,
							primalCylinder[i],
							controlPointRadius*this.GetCpRadiusRatio()));
				}

				ghostPath.StartVector = primalCylinder.StartVector;
				ghostPath.EndVector = primalCylinder.EndVector;
				if(primalCylinder.ID == sourceCylinder.ID)
				{
					this.OriginalPositions.Add(additionalControlPointCoordinates);
					this.PrimalPointIndicies.Add(additionalControlPointIndex);
					this.PrimalPathRenderables.Add(ghostPath);
					ghostPath.InsertControlPoint(additionalControlPointIndex
						, additionalControlPointCoordinates
						, additionalControlPointInterpolationRadius
						, this.WorkDesk == null);

					// The new ghost point is appended last, not at the insert index.
					// UpdateGhostControlPointsPositions later assigns every center from the path
					// point with the same index, so the centers are redistributed by index.
					ghostControlPoints.Add(
						this.CreateGhostControlPoint(
							RENDERABLE_TYPE.r_NonOriented_Control_Point,
							additionalControlPointCoordinates,
							controlPointRadius * this.GetCpRadiusRatio()));

				}
				
				ghostPath.CheckCPLines();
				this.GhostControlPointRenderables.Add(ghostControlPoints);

				ghostControlPoints.ForEach(ghostPoint => this.GhostParent.Add(ghostPoint));
			}
		}

		/// <summary>
		/// When the mouse gives an invalid position, each recorded point goes back to its stored
		/// original. Moving off the shell therefore restores the paths instead of leaving them at
		/// the last position.
		/// </summary>
		public override void UpdateSelectedPointPosition(FMouseEventArgs e, IRenderable shell)
		{
			if (this.ConstructedForWorkdeskButFailedToReachIt)
			{
				return;
			}

			if (this.PrimalPointIndicies == null
				|| this.PrimalPointIndicies.Count == 0
				|| this.PrimalPathRenderables == null
				|| this.PrimalPathRenderables.Count == 0
				|| this.OriginalPositions == null
				|| this.OriginalPositions.Count == 0)
			{
				return;
			}

			var currentPosition = this.GetCurrentPosition(e, shell);

			if (currentPosition.IsValid())
			{
				for (var i = 0; i < this.PrimalPathRenderables.Count; i++)
				{
					this.PrimalPathRenderables[i][this.PrimalPointIndicies[i]] = currentPosition;
				}
			}
			else
			{
				for (var i = 0; i < this.PrimalPathRenderables.Count; i++)
				{
					this.PrimalPathRenderables[i][this.PrimalPointIndicies[i]] = this.OriginalPositions[i];
				}
			}
		}
		/// <summary>
		/// Applies the given position to every recorded point as is. Unlike the mouse overload, it
		/// does not check validity or fall back to OriginalPositions.
		/// </summary>
		public override void UpdateSelectedPointPosition(Point3 currentPosition)
		{
			if (this.ConstructedForWorkdeskButFailedToReachIt)
			{
				return;
			}

			if (this.PrimalPointIndicies == null
				|| this.PrimalPointIndicies.Count == 0
				|| this.PrimalPathRenderables == null
				|| this.PrimalPathRenderables.Count == 0)
			{
				return;
			}
			for (var i = 0; i < this.PrimalPathRenderables.Count; i++)
			{
				this.PrimalPathRenderables[i][this.PrimalPointIndicies[i]] = currentPosition;
			}
		}

		/// <summary>
		/// Assumes ghost path i has at least as many points as ghost point list i has entries,
		/// which holds because both are filled by the same loop.
		/// </summary>
		public override void UpdateGhostControlPointsPositions()
		{
			if (this.ConstructedForWorkdeskButFailedToReachIt)
			{
				return;
			}

			if (this.GhostControlPointRenderables == null
				|| this.GhostControlPointRenderables.Count == 0)
			{
				return;
			}

			for (var i = 0; i < this.GhostControlPointRenderables.Count; i++)
			{
				for (var j = 0; j < this.GhostControlPointRenderables[i].Count; j++)
				{
					this.GhostControlPointRenderables[i][j].Center = this.GhostPathRenderables[i][j];
				}
			}
		}
		#endregion

		/// <summary>
		/// A near-zero ratio from the settings is replaced by 1, so ghost points never get zero
		/// size. For example, a path radius of 2 with a ratio of 0.5 gives a point radius of 1.
		/// </summary>
		protected float GetCpRadiusRatio()
		{
			var pathStyleCpToPathStyleRadiusRatio = FromPercentToDecimal * this.Designer.Settings.ControlPointSizeRatio;
			
			if (pathStyleCpToPathStyleRadiusRatio.IsCloseToZero())
			{
				return 1f;
			}

			return pathStyleCpToPathStyleRadiusRatio;
		}


		#region abstract methods from base
		protected override R3DPolycylinderInterpolated CreateGhostPath(float radius)
		{
			var algorithm = OccControlPath.GetAlgorithmByOrganizer(this.Designer);

			return new R3DPolycylinderInterpolated(radius,
			                                       algorithm,
			                                       this.Designer.CurrentView)
				{
					Highlightable = false, Selectable = false, Visible = true, TransferSelection = false, TreeNodeVisible = false
				};
		}
		/// <summary>
		/// Any type other than the two control-point types leaves the result null.
		/// </summary>
		protected override R3DControlPoint CreateGhostControlPoint(RENDERABLE_TYPE pointType, Point3 center, float radius)
		{
			R3DControlPoint result = null;
			switch (pointType)
			{
				case RENDERABLE_TYPE.r_NonOriented_Control_Point:
					result = new R3DNonOrientedControlPoint(center, radius, this.Designer.CurrentView)
						{
							Selectable = false, Highlightable = false, TransferSelection = false, TreeNodeVisible = false
						};
					break;
				case RENDERABLE_TYPE.r_Oriented_Control_Point:
					result = new R3DOrientedControlPoint(center, radius, this.Designer.CurrentView)
						{
							Selectable = false, Highlightable = false, TransferSelection = false, TreeNodeVisible = false
						};
					break;
			}

			return result;
		}


		/// <summary>
		/// A null argument gives Point3.Invalid. Otherwise the result is the point of the path's
		/// interpolated axis nearest to the mouse's world location.
		/// </summary>
		protected override Point3 TryGetPositionOnPath(FMouseEventArgs eventArguments,
		                                               R3DPolycylinderInterpolated path)
		{
			if (eventArguments == null
			    || path == null
			    || path.InterpolatedPoints == null
			    || path.InterpolatedPoints.Length == 0)
			{
				return Point3.Invalid;
			}

			// Projects the mouse onto each axis segment, clamps t to [0,1], and keeps the nearest
			// projection. For example, segment (0,0,0)-(10,0,0) with the mouse at (4,3,0) gives t
			// = 40/100 = 0.4, so the candidate is (4,0,0). A zero-length segment uses t = 0. The
			// strict comparison keeps the earlier point on ties.
			Point3 mouse = eventArguments.WorldLoc;
			Point3[] axis = path.InterpolatedPoints;
			Point3 result = axis[0];
			for (int i = 1; i < axis.Length; i++)
			{
				Vector3 seg = axis[i] - axis[i - 1];
				float len2 = seg.LengthSquared;
				float t = len2 > 0f ? Math.Max(0f, Math.Min(1f, Vector3.Dot(mouse - axis[i - 1], seg) / len2)) : 0f;
				Point3 candidate = new Point3(axis[i - 1].X + seg.X * t, axis[i - 1].Y + seg.Y * t, axis[i - 1].Z + seg.Z * t);
				if (candidate.DistanceSquaredTo(mouse) < result.DistanceSquaredTo(mouse))
				{
					result = candidate;
				}
			}

			return result;
		}

		/// <summary>
		/// Ignores the mouse location and returns the point's current center, so a drag onto a
		/// control point snaps to it exactly.
		/// </summary>
		protected override Point3 TryGetPositionOfControlPointCenter(FMouseEventArgs eventArguments,
		                                                             R3DControlPoint controlPoint)
		{
			if (eventArguments == null
			    || controlPoint == null)
			{
				return Point3.Invalid;
			}

			return controlPoint.Center;
		}
		#endregion
	}
}
