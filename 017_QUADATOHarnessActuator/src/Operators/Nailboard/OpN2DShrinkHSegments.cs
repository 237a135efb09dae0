/*
 * Lets the user pick an anchor control point on a nailboard and drag a neighbouring grip point,
 * shrinking the harness segment between them. ShowSpecialGrips walks each channel through the
 * anchor and maps each eligible grip to its channel. BeginMoving uses that map to capture the
 * channel, the shrink marker state, nearby parts and each in-between point's distance ratio.
 * DoMoving repositions those parts on every step, inserting a shrink marker on the first step that
 * HSegmentShrink listeners may cancel. EndMoving propagates fan settings and refreshes the grips.
 * ShowSpecialGrips must run before BeginMoving, which fails while the map is null; MoveOnceDynamic
 * chains all of these in one call.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Events;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core;
using QUADATO.Harness.Graphics.GraphicsControls;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUADATO.Harness.Actuator.Operators.Nailboard
{
	public class OpN2DShrinkHSegments : BaseN2DMoveHSegmentsOp
	{
		/// <summary>
		/// True only after DoMoving inserted a new shrink marker in this drag; BeginMoving resets
		/// it to false.
		/// </summary>
		private bool _shrink;

		/// <summary>
		/// Index of the shrink segment inside _occMyPath, from GetShrinkSegmentInd or
		/// InsertShrinkSegment; -1 means the segment has no marker.
		/// </summary>
		private int _shrinkId;

		/// <summary>
		/// Used as the custom highlight and select filter in stage 0, and to clear an anchor that
		/// fails it.
		/// </summary>
		private Predicate<BaseOccurrence> _filterAnchor;

		/// <summary>
		/// Maps each grip candidate to the channel it was found in; when a point appears in several
		/// channels, the first one wins because of the ContainsKey guard.
		/// </summary>
		private Dictionary<OccNControlPoint, OccNChannel> _occPathsPoints;

		/// <summary>
		/// Points strictly between anchor and grip that are also near parts; filled only when the
		/// segment has neither a marker nor a shrink channel, and disabled once a marker is
		/// inserted.
		/// </summary>
		private List<OccNControlPoint> _removedPts;

		private OccNShrinkChannel _occShrink;

		private OccNChannel _occMyPath;

		private OccNControlPoint _occGrip;

		private Point3 _firstPosition;

		private Vector3 _diffPosition;

		private List<OccNControlPoint> _pointsBetween;

		/// <summary>
		/// Keyed by point ID: distance from the anchor divided by the anchor-grip distance at drag
		/// start. With anchor-grip 100 and a point 25 from the anchor, the ratio is 0.25; if the
		/// grip is dragged to 60, that point is placed 15 from the anchor.
		/// </summary>
		private Dictionary<string, float> _initialRatios = new Dictionary<string, float>();

		public bool IsGripSelected
		{
			get
			{
				return _occGrip != null;
			}
		}

		/// <summary>
		/// Casts the current view to IGraphicsControl2D, so any other view type throws
		/// InvalidCastException.
		/// </summary>
		public override IManipulator Manipulator
		{
			get
			{
				return ((IGraphicsControl2D)_drawing.CurrentView).AnchorShrink2DManipulator;
			}
		}

		public override OccNLocalGrid LocalGrid
		{
			get
			{
				return base.Nailboard.OccLocalShrinkGrid;
			}
		}

		/// <summary>
		/// Raised only through OnHSegmentShrink, on the first step that inserts a shrink marker.
		/// </summary>
		public event OpBeforeHSegmentShrink HSegmentShrink;

		public OpN2DShrinkHSegments(QUADATO.Harness.ProjectCore.FlexNailboard nailboard, Predicate<BaseOccurrence> filterAnchor)
			: base(nailboard)
		{
			_filterAnchor = filterAnchor;
			// The filter check runs before Attach, so an anchor already held that fails the filter
			// is cleared first.
			ValidateSelectedAnchor();
			Attach();
		}

		/// <summary>
		/// With no subscribers it returns true and leaves occShrink null. Otherwise listeners get
		/// the current move args with OccPath null, may set OccPath and Cancel, and the method
		/// returns the OccPath they leave and false when cancelled. Because DoMoving passes
		/// _occShrink as the out argument, _occShrink is already null while the args are built.
		/// </summary>
		protected bool OnHSegmentShrink(out OccNShrinkChannel occShrink)
		{
			occShrink = null;
			if (this.HSegmentShrink != null)
			{
				CancelableEventArgs<BeforeShrinkSegmentMoveArgs> cancelableEventArgs = new CancelableEventArgs<BeforeShrinkSegmentMoveArgs>(new BeforeShrinkSegmentMoveArgs((ShrinkSegmentMoveArgs)GetSegmentMoveArgs(), occShrink));
				this.HSegmentShrink(this, cancelableEventArgs);
				occShrink = cancelableEventArgs.Object.OccPath;
				return !cancelableEventArgs.Cancel;
			}
			return true;
		}

		private void InitializeDistanceRatios()
		{
			// Measures in 2D, while BeginMoving's length guard uses the real 3D length.
			float length = QUADATO.Harness.MathLib.Utils.Math2D.GetPointPointDistance(_occAnchor.Translation, _occGrip.Translation);
			_initialRatios = new Dictionary<string, float>();
			// Only near parts that are control points listed in _pointsBetween get a ratio;
			// duplicate IDs keep their first value.
			foreach (OccNControlPoint item in (from item in _occNearParts.Values.OfType<OccNControlPoint>()
				where _pointsBetween.Contains(item)
				select item))
			{
				if (!_initialRatios.ContainsKey(item.ID))
				{
					float value = QUADATO.Harness.MathLib.Utils.Math2D.GetPointPointDistance(item.Translation, _occAnchor.Translation) / length;
					_initialRatios[item.ID] = value;
				}
			}
		}

		protected override bool BeginMoving()
		{
			Log.WriteVerbose("OpBeginMoving: " + ToString());
			R2DControlPoint r2DControlPoint = null;
			// A renderable under the current grip pick takes precedence over a grip set earlier,
			// for example by InitializeDynamically.
			if (_gp != null)
			{
				r2DControlPoint = (_gp.Renderable as R2DControlPoint);
			}
			else if (_occGrip != null)
			{
				r2DControlPoint = (_occGrip.GetRenderable() as R2DControlPoint);
			}
			if (r2DControlPoint != null)
			{
				_occGrip = (base.Nailboard.GetOccurrenceByRndr(r2DControlPoint) as OccNControlPoint);
				if (_occAnchor != null && _occGrip != null && _occPathsPoints != null)
				{
					Log.WriteVerbose("OpBeginMoving, Anchor: {0} [{1}], CPt: {2} [{3}]", _occAnchor.Name, _occAnchor.ID, _occGrip.Name, _occGrip.ID);
					base.Nailboard.ResetOccPassed();
					float real3DLength = _occGrip.GetReal3DLength(null, _occAnchor.ID, false, false);
					// Grid radius is the real 3D length scaled by the harness scale rate: a length
					// of 200 at a rate of 0.5 gives 100.
					float gridRadiusDirection = real3DLength * (_drawing.GetMasterOccsFirstIs<OccNHarness>(_occGrip) as OccNHarness).HarnessScale.GetScaleRate();
					// A near-zero real length rejects the drag before any grid or state is
					// touched.
					if (real3DLength < 0.00001f)
						return false;
					// The anchor-to-grip angle orients the local shrink grid and is kept for the
					// move.
					_diffAngle = Math2D.GetAngleFromXAxis(_occAnchor.Center, _occGrip.Center);
					if (((IGraphicsControl2D)_drawing.CurrentView).LocalShrinkGrid != null)
					{
						((IGraphicsControl2D)_drawing.CurrentView).LocalShrinkGrid.BeginEdit();
						((IGraphicsControl2D)_drawing.CurrentView).LocalShrinkGrid.Radius = gridRadiusDirection;
						((IGraphicsControl2D)_drawing.CurrentView).LocalShrinkGrid.DirectionAngle = _diffAngle;
						((IGraphicsControl2D)_drawing.CurrentView).LocalShrinkGrid.EndEdit();
						_drawing.CurrentView.Render();
					}
					// Passed flags are cleared again just before the traversal, as they were
					// before GetReal3DLength, so each walk starts clear.
					base.Nailboard.ResetOccPassed();
					_occNearPaths = new Dictionary<string, OccNControlPath>();
					_occNearParts = new Dictionary<string, OccBaseNailWorkBunch>();
					_occGrip.FindAllBunchSkeletOccs(_occNearPaths, _occNearParts, null, _occAnchor.ID);
					_removedPts = new List<OccNControlPoint>();
					// The grip must be one ShowSpecialGrips found; otherwise the drag is refused.
					if (_occPathsPoints.ContainsKey(_occGrip) && _occPathsPoints[_occGrip] != null)
					{
						_shrink = false;
						_occMyPath = _occPathsPoints[_occGrip];
						_shrinkId = _occMyPath.GetShrinkSegmentInd(_occAnchor.ID, _occGrip.ID);
						_occShrink = _occAnchor.GetShrinkChannel(_occGrip);
						Point3 point = _occGrip.Center;
						_gridAngle = Nailboard.OccLocalShrinkGrid.Angle;
						// Grid step length is the grid ratio times the scaled radius; the raster
						// count is Multipling times Dividing.
						_gridLength = base.Nailboard.OccLocalShrinkGrid.Ratio * gridRadiusDirection;
						_gridRasterCnt = base.Nailboard.OccLocalShrinkGrid.Multipling * base.Nailboard.OccLocalShrinkGrid.Dividing;
						_firstPosition = _occGrip.Center;
						_pointsBetween = base.Nailboard.GetPointsBetween(_occAnchor, _occGrip, _occMyPath).ToList(10);
						InitializeDistanceRatios();
						foreach (OccBaseNailWorkBunch value in _occNearParts.Values)
						{
							value.ResetBeforeShrinking(point);
						}
						// The points to remove are gathered only when the segment has no shrink
						// yet, matching the condition under which DoMoving inserts a marker.
						if (_occShrink == null && _shrinkId == -1)
						{
							bool betweenEnds = false;
							foreach (string myPoint in _occMyPath.MyPoints)
							{
								if (myPoint == _occAnchor.ID || myPoint == _occGrip.ID)
								{
									// Meeting the anchor or the grip toggles betweenEnds, so only the
									// IDs strictly between the two ends are taken, whichever of
									// them comes first in the channel.
									betweenEnds = !betweenEnds;
								}
								else if (betweenEnds)
								{
									OccNControlPoint occNControlPoint = SelfControler<BaseOccurrence>.FindInstance(myPoint) as OccNControlPoint;
									if (occNControlPoint != null && _occNearParts.ContainsKey(occNControlPoint.ID))
									{
										_removedPts.Add(occNControlPoint);
									}
								}
							}
						}
						OnHSegmentMove();
						// Cleared after OnHSegmentMove so the first DoMoving step counts as the
						// first move and may insert the marker.
						_moved = false;
						return true;
					}
				}
			}
			return false;
		}

		protected override void DoMoving(float angle, float length)
		{
			// Steps shorter than 0.00001, or made before BeginMoving set up its state, are ignored
			// and leave _moved unchanged.
			if (length >= 0.00001f && _occAnchor != null && _occGrip != null && _removedPts != null && _occMyPath != null && _occPathsPoints != null)
			{
				// The shrink marker is inserted only on the first step of a drag that is not
				// cancelled, and only when the segment has no marker index and no shrink channel
				// yet. Later steps reuse the marker from that step.
				if (!_moved && _shrinkId == -1 && _occShrink == null)
				{
					_shrink = true;
					_shrinkId = _occMyPath.InsertShrinkSegment(_occAnchor.ID, _occGrip.ID);
					// A listener may cancel the shrink or replace the shrink channel through the
					// event args. When the call is cancelled or the index is not positive, the
					// marker is taken out again and the step returns before any point moves, so
					// _moved stays false and the next step asks again.
					if (!OnHSegmentShrink(out _occShrink) || _shrinkId <= 0)
					{
						_occMyPath.RemoveShrinkSegment(_shrinkId);
						_shrinkId = -1;
						return;
					}
					foreach (OccNControlPoint removedPt in _removedPts)
					{
						removedPt.DisableDuringShrinking();
					}
				}
				// The new grip position lies at the given length and angle from the anchor centre
				// captured before the drag.
				Point3 point = Math2D.GetRelativePoint(_centerAnchor, length, angle);
				Point3 center = _occAnchor.Center;
				Vector2 vector = new Vector2(_occAnchor.Translation, point);
				float newAnchorToGripLength = vector.Length;
				// Points with a stored ratio are placed along the new anchor-to-grip vector at the
				// same fraction of its length; every other near part shrinks toward the new grip
				// position.
				foreach (OccBaseNailWorkBunch nearPart in _occNearParts.Values)
				{
					if (_initialRatios.TryGetValue(nearPart.ID, out var ratio))
					{
						if (nearPart is OccNControlPoint occNControlPoint)
						{
							float distanceFromAnchor = newAnchorToGripLength * ratio;
							occNControlPoint.ShrinkByAnchor(center, vector, distanceFromAnchor);
							continue;
						}
					}
					nearPart.ShrinkByAnchor(point);
				}
				_occAnchor.AdjustBendRadiusByHistory();
				_occGrip.AdjustBendRadiusByHistory();
				foreach (OccNControlPath nearPath in _occNearPaths.Values)
				{
					nearPath.Update2DRenderable();
				}
				if (_occShrink != null)
				{
					// Rebuilds the shrink channel from the moved anchor and grip when one exists
					// or a listener supplied one.
					_occShrink.RecreateMe(_occAnchor, _occGrip);
				}
				_diffPosition = point - _firstPosition;
				OnHSegmentMoving();
				_moved = true;
			}
		}

		protected override void EndMoving()
		{
			// A drag with no applied step ends without propagation, grip refresh or the moved
			// event.
			if (_moved)
			{
				Log.WriteVerbose("OpEndMoving: " + ToString());
				foreach (OccBaseNailWorkBunch value in _occNearParts.Values)
				{
					IFanPoint fanPoint = value as IFanPoint;
					if (fanPoint != null)
					{
						// Fan points push their fan settings out from their updated centres.
						fanPoint.FanSupp.PropageteFanSettings(fanPoint.Center);
					}
				}
				HideSpecialGrips();
				// Showing the grips again also rebuilds _occPathsPoints for the new geometry.
				ShowSpecialGrips();
				OnHSegmentsMoved();
			}
		}

		/// <summary>
		/// For each channel around the anchor it walks forward and then backward from the anchor
		/// while segment flags stay true. A point inside a shrink run, with equal nonzero shrink
		/// values on both sides, is skipped. A point where the values differ is taken as a grip and
		/// ends the walk. With shrinks [0,5,5,0] and the anchor first, the walk takes point 1 and
		/// stops, so the grip sits just before the shrink run.
		/// </summary>
		protected override void ShowSpecialGrips()
		{
			List<OccNControlPoint> list = new List<OccNControlPoint>();
			_occPathsPoints = new Dictionary<OccNControlPoint, OccNChannel>();
			foreach (string neighbourhoodUniquePathId in _occAnchor.GetNeighbourhoodUniquePathIds())
			{
				OccNControlPoint occNControlPoint;
				OccNChannel occNChannel = SelfControler<BaseOccurrence>.FindInstance(neighbourhoodUniquePathId) as OccNChannel;
				if (occNChannel == null)
				{
					continue;
				}
				int anchorIndex = -1;
				for (int i = 0; i < occNChannel.MyPoints.Count; i++)
				{
					if (occNChannel.MyPoints[i] == _occAnchor.ID)
					{
						anchorIndex = i;
						break;
					}
				}
				if (anchorIndex < 0)
				{
					continue;
				}
				bool checkLoop = true;
				// MySegments[j - 1] is the segment entering point j, so the walk stops at the
				// first open segment.
				for (int j = anchorIndex + 1; j < occNChannel.MyPoints.Count && occNChannel.MySegments[j - 1]; j++)
				{
					// The channel's last point never counts as touching a shrink, because
					// MyShrinks[j] is read only while j < Count - 1.
					bool touchesShrink = occNChannel.MyShrinks != null && j < occNChannel.MyPoints.Count - 1 && (occNChannel.MyShrinks[j - 1] != 0 || occNChannel.MyShrinks[j] != 0);
					if (!touchesShrink || occNChannel.MyShrinks[j - 1] != occNChannel.MyShrinks[j])
					{
						// A null candidate also ends the walk in this direction.
						occNControlPoint = CheckControlPointForGrip(occNChannel.MyPoints[j], checkLoop);
						if (occNControlPoint == null)
						{
							break;
						}
						list.Add(occNControlPoint);
						if (!_occPathsPoints.ContainsKey(occNControlPoint))
						{
							_occPathsPoints.Add(occNControlPoint, occNChannel);
						}
						checkLoop = false;
					}
					if (touchesShrink && occNChannel.MyShrinks[j - 1] != occNChannel.MyShrinks[j])
					{
						break;
					}
				}
				checkLoop = true;
				// MySegments[j] is the segment between point j and point j + 1 on the way back
				// toward index 0.
				for (int j = anchorIndex - 1; j >= 0 && occNChannel.MySegments[j]; j--)
				{
					// Index 0 never counts as touching a shrink, because MyShrinks[j - 1] is read
					// only for j above zero.
					bool touchesShrink = occNChannel.MyShrinks != null && j != 0 && (occNChannel.MyShrinks[j] != 0 || occNChannel.MyShrinks[j - 1] != 0);
					if (!touchesShrink || occNChannel.MyShrinks[j] != occNChannel.MyShrinks[j - 1])
					{
						occNControlPoint = CheckControlPointForGrip(occNChannel.MyPoints[j], checkLoop);
						if (occNControlPoint == null)
						{
							break;
						}
						list.Add(occNControlPoint);
						if (!_occPathsPoints.ContainsKey(occNControlPoint))
						{
							_occPathsPoints.Add(occNControlPoint, occNChannel);
						}
						checkLoop = false;
					}
					if (touchesShrink && occNChannel.MyShrinks[j] != occNChannel.MyShrinks[j - 1])
					{
						break;
					}
				}
			}
			foreach (OccNControlPoint item in list)
			{
				item.ShowSpecialGrips();
			}
		}

		/// <summary>
		/// Returns null for non-control points, leading points and clip points. When checkLoop is
		/// set, it also returns null if the candidate's bunch points match the anchor's neighbour
		/// point IDs more than once, counting the same ID met twice.
		/// </summary>
		private OccNControlPoint CheckControlPointForGrip(string ptId, bool checkLoop)
		{
			OccNControlPoint occNControlPoint = SelfControler<BaseOccurrence>.FindInstance(ptId) as OccNControlPoint;
			if (occNControlPoint != null && !(occNControlPoint is OccNLeadingPoint) && !(occNControlPoint is OccNClipPoint))
			{
				if (checkLoop)
				{
					string b = null;
					base.Nailboard.ResetOccPassed();
					List<OccNControlPoint> list = new List<OccNControlPoint>();
					occNControlPoint.FindAllBunchPoints(list, null, _occAnchor.ID);
					foreach (string neighbourhoodPointsID in _occAnchor.GetNeighbourhoodPointsIDs())
					{
						foreach (OccNControlPoint item in list)
						{
							if (item.ID == neighbourhoodPointsID)
							{
								if (b != null)
									return null;
								b = neighbourhoodPointsID;
							}
						}
					}
				}
				return occNControlPoint;
			}
			return null;
		}

		/// <summary>
		/// Stage 0 restricts highlight and selection to anchors passing the filter. Stage 1 sets a
		/// negative-custom select filter listing OccNLocalShrinkGrid and turns on special grips for
		/// all organizer control points.
		/// </summary>
		protected override void SetSelectSetFilters()
		{
			switch (_stage)
			{
			case 0:
				_drawing.SelectSet.Clear();
				_drawing.HighlightSet.ClearFilters();
				_drawing.HighlightSet.FilterType = SelectionFilterType.Custom;
				_drawing.HighlightSet.CustomSelSetFilterMethod = _filterAnchor;
				_drawing.SelectSet.ClearFilters();
				_drawing.SelectSet.FilterType = SelectionFilterType.Custom;
				_drawing.SelectSet.CustomSelSetFilterMethod = _filterAnchor;
				break;
			case 1:
				_drawing.HighlightSet.ClearFilters();
				_drawing.SelectSet.FilterType = (SelectionFilterType.Negative | SelectionFilterType.Custom);
				_drawing.SelectSet.FilterTypeList.Clear();
				_drawing.SelectSet.FilterTypeList.Add(typeof(OccNLocalShrinkGrid));
				foreach (OccNControlPoint organizerOccurrencesI in _drawing.GetOrganizerOccurrencesIs<OccNControlPoint, OccNControlPoint>())
				{
					organizerOccurrencesI.SpecialGrips = true;
				}
				break;
			}
		}

		private void ValidateSelectedAnchor()
		{
			if (_occAnchor != null && !_filterAnchor(_occAnchor))
			{
				_occAnchor = null;
			}
		}

		/// <summary>
		/// Only InitialRatios is copied by the args constructor; the other collections are passed
		/// as the operator's own instances.
		/// </summary>
		public override BaseN2DMoveHSegmentsOp.SegmentMoveArgs GetSegmentMoveArgs()
		{
			return new ShrinkSegmentMoveArgs(_shrink, _shrinkId, _occShrink, _occMyPath, _occAnchor, _occGrip, _removedPts, _occNearParts, _occNearPaths, _initialRatios, _diffPosition, _moved);
		}

		/// <summary>
		/// Builds the grip map first, since BeginMoving needs it. It returns true only if a step
		/// was applied, so a rejected start, a too-short length or a cancelled shrink gives false,
		/// and the grips are hidden in every case.
		/// </summary>
		public bool MoveOnceDynamic(float angle, float length)
		{
			ShowSpecialGrips();
			bool result = false;
			if (BeginMoving())
			{
				DoMoving(angle, length);
				EndMoving();
				_drawing.CurrentView.Render();
				_moving = false;
				result = _moved;
			}
			HideSpecialGrips();
			return result;
		}

		/// <summary>
		/// BeginMoving falls back to this grip's renderable when no grip is picked, and DoMoving
		/// measures from the anchor centre stored here.
		/// </summary>
		public void InitializeDynamically(OccNControlPoint occAnchor, OccNControlPoint occGrip)
		{
			_occGrip = occGrip;
			_occAnchor = occAnchor;
			_centerAnchor = occAnchor.Center;
		}

		/// <summary>
		/// Snapshot of the shrink state passed to move listeners; InitialRatios is copied so later
		/// changes to the operator's dictionary do not show through.
		/// </summary>
		public class ShrinkSegmentMoveArgs : BaseN2DMoveHSegmentsOp.SegmentMoveArgs
		{
			public bool Shrink;

			public int ShrinkID;

			public OccNControlPoint OccAnchor;

			public OccNControlPoint OccGrip;

			public List<OccNControlPoint> RemovedPts;

			public OccNShrinkChannel OccShrink;

			public OccNChannel OccMyPath;

			public Vector3 DiffPosition;

			public Dictionary<string, float> InitialRatios;

			public ShrinkSegmentMoveArgs(bool shrink, int shrinkId, OccNShrinkChannel occShrink, OccNChannel occMyPath, OccNControlPoint occAnchor, OccNControlPoint occGrip, List<OccNControlPoint> removedPts, Dictionary<string, OccBaseNailWorkBunch> occParts, Dictionary<string, OccNControlPath> occPaths, Dictionary<string, float> initialRatios, Vector3 diffPosition, bool moved)
				: base(occParts, occPaths, moved)
			{
				Shrink = shrink;
				ShrinkID = shrinkId;
				OccShrink = occShrink;
				OccAnchor = occAnchor;
				OccGrip = occGrip;
				OccMyPath = occMyPath;
				RemovedPts = removedPts;
				DiffPosition = diffPosition;
				InitialRatios = new Dictionary<string, float>(initialRatios);
			}
		}

		/// <summary>
		/// OccPath is the shrink channel that OnHSegmentShrink reads back after the listeners run.
		/// </summary>
		public class BeforeShrinkSegmentMoveArgs
		{
			public ShrinkSegmentMoveArgs Args;

			public OccNShrinkChannel OccPath;

			public BeforeShrinkSegmentMoveArgs(ShrinkSegmentMoveArgs shrinkArgs, OccNShrinkChannel occShrinkPath)
			{
				Args = shrinkArgs;
				OccPath = occShrinkPath;
			}
		}

		public delegate void OpBeforeHSegmentShrink(object sender, CancelableEventArgs<BeforeShrinkSegmentMoveArgs> e);
	}
}
