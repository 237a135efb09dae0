/*
 * Pastes the point offsets stored by CmdD3DCopyRoute into each selected control path that passes
 * TestOcc, replacing that path's interior non-oriented points. AfterSSTest runs first and records,
 * per path, which end the user selected as the anchor. The first Redo then calls CreatePoints,
 * which saves the old points and active dimensions and builds the new points. Later Undo and Redo
 * calls swap the saved old and new point lists in and out. The lists are indexed in parallel with
 * _occurrences, so the order of paths must not change between these calls.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands.Designer.Replace;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Controls;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.Graphics.Selection;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using Utils = QUADATO.Harness.Core.Utils.Utils;
namespace QUADATO.Harness.Actuator.Commands.Designer.Routing
{
	public class CmdD3DPasteRoute : CmdD3DPlaceBase_Deprecated<OccControlPath>
	{
		/// <summary>
		/// New pasted points for each path, at the same index as the path in _occurrences; filled
		/// only by CreatePoints, so an empty list means no points have been created yet.
		/// </summary>
		private List<List<OccNonOrientedControlPoint>> _points;
		/// <summary>
		/// Every control point each path had before pasting, oriented ends included, in the path's
		/// original order so Undo can rebuild it.
		/// </summary>
		private List<List<OccControlPoint>> _oldpoints;
		/// <summary>
		/// Anchor endpoint per path; an entry stays null when neither end of that path was in the
		/// selection.
		/// </summary>
		private OccOrientedControlPoint[] _firstPoints;
		public bool ShowMessages = true;
		public CmdD3DPasteRoute(FlexBaseOrganizer org, CmdRunEnv environment)
			: base(org)
		{
			_points = new List<List<OccNonOrientedControlPoint>>();
			_oldpoints = new List<List<OccControlPoint>>();
		}
		protected override void CreateOperator()
		{
		}
		protected override void SetUpOperator()
		{
			// With no path collected, the user is warned, and Break ends the setup either way.
			if (_occurrences.Count == 0 && ShowMessages)
			{
				FlexMessageBox.Warning("Designer", "paste_path_bundled");
			}
			Break();
		}
		protected override void AfterSSTest()
		{
			List<BaseOccurrence> list = new List<BaseOccurrence>(_organizer.SelectSet.GetSelectionArray());
			int pathIndex = 0;
			_firstPoints = new OccOrientedControlPoint[_occurrences.Count];
			foreach (OccControlPath allCollectedOcc in _occurrences)
			{
				allCollectedOcc.GetEndingPoints<OccOrientedControlPoint>(out var e, out var d);
				// A selected oriented point counts only if its ID matches one of this path's two
				// ends.
				OccOrientedControlPoint occOrientedControlPoint = list.Find((BaseOccurrence B) => B is OccOrientedControlPoint point && (point.ID == e.ID || point.ID == d.ID)) as OccOrientedControlPoint;
				if (occOrientedControlPoint != null)
				{
					_firstPoints[pathIndex] = occOrientedControlPoint;
				}
				pathIndex++;
			}
		}
		protected override bool TestOcc(BaseOccurrence occ)
		{
			return TestOcc(Designer, occ);
		}
		protected override OccControlPath GetItemFromSeleSet(BaseOccurrence occ)
		{
			if (Utils.ObjectIs<OccCableForked>(occ))
			{
				// A forked cable is replaced by its top cable entity; the result is null if that
				// entity is not an OccCableForked.
				return ((OccCableForked)occ).GetTopCableEntity() as OccCableForked;
			}
			return base.GetItemFromSeleSet(occ);
		}
		public static bool TestOcc(FlexBaseOrganizer org, BaseOccurrence occ)
		{
			OccControlPath occControlPath = occ as OccControlPath;
			OccControlPath topCablePath = (Utils.ObjectIs<IOccCablesSubpart>(occ) ? (((IOccCablesSubpart)occ).GetTopCable() as OccControlPath) : null);
			// A path qualifies only if neither it nor its top cable is bundled and it has no
			// slaved OccPointLeadingPart.
			if (occControlPath != null && !occControlPath.IsBundledAnywhere && (topCablePath == null || !topCablePath.IsBundledAnywhere) && !org.GetSlavedOccsIs<OccPointLeadingPart, OccPointLeadingPart>(occControlPath).Any())
			{
				return true;
			}
			return false;
		}
		public override void Undo()
		{
			base.Undo();
			int pathIndex = 0;
			foreach (OccControlPath allCollectedOcc in _occurrences)
			{
				foreach (OccNonOrientedControlPoint item in _points[pathIndex])
				{
					// The cached radius is refreshed before the point is taken out of the path and
					// the organizer.
					item.UpdateCachedIRad();
					item.DetachGraphics();
					allCollectedOcc.RemoveControlPoint(item.ID);
					_organizer.RemoveOccurrence(item);
				}
				allCollectedOcc.GetEndingPoints<OccOrientedControlPoint>(out var e, out var d);
				// Both ends are removed as well, because the loop below re-adds every old point in
				// its saved order, ends included.
				allCollectedOcc.RemoveControlPoint(e.ID);
				allCollectedOcc.RemoveControlPoint(d.ID);
				foreach (OccControlPoint oldPoint in _oldpoints[pathIndex])
				{
					// Only non-oriented points were removed from the organizer, so only they are
					// added back to it and reattached.
					if (oldPoint is OccNonOrientedControlPoint)
					{
						_organizer.AddOccurrence(oldPoint);
						oldPoint.AttachGraphics(null);
					}
					allCollectedOcc.AddControlPointAndRelations(oldPoint, allCollectedOcc.GetPolycylinders().FirstOrDefault());
				}
				pathIndex++;
			}
			ADimHolder.RestoreOld();
			_graphicsControl.Render();
		}
		public override void Redo()
		{
			base.Redo();
			// On the first Redo there is nothing stored yet, so the points are built from the
			// copied data.
			if (_points.Count == 0)
			{
				CreatePoints();
				return;
			}
			int pathIndex = 0;
			foreach (OccControlPath allCollectedOcc in _occurrences)
			{
				foreach (OccControlPoint oldPoint in _oldpoints[pathIndex])
				{
					if (oldPoint is OccNonOrientedControlPoint)
					{
						oldPoint.DetachGraphics();
						allCollectedOcc.RemoveControlPoint(oldPoint.ID);
						_organizer.RemoveOccurrence((OccNonOrientedControlPoint)oldPoint);
					}
				}
				foreach (OccNonOrientedControlPoint newPoint in _points[pathIndex])
				{
					_organizer.AddOccurrence(newPoint);
					newPoint.AttachGraphics(null);
					// Each point goes in at index 1, so the path ends up in reverse list order,
					// matching the order CreatePoints produced.
					allCollectedOcc.InsertControlPointAndRelations(1, newPoint, allCollectedOcc.GetPolycylinders().FirstOrDefault(), true);
					newPoint.UpdateStyle();
				}
				pathIndex++;
			}
			ADimHolder.RestoreNew();
			_graphicsControl.Render();
		}
		private void CreatePoints()
		{
			int pathIndex = 0;
			foreach (OccControlPath allCollectedOcc in _occurrences)
			{
				List<OccNonOrientedControlPoint> newPoints = new List<OccNonOrientedControlPoint>();
				List<OccControlPoint> oldPoints = new List<OccControlPoint>();
				_points.Add(newPoints);
				_oldpoints.Add(oldPoints);
				allCollectedOcc.GetEndingPoints<OccOrientedControlPoint>(out var e, out var d);
				// The path's current active dimensions are stored before any points change, so
				// Undo can restore them.
				ADimHolder.AddOldAD(allCollectedOcc.GetActiveDimensions(), true);
				foreach (string allControlPoint in allCollectedOcc.GetAllControlPoints())
				{
					OccControlPoint occControlPoint = SelfControler<BaseOccurrence>.FindInstance(allControlPoint) as OccControlPoint;
					oldPoints.Add(occControlPoint);
					if (occControlPoint is OccNonOrientedControlPoint occNonOrientedControlPoint)
					{
						occNonOrientedControlPoint.UpdateCachedIRad();
						occControlPoint.DetachGraphics();
						allCollectedOcc.RemoveControlPoint(occControlPoint.ID);
						_organizer.RemoveOccurrence(occControlPoint);
					}
				}
				R3DPolycylinderBendChecking polycylinder = allCollectedOcc.GetPolycylinders().FirstOrDefault();
				OccOrientedControlPoint occ = e;
				// With no selected anchor, the paste starts from end e.
				if (_firstPoints[pathIndex] != null)
				{
					occ = _firstPoints[pathIndex];
				}
				// insertBeforeLast is true when the copy orientation differs from whether the paste
				// starts at end d, so the points are inserted before the last point instead of
				// after the first.
				bool insertBeforeLast = (CmdD3DCopyRoute.DefaultOrientation ^ ((object)occ == d));
				// Example: if DefaultOrientation is true and occ is e, then true ^ false gives
				// true, so the points go before the last point.
				foreach (Point3 pointsToPaste in CmdD3DCopyRoute.PointsToPaste)
				{
					OccNonOrientedControlPoint pastedPoint = new OccNonOrientedControlPoint(_organizer);
					_organizer.AddOccurrence(pastedPoint);
					// Each offset is subtracted from the anchor centre; an anchor at (10,0,0) with
					// an offset of (2,0,0) gives a point at (8,0,0).
					pastedPoint.AddRenderable(new R3DNonOrientedControlPoint(occ.Center - pointsToPaste, 0.001f, _organizer.CurrentView), _organizer.CurrentView.Scene);
					pastedPoint.AttachGraphics(null);
					if (insertBeforeLast)
					{
						allCollectedOcc.InsertControlPointAndRelations(allCollectedOcc.CPCount - 1, pastedPoint, polycylinder, true);
						// Inserting at CPCount-1 keeps the path in paste order, while Insert(0)
						// reverses the list. Redo's index-1 insertion then rebuilds the same path
						// order.
						newPoints.Insert(0, pastedPoint);
					}
					else
					{
						allCollectedOcc.InsertControlPointAndRelations(1, pastedPoint, polycylinder, true);
						// Inserting each point at index 1 puts the last pasted point next to the
						// first end, which reverses the paste order in the path.
						newPoints.Add(pastedPoint);
					}
					allCollectedOcc.SetRadiusAtPoint(pastedPoint);
					pastedPoint.UpdateStyle();
				}
				if (Designer.ActiveDimensionsEnabled(allCollectedOcc))
				{
					ADimHolder.AddNewAD(allCollectedOcc.CreateActiveDimensions(), false);
				}
				pathIndex++;
			}
			_graphicsControl.Render();
		}
		public override void Dispose()
		{
			if (!_disposed)
			{
				// After an undo the pasted points are out of the scene, and otherwise the replaced
				// old points are, so the detached set is the one disposed. Oriented ends stay in
				// the path and are never disposed here.
				IEnumerable<OccControlPoint> enumerable = _unDone ? _points.SelectMany((List<OccNonOrientedControlPoint> l) => l.Cast<OccControlPoint>()) : _oldpoints.SelectMany((List<OccControlPoint> l) => l.Cast<OccControlPoint>());
				foreach (OccControlPoint item in enumerable.Where((OccControlPoint cp) => Utils.ObjectIs<OccNonOrientedControlPoint>(cp)))
				{
					((OccNonOrientedControlPoint)item).Dispose();
				}
			}
			base.Dispose();
		}
	}
}
