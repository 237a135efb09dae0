/*
 * Models one segment of a cable drawing's control path and turns it into a 2D renderable. The
 * owning control path and the underlying segment are looked up through CableDrawingUtilities, and
 * the segment is cached until ResetCachedProperties clears it. GetFirstLastPoint orders the two
 * end positions by direction, UpdateBendPoints spreads the stored bend points between them, and
 * GetPositionsForCPath pulls ends that sit on pins or coating points back by their node's
 * displayed length. CreateRenderable and Update both feed that geometry into the renderable. The
 * bend points, vertical offset and overridden direction are serialized, and a direction written
 * during rendering feeds the next geometry calculation.
 */
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Appearance;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Extensions;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Graphics.Renderables.CableDrawing;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Lists;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.DisplayConfigurations.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Base;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing.Enums;
using QUADATO.Harness.ProjectCore.Organization;
using QUADATO.Harness.ProjectCore.Tools;
using QUADATO.Harness.ProjectCore.Tools.CableDrawing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.ProjectCore.Occurrences.CableDrawing
{
	/// <summary>
	/// Represents a segment of the control path of a cable drawing.
	/// </summary>
	[SerializedClass("occccontrolpathsegment")]
	[ApiClass(DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project, ApiName = "OccCdControlPathSegment"), ApiIgnoreProperties(IgnoredPropertiesHpdNames = new string[]
	{
		"AvoidApplyDisplayConfiguration",
		"LineW_VH",
		"Manufacturer",
		"Selectable",
		"Supplier"
	})]
	public class OccCControlPathSegment : OccCGraphBase, IOccWithCachedProperties, IUpdatable
	{
		#region Ctor(s)
		// Both constructors call Initialize, so the bend point list, the segment cache and the
		// direction byte are set up whichever constructor is used.
		public OccCControlPathSegment()
		{
			Initialize();
		}

		public OccCControlPathSegment(FlexCableDrawing cableDrawing) : base(cableDrawing)
		{
			Initialize();
		}
		#endregion

		#region protected and private members		

		/// <summary>
		/// Gets the segment of the control path segment.
		/// </summary>
		/// <returns>The segment.</returns>
		public OccCSegment Segment
		{
			get
			{
				// Resolved lazily by the cached value built in Initialize, and kept until
				// ResetCachedProperties clears the cache.
				return _segment.Value;
			}
		}

		#endregion

		#region	IOccCControlPathSegment		

		/// <summary>
		/// Gets the ControlPath.
		/// </summary>
		/// <returns>The parent ControlPath.</returns>
		public OccCControlPath ControlPath
		{
			get
			{
				// Looked up again on every access; unlike Segment, this value is not cached.
				OccCControlPath occCControlPath = CableDrawingUtilities.CpathSegGetControlPath(this);
				return occCControlPath;
			}
		}

		#endregion

		#region	IOccCGraph
		/// <summary>
		/// Gets a value indicating whether the occurrence is in a layer.
		/// Overridden because control path segments are partial occs, which no graph level refresh should be applied to
		/// </summary>
		public override bool IsOrganizedByLayers
		{
			get { return false; }
		}

		// Lazy cache of the segment this occurrence belongs to; its factory is set in Initialize.
		private OccCCachedValue<OccCSegment> _segment;

		/// <summary>
		/// Creates the renderable for the occurrence.
		/// </summary>
		/// <returns>The renderable created for the occurrence.</returns>
		public override Graphics.Renderables.Common.IRenderable CreateRenderable(Graphics.Renderables.Common.IRenderable parent,
			Graphics.Operators.ZOrderManager zorderMan)
		{
			// Nothing is created, and null is returned, when either the control path or the
			// segment cannot be resolved, or when the control path is a bundle protection.
			OccCControlPath controlPath = ControlPath;
			OccCSegment segment = Segment;
			if (controlPath == null || segment == null || (controlPath is OccCBundleProtection))
				return null;


			R2DCControlPathSegment returnValue = null;

			// A control path with a pattern is drawn as a hatched segment; otherwise the control
			// path supplies its own segment renderable.
			Pattern pattern = controlPath.GetPattern();

			if (pattern != null)
			{
				returnValue = new R2DcHatchedControlPathSegment(pattern);
			}
			else
			{
				returnValue = controlPath.GetCpathRenderable();
			}

			returnValue.Register();

			// Hatched segments get main hatch lines, secondary hatch lines and an outline as
			// children, and each child is registered before it is added.
			if (returnValue is R2DcHatchedControlPathSegment)
			{
				R2DCHatchLines mainHatchLines =
					new R2DCHatchLines(R2DCHatchLines.Content.MainHatchLines);
				mainHatchLines.Register();

				R2DCHatchLines secondaryHatchLines =
					new R2DCHatchLines(R2DCHatchLines.Content.SecondaryHatchLines);
				secondaryHatchLines.Register();

				R2DCHatchOutline hatchOutline = new R2DCHatchOutline();
				hatchOutline.Register();

				returnValue.Add(mainHatchLines);
				returnValue.Add(secondaryHatchLines);
				returnValue.Add(hatchOutline);
			}

			AddRenderable(returnValue, parent);


			
			returnValue.Color = controlPath.RenderColor;
			FlexMultiColor multiColor = (controlPath.MultiColor);
			// The minor color is applied only when the multi-color's minor part is valid and the
			// renderable is a wire.
			if (multiColor.Minor.IsValid() && returnValue is R2DCWire)
			{
				((returnValue) as R2DCWire).MinorColor = controlPath.MultiColor.Minor;
			}
			returnValue.Obesity = controlPath.RenderDiameter;
			returnValue.TransferSelection = true;

            // The geometry is ordered by direction, so when it is swapped the segment's last point
            // supplies the start height and the first point supplies the end height.
            CPathSegmentGeometry positionsInSeg = GetPositionsForCPath();

			if (!positionsInSeg.Swapped)
			{
				returnValue.MaxRenderHeightStartPoint = segment.FirstPoint.MaxRenderHeight;
				returnValue.MaxRenderHeightEndPoint = segment.LastPoint.MaxRenderHeight;
			}
			else
			{
				returnValue.MaxRenderHeightStartPoint = segment.LastPoint.MaxRenderHeight;
				returnValue.MaxRenderHeightEndPoint = segment.FirstPoint.MaxRenderHeight;
			}

			returnValue.SetPoints(
				positionsInSeg.FirstPosition, positionsInSeg.LastPosition, positionsInSeg.BendPositions);

            // Runs after SetPoints; a direction it stores here is read by GetFirstLastPoint the
            // next time the geometry is computed.
            AssignMainEdgeOverriddenDirection(positionsInSeg);

            // For bundles and twists, no end line is drawn at an end that sits on a library entity
            // point. The swapped flag maps the segment's first and last point onto the
            // renderable's start and end. The diameter set earlier is then replaced by the outside
            // diameter.
            if (controlPath is OccCBundle || controlPath is OccCTwistAH)
			{
				if (segment.FirstPoint as OccCPointLibEntity != null)
				{
					if (!positionsInSeg.Swapped)
					{
						returnValue.DrawEndLineAtStartPoint = false;
					}
					else
					{
						returnValue.DrawEndLineAtEndPoint = false;
					}
				}

				if (segment.LastPoint as OccCPointLibEntity != null)
				{
					if (!positionsInSeg.Swapped)
					{
						returnValue.DrawEndLineAtEndPoint = false;
					}
					else
					{
						returnValue.DrawEndLineAtStartPoint = false;
					}
				}
				returnValue.Obesity = (float)controlPath.OutsideDiameter_VH.NumVal;
			}


			AttachGraphics(parent);

			return returnValue;
		}

		/// <summary>
		/// Gets the renderable occurrence that represents this occurrence in manufacturing drawing.
		/// </summary>
		/// <returns>The derived renderable.</returns>
		public override IDerivedDrawingOccurrence GetDerivedDrawingRepresentative()
		{
			// Returns null: control path segments have no representative in the manufacturing
			// drawing.
			return null;
		}


		public override void InternalSnaphotCreate(object origInvoker, object forcedInvoker, object prevInvoker,
			RelationAction action,
			RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue, out RelationAction outAction, out object outData)
		{
			// Ends relation processing here: no continuation, no action, and no forced invoker or
			// data is passed on.
			outContinue = false;
			outAction = RelationAction.Nothing;

			outForcedInvoker = null;
			outData = null;
		}

		public override List<DynamicCommandItem> SendSignal(object origInvoker, object forcedInvoker, object prevInvoker,
			RelationAction action,
			RelationHolder2 relHolder, object data, out object outForcedInvoker, out bool outContinue,
			out RelationAction outAction, out object outData, bool useSnapshot)
		{
			// Like InternalSnaphotCreate, this ends signal propagation at this occurrence and
			// returns no command items.
			outContinue = false;
			outAction = RelationAction.Nothing;
			outData = null;
			outForcedInvoker = null;
			return null;
		}
		#endregion


		#region V11Specific code
		/// <summary>
		/// Updates the renderable.
		/// </summary>
		public void Update()
		{
			// Nothing is updated when the control path cannot be resolved, or when its renderable
			// is not an R2DCControlPath.
			if (this.ControlPath == null)
				return;

			var controlPathRenderable = ControlPath.GetRenderable() as R2DCControlPath;

			if (controlPathRenderable != null)
			{
				// The control path's key points are refreshed first, before this segment's
				// geometry is recomputed.
				controlPathRenderable.RefreshKeyPoints();

				OccCSegment segment = this.Segment;

				var controlPathSegmentRenderable = this.GetRenderable() as R2DCControlPathSegment;

				if (controlPathSegmentRenderable != null)
				{
                    // Applies the same swap-aware height and point assignment as CreateRenderable,
                    // this time to the existing renderable.
                    CPathSegmentGeometry positionsInSeg = GetPositionsForCPath();
           
                    if (!positionsInSeg.Swapped)
                    {
                        controlPathSegmentRenderable.MaxRenderHeightStartPoint = segment.FirstPoint.MaxRenderHeight;
                        controlPathSegmentRenderable.MaxRenderHeightEndPoint = segment.LastPoint.MaxRenderHeight;
                    }
                    else
                    {
                        controlPathSegmentRenderable.MaxRenderHeightStartPoint = segment.LastPoint.MaxRenderHeight;
                        controlPathSegmentRenderable.MaxRenderHeightEndPoint = segment.FirstPoint.MaxRenderHeight;
                    }

                    controlPathSegmentRenderable.SetPoints(
                        positionsInSeg.FirstPosition, positionsInSeg.LastPosition, positionsInSeg.BendPositions);
				}

				// The control path renderable and all of its descendants are flagged for a full
				// content update before Update is called, so every child is redrawn and not just
				// this segment.
				controlPathRenderable._needUpdate = Graphics.Renderables.Common.RenderableUpdateType.ConentsAll;

				controlPathRenderable.ChildrenFlat().ForEach((child) =>
				{
					child._needUpdate = Graphics.Renderables.Common.RenderableUpdateType.ConentsAll;
				});

				controlPathRenderable.Update(true, true, true);
			}
		}

		#endregion

		#region Public Methods	
        /// <summary>
        /// Gets or sets the overridden direction.
        /// </summary>
        /// <value>
        /// The overridden direction.
        /// </value>
		public DirectionEnum OverriddenDirection
		{
			get
			{
				// Stored as a byte in _overridenDirection and converted on every get and set.
				return CableDrawingUtilities.ToDirection(_overridenDirection);
			}
			set
			{
				_overridenDirection = CableDrawingUtilities.ToByte(value);
			}
		}

		/// <summary>
		/// Gets or sets a copy of the bend points.
		/// </summary>
		public Point2List BendPoints
		{
			get
			{
				// Returns a copy, so changing the returned list does not alter the stored bend
				// points.
				return _bendPoints.Clone();
			}
			set
			{
				// A null value resets the list to empty instead of storing null. Any existing
				// renderable receives the raw bend points together with its current start and end
				// points; the spacing that GetPositionsForCPath applies is not used here.
				if (value != null)
				{
					_bendPoints = value.Clone();
				}
				else
				{
					_bendPoints = new Point2List();
				}

				var controlPathSegmentRenderable = this.GetRenderable() as R2DCControlPathSegment;
				if (controlPathSegmentRenderable != null)
				{
					controlPathSegmentRenderable.SetPoints(
						controlPathSegmentRenderable.StartPoint, controlPathSegmentRenderable.EndPoint, _bendPoints);
				}
			}
		}

		/// <summary>
		/// Gets or sets the vertical offset of the bend points.
		/// </summary>
		public float Yoffset
		{
			get
			{
				// Added to the y of the second ordered end to give every bend point its height in
				// GetPositionsForCPath.
				return _yOffset;
			}
			set
			{
				_yOffset = value;
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Recalculates the Points of the renderable occurrence for moving in drawing space.
		/// </summary>
		/// <param name="moveBy">The vector of moving.</param>
		public void MoveBendPoints(Vector2 moveBy)
		{
			// Invalid vectors are ignored. Only the stored points shift, in place, and the
			// renderable is not refreshed. GetPositionsForCPath later recomputes both the x and
			// the y of each bend point, so this shift does not reach the drawn geometry through
			// that path. Example: a bend point at (10, 5) moved by (2, -1) becomes (12, 4).
			if (moveBy.IsValid())
			{
				for (int i = 0, count = _bendPoints.Count; i < count; i++)
				{
					_bendPoints[i] = _bendPoints[i] + moveBy;
				}
			}
		}

		/// <summary>
		/// Gets the x projections of first and last points of the control path segment.
		/// </summary>
		/// <returns>The x projections of start and end position for new renderable in Hpp.</returns>
		public Tuple<float, float> GetRawXPositionsForCPath()
		{
            // Undoes the direction swap, so the x values come back in the segment's own first and
            // last order. Example: ordered ends at x 20 and 50 with the swapped flag set return
            // (50, 20).
            Tuple<Point2[], bool> positions = GetFirstLastPoint();

            if (!positions.Item2)
            {
                return new Tuple<float, float>(positions.Item1[0].x, positions.Item1[1].x);
            }
            else
            {
                return new Tuple<float, float>(positions.Item1[1].x, positions.Item1[0].x);
            }

		}
        /// <summary>
        /// Gets the first and last points of the Control Path, considering position changes that may happen.
        /// The second return value indicates if the points needs to be swapped since the firt item always starts at the left
        /// </summary>
        /// <returns></returns>
        public CPathSegmentGeometry GetPositionsForCPath()
        {
            var controlPath = ControlPath;
            var segment = Segment;

            // Ends ordered by direction; Item2 records whether they were swapped, and the array
            // elements are shifted in place below.
            Tuple<Point2[], bool> firstLastPointPositions = GetFirstLastPoint();

            // We have to update the bend points based on the horizontal bend position and the figures
            var updatedHpPoints = new Point2List();
            // Works on a copy, so the stored bend points are not rewritten.
            updatedHpPoints.AddRange(_bendPoints);
            updatedHpPoints = UpdateBendPoints(firstLastPointPositions, updatedHpPoints);
            for (int i = 0; i < updatedHpPoints.Count; i++)
            {
                // Every bend point is placed at the height of the second ordered end plus
                // _yOffset; only the x positions come from UpdateBendPoints.
                updatedHpPoints[i] = new Point2(updatedHpPoints[i].x,
                                    firstLastPointPositions.Item1[1].y + _yOffset);
            }

            //Gets the shifted firstLastPosition considering better ordering of the elements
            OccCPoint startAsParent = segment.GetRealFirstPoint(controlPath);

            // When the segment really starts at a pin or a coating point, that parent's node is
            // found. For a pin, it is the first node whose connected wire is this control path;
            // for a coating point, it is the point's node. With no node the length is 0.
            if (startAsParent is OccCCoatingPoint || startAsParent is OccCPin)
            {
                OccCPin pinOccStart = startAsParent as OccCPin;
                OccCCoatingPoint coatingPointOcc = startAsParent as OccCCoatingPoint;
                OccCNode nodeOfParentStart =
                   (pinOccStart != null)
                       ? pinOccStart.Nodes.FirstOrDefault(nodeOcc => nodeOcc.ConnectedWire == controlPath)
                       : coatingPointOcc.Node;

                float nodeOfParentStartLength = nodeOfParentStart != null
                    ? (float)nodeOfParentStart.TrulyDisplayedLength
                    : 0;
                // The start end moves only when the two ends are more than 1e-5 apart and at least
                // one bend point exists. It is passed to Math2D.GetRelativePoint with the vector
                // from that end to the last bend point and the node's displayed length. When the
                // ends were swapped, the segment's start sits in Item1[1], so that element is
                // moved instead of Item1[0].
                if (segment.CalculatedDirection == DirectionEnum.Right
                     && Math2D.GetPointPointDistance(firstLastPointPositions.Item1[0], firstLastPointPositions.Item1[1]) > 1e-05f
                     && updatedHpPoints.Count > 0)
                {
                    if (firstLastPointPositions.Item2)
                    {
                        Vector2 refLine = new Vector2(firstLastPointPositions.Item1[1],
                                                                        updatedHpPoints[updatedHpPoints.Count - 1]);
                        firstLastPointPositions.Item1[1] = Math2D.GetRelativePoint(firstLastPointPositions.Item1[1], refLine, nodeOfParentStartLength);
                    }
                    else
                    {
                        Vector2 refLine = new Vector2(firstLastPointPositions.Item1[0],
                                                                        updatedHpPoints[updatedHpPoints.Count - 1]);
                        firstLastPointPositions.Item1[0] = Math2D.GetRelativePoint(firstLastPointPositions.Item1[0], refLine, nodeOfParentStartLength);
                    }
                }
                else if (Math2D.GetPointPointDistance(firstLastPointPositions.Item1[0], firstLastPointPositions.Item1[1]) > 1e-05f && updatedHpPoints.Count > 0)
                {
                    if (firstLastPointPositions.Item2)
                    {
                        Vector2 refLine = new Vector2(firstLastPointPositions.Item1[1],
                                                                        updatedHpPoints[updatedHpPoints.Count - 1]);
                        firstLastPointPositions.Item1[1] = Math2D.GetRelativePoint(firstLastPointPositions.Item1[1], refLine, nodeOfParentStartLength);
                    }
                    else
                    {
                        Vector2 refLine = new Vector2(firstLastPointPositions.Item1[0],
                                                                   updatedHpPoints[updatedHpPoints.Count - 1]);
                        firstLastPointPositions.Item1[0] = Math2D.GetRelativePoint(firstLastPointPositions.Item1[0], refLine, nodeOfParentStartLength);
                    }
                }
            }


            // The end side repeats this with the segment's real last point. After a swap that end
            // sits in Item1[0], so that element is moved. Its distance check sees the ends as
            // already shifted by the start step.
            OccCPoint endAsParent = segment.GetRealLastPoint(controlPath);

            if (endAsParent is OccCCoatingPoint || endAsParent is OccCPin)
            {
                OccCPin pinOccEnd = endAsParent as OccCPin;
                OccCCoatingPoint coatingPointOcc = endAsParent as OccCCoatingPoint;
                OccCNode nodeOfParentEnd = (pinOccEnd != null)
                        ? pinOccEnd.Nodes.FirstOrDefault(nodeOcc => nodeOcc.ConnectedWire == controlPath)
                        : coatingPointOcc.Node;

                float nodeOfParentEndLength = nodeOfParentEnd != null
                    ? (float)nodeOfParentEnd.TrulyDisplayedLength
                    : 0;
                if (segment.CalculatedDirection == DirectionEnum.Right
                     && Math2D.GetPointPointDistance(firstLastPointPositions.Item1[0], firstLastPointPositions.Item1[1]) > 1e-05f
                     && updatedHpPoints.Count > 0)
                {
                    if (firstLastPointPositions.Item2)
                    {
                        Vector2 refLine = new Vector2(firstLastPointPositions.Item1[0],
                                                                        updatedHpPoints[updatedHpPoints.Count - 1]);
                        firstLastPointPositions.Item1[0] = Math2D.GetRelativePoint(firstLastPointPositions.Item1[0], refLine, nodeOfParentEndLength);
                    }
                    else
                    {
                        Vector2 refLine = new Vector2(firstLastPointPositions.Item1[1],
                                                                    updatedHpPoints[updatedHpPoints.Count - 1]);
                        firstLastPointPositions.Item1[1] = Math2D.GetRelativePoint(firstLastPointPositions.Item1[1], refLine, nodeOfParentEndLength);
                    }
                }
                else if (Math2D.GetPointPointDistance(firstLastPointPositions.Item1[0], firstLastPointPositions.Item1[1]) > 1e-05f && updatedHpPoints.Count > 0)
                {
                    if (firstLastPointPositions.Item2)
                    {
                        Vector2 refLine = new Vector2(firstLastPointPositions.Item1[0],
                                                                        updatedHpPoints[updatedHpPoints.Count - 1]);
                        firstLastPointPositions.Item1[0] = Math2D.GetRelativePoint(firstLastPointPositions.Item1[0], refLine, nodeOfParentEndLength);
                    }
                    else
                    {
                        Vector2 refLine = new Vector2(firstLastPointPositions.Item1[1],
                                                                    updatedHpPoints[updatedHpPoints.Count - 1]);
                        firstLastPointPositions.Item1[1] = Math2D.GetRelativePoint(firstLastPointPositions.Item1[1], refLine, nodeOfParentEndLength);
                    }
                }
            }

            return new CPathSegmentGeometry(firstLastPointPositions.Item1[0], firstLastPointPositions.Item1[1], updatedHpPoints, firstLastPointPositions.Item2);
        }

		public virtual void ResetCachedProperties()
		{
			// Forces the next Segment access to look the segment up again.
			this._segment.Reset();
		}
        #endregion

		#region Protected and Private methods	

		// These three fields are the persisted state of the segment, saved under short keys.
		[Serialized("bpts")]
		protected Point2List _bendPoints;
		[Serialized("yoff")]
		protected float _yOffset;
		[Serialized("od")]
		protected byte _overridenDirection;


		private void Initialize()
		{
			_bendPoints = new Point2List();
			_independent = false;
			// The segment is not resolved here, only when Segment is first read.
			_segment =
				new OccCCachedValue<OccCSegment>(() => CableDrawingUtilities.CpathSegGetSegment(this));
			_overridenDirection = CableDrawingUtilities.ToByte(DirectionEnum.Unset);
		}

		/// <summary>
		/// Gets the first RelationPoint of the helper occurrence and the control path information if control path direction data is swapped
		/// </summary>
		/// <returns>The first and last point of the specified control path and the control path information if the locations were swapped</returns>
		private Tuple<Point2[], bool> GetFirstLastPoint()
		{
			OccCSegment segment = Segment;
			OccCControlPath controlPath = ControlPath;
			Point2[] pointsInOcc = null;
			// Wire control paths and all other control paths get their end positions from
			// different segment methods.
			if (controlPath is IOccCWire)
			{
				pointsInOcc = segment.GetPositionsForWire(controlPath as IOccCWire);
			}
			else
			{
				pointsInOcc = segment.GetPositionsForBundle(controlPath);
			}

			bool dataSwapped = false;
			// An overridden direction with a nonzero numeric value wins; otherwise the segment's
			// calculated direction is used. The ends are swapped so that for Right the first x is
			// the smaller and for Left the larger. Example: Right with x 50 and 20 becomes 20 and
			// 50, with the flag set to true.
			DirectionEnum calculatedDirection = ((int)OverriddenDirection == 0) ? segment.CalculatedDirection : OverriddenDirection;
			if ((calculatedDirection == DirectionEnum.Right && pointsInOcc[0].x > pointsInOcc[1].x)
				|| (calculatedDirection == DirectionEnum.Left && pointsInOcc[0].x < pointsInOcc[1].x))
			{
				dataSwapped = true;
				CableDrawingUtilities.SwapPoints(ref pointsInOcc[0], ref pointsInOcc[1]);
			}

			return new Tuple<Point2[], bool>(pointsInOcc, dataSwapped);
		}

		/// <summary>
		/// Updates bend points with respect to horizontal bend position
		/// </summary>
		/// <param name="firstLastPoint">The firts and the last point</param>
		/// <param name="bendPoints">The bend points to calc with</param>
		private Point2List UpdateBendPoints(Tuple<Point2[], bool> firstLastPoint, Point2List bendPoints)
		{
			// No bend points give an empty list. A single bend point keeps its y and takes the
			// segment's horizontal bend position as its x.
			if (bendPoints == null || bendPoints.Count == 0)
			{
				return new Point2List();
			}
			else if (bendPoints.Count == 1)
			{
				bendPoints[0] = new Point2(Segment.HorizontalBendPosition, bendPoints[0].y);
				return bendPoints;
			}

			// Two or more bend points are spaced evenly between the x values of the ends, keeping
			// their own y and stepping toward the second end. Example: ends at x 10 and 40 with
			// two points give a spacing of 30 / 3 = 10, so the points land at x 20 and 30. Ends
			// with equal x put every point at the first x.
			double distancePerPoint = (double)Math.Abs(firstLastPoint.Item1[0].x - firstLastPoint.Item1[1].x) / (bendPoints.Count + 1);
			Point2List returnValue = new Point2List();
			for (int i = 0, count = bendPoints.Count; i < count; i++)
			{
				int multiplier = Math.Sign(firstLastPoint.Item1[1].x - firstLastPoint.Item1[0].x);
				Point2 updatedBendPointToAdd = new Point2(firstLastPoint.Item1[0].x + (i + 1) * multiplier * (float)distancePerPoint,
								bendPoints[i].y);

				returnValue.Add(updatedBendPointToAdd);
			}
			return returnValue;
		}

        private void AssignMainEdgeOverriddenDirection(CPathSegmentGeometry positionsInSeg)
        {
            // Acts only for main-edge segments with exactly one bend point. The override becomes
            // Left when the bend is vertically closer to the leftmost end, and Right otherwise,
            // ties included.
            if (Segment?.IsMainEdge == true)
            {
                Point2 mostLeft, mostRight;
                if (positionsInSeg.FirstPosition.x < positionsInSeg.LastPosition.x)
                {
                    mostLeft = positionsInSeg.FirstPosition;
                    mostRight = positionsInSeg.RightPosition;
                }
                else
                {
                    mostLeft = positionsInSeg.LastPosition;
                    mostRight = positionsInSeg.FirstPosition;
                }

                if(positionsInSeg.BendPositions.Count == 1)
                {
                    // Example: a bend at y 5 with the left end at y 4 and the right end at y 10
                    // gives 1 < 5, so the direction is Left.
                    if(Math.Abs(positionsInSeg.BendPositions[0].y- mostLeft.y) < Math.Abs(positionsInSeg.BendPositions[0].y - mostRight.y))
                    {
                        _overridenDirection = CableDrawingUtilities.ToByte(DirectionEnum.Left);
                    }
                    else
                    {
                        _overridenDirection = CableDrawingUtilities.ToByte(DirectionEnum.Right);
                    }
                }
            }
        }
		#endregion
	}
}
