/*
 * Runs an interactive move of a harness segment on the workdesk. The first left click picks an
 * anchor control point, and the harness graph is split into subtrees at that anchor. Each subtree
 * root that passes IsSuitablePoint becomes a lever point, mapped to all points of its subtree. A
 * later click on a lever builds a MoveHarnessSegment for that subtree and starts a translation
 * that mouse moves snap through the radial grid centred on the anchor; mouse up ends it. Points
 * are flattened to Z = 0 before grid work, and progress is reported by casting Stage values to int
 * for RaiseStageFinished.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Actuator.Commands;
using QUADATO.Harness.Actuator.Commands.CommonOcc;
using QUADATO.Harness.Actuator.Commands.Workdesk.Support;
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Graph;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.HarnessPathGraph;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Common.Extensions;

namespace QUADATO.Harness.Actuator.Operators.Workdesk
{
  public class OpD3DMoveHarnessSegment : Op3DSelectOcc
  {
    #region Nested type: Stage

    /// <summary>
    /// LMB is raised after the anchor is picked, ShowGrid on the first lever pick,
    /// CollectTransformations after each finished drag, and RMB on right mouse up.
    /// </summary>
    public enum Stage
    {
      LMB = 0,
      CollectTransformations = 10,
      ShowGrid = 20,
      RMB = 100
    }

    #endregion

    /// <summary>
    /// Makes sure ShowGrid is raised, and the grid switched on, only for the first lever pick in
    /// this operator's life.
    /// </summary>
    private bool _firstRun = true;
    private OccControlPoint _basePoint;
    private OccControlPoint _movedPoint;
    private OccGridRadial _grid;
    /// <summary>
    /// XY position of the lever when the current drag starts; updated on mouse up so the next drag
    /// measures from where the lever ended.
    /// </summary>
    private Point3 _refpoint;
    /// <summary>
    /// Keyed by the root of each subtree found at the anchor; the value lists every control point
    /// of that subtree, which is what moves when that root is dragged.
    /// </summary>
    private Dictionary<OccControlPoint, List<OccControlPoint>> _possibleOccs;
    private MoveHarnessSegment _moveHS;

    public OpD3DMoveHarnessSegment(FlexWorkdesk wdsk)
      : base(wdsk)
    {
      _multiselect = false;

      if (wdsk != null && wdsk.WorkdeskData != null)
      {
        // The workdesk's shared radial grid stays hidden until a lever is picked; with no workdesk
        // data _grid stays null and HandleTranslate returns Point3.Invalid.
        _grid = wdsk.WorkdeskData.LocalRadialGrid;

        _grid.Visible = false;
      }
      _possibleOccs = new Dictionary<OccControlPoint, List<OccControlPoint>>();
      
      // Orbit on Shift applies only in the Workdesk run environment; elsewhere joystick tracking
      // is used instead.
      OrbitOnShift = FlexBaseOrganizer.GetEnvironmentFromOrg(wdsk) == CmdRunEnv.Workdesk;
      TrackJoystick = !OrbitOnShift;
    }

    internal CmdOccMultiCmdHandler AppliedTransforms
    {
      get
      {
        if (_moveHS == null) 
          return null;
        return _moveHS.AppliedTransforms;
      }
    }

    internal void BeginEdit()
    {
      if (_moveHS != null)
      {
        _moveHS.BeginEdit();
      }
    }

    internal void EndEdit()
    {
      if (_moveHS != null)
      {
        _moveHS.EndEdit();
      }
    }

    public override void Detach()
    {
      if (_grid != null)
      {
        _grid.Visible = false;
        Render();
      }
      base.Detach();
    }

    public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
    {
      base.OnLMouseDown(sender, E);
      // Cleared on every press, so a click that misses a lever leaves no drag active and mouse
      // move and mouse up then do nothing.
      _movedPoint = null;
      Designer.HighlightSet.Clear();
      if (Designer.SelectSet.Count > 0)
      {
        if (_basePoint == null)
        {
          SelectAnchorPoint(Wdsk.SelectSet.SelectedItem);
        }
        else
        {
          SelectLeverPoint(Wdsk.SelectSet.SelectedItem);
          if (_movedPoint != null)
          {
            // A new MoveHarnessSegment is built for each drag; the lever must be one of the roots
            // collected in SelectAnchorPoint, or the dictionary lookup throws.
            _moveHS = new MoveHarnessSegment(Designer);
            _moveHS.InitPositions(_possibleOccs[_movedPoint]);            
            HandleTranslate(E, TransformStatus.Begin);
          }
        }
      }
      return EventResult.OK;
    }

    public void SelectAnchorPoint(BaseOccurrence occ)
    {
      _basePoint = occ as OccControlPoint;
      if (_basePoint == null)
        return;

      RaiseStageFinished((int)Stage.LMB);
      // The harness graph is split at the anchor node; each subtree's root is a lever candidate,
      // and all of that subtree's nodes move with it. A repeated root would make Add throw.
      OcpGraph pd = OcpGraph.FromHarness(Wdsk, _basePoint);
      foreach (KeyValuePair<OcpNode, OcpGraph> tree in pd.DivideToSubtrees<OcpGraph>(new OcpNode(_basePoint)))
        if(IsSuitablePoint(tree.Key.Object))
          _possibleOccs.Add(tree.Key.Object, tree.Value.GetNodes().Select(n=>n.Object).ToList());

    }
    
    public void SelectLeverPoint(BaseOccurrence occ)
    {
      _movedPoint = occ as OccControlPoint;
      if (_movedPoint == null)
        return;
      
      if (_firstRun)
      {
        RaiseStageFinished((int)Stage.ShowGrid);
        _firstRun = false;
        if (!_grid.Visible)
        {
          _grid.Visible = true;
        }
      }

      // Sets the reference point and the grid from the lever's position without moving anything
      // yet.
      _refpoint = ClipToXY(_movedPoint.Center);
      ResizeGrid(ClipToXY(_basePoint.Center), _refpoint);
      Render();
    }

    public override EventResult OnLMouseMove(object sender, FMouseEventArgs E)
    {
      if (_basePoint != null && _movedPoint != null)
      {
        // The grid-snapped point drives the grid size; if there is no grid the point is invalid
        // and ResizeGrid returns early.
        Point3 pt = ClipToXY(HandleTranslate(E, TransformStatus.Transforming));
        ResizeGrid(ClipToXY(_basePoint.Center), pt);
      }
      return EventResult.OK;
    }

    public override EventResult OnLMouseUp(object sender, FMouseEventArgs E)
    {
      if (_movedPoint != null)
      {
        HandleTranslate(E, TransformStatus.End);
        RaiseStageFinished((int)Stage.CollectTransformations);
        // Moving the reference to the lever's new centre makes the next drag relative to where
        // this one ended.
        _refpoint = ClipToXY(_movedPoint.Center);
      }
      return EventResult.OK;
    }

    public override EventResult OnRMouseUp(object sender, FMouseEventArgs E)
    {
      // Only reports the stage; anchor, lever and candidates are kept.
      RaiseStageFinished((int)Stage.RMB);
      return EventResult.OK;
    }

    public override void Dispose()
    {
      if (_moveHS != null)
        _moveHS.Dispose();

      if(_possibleOccs != null)
        _possibleOccs.Clear();

      base.Dispose();
    }

    public bool CanSelectOcc(BaseOccurrence occ)
    {
      if (occ == null)
        return false;
      // Before an anchor exists any control point may be picked; afterwards only the collected
      // subtree roots may.
      if (_basePoint == null)
        return occ.ObjectIs<OccControlPoint>();
      else
        return _possibleOccs.Keys.Contains(occ);
    }

    /// <summary>
    /// Filters only when the anchor is an OccEndPointLeadingPart: a candidate whose first
    /// OccLeadingPart master is the same object as the anchor's is rejected, and a point where
    /// either master is missing is accepted.
    /// </summary>
    private bool IsSuitablePoint(OccControlPoint cp)
    {
      if (!(_basePoint is OccEndPointLeadingPart))
        return true;
      BaseOccurrence master1 = Wdsk.GetMasterOccsFirstIs<OccLeadingPart>(_basePoint);
      BaseOccurrence master2 = Wdsk.GetMasterOccsFirstIs<OccLeadingPart>(cp);
      return master2 == null || master1 == null || master1 != master2;
    }

    private void Render()
    {
      if (Designer != null && Designer.CurrentView != null)
      {
        Designer.CurrentView.Render();
      }
    }
    
    private Point3 HandleTranslate(FMouseEventArgs E, TransformStatus ts)
    {
      if (_grid == null)
        return Point3.Invalid;

      Point3 center = ClipToXY(_basePoint.Center);
      // The raw cursor location keeps its Z, unlike the centre and reference point.
      Point3 mloc = E.ClipLoc; 
      Point3 pt = _grid.UpdateGridAndAlign(center, _refpoint, mloc);

      if (_movedPoint != null)
      {
        // While dragging, commands are prepared only when snapping moved the point off the raw
        // cursor and the cursor is not on the anchor centre; Begin and End always prepare them.
        if ((!Math3D.PointEqual(mloc, pt) && !Math3D.PointEqual(mloc, _basePoint.Center)) || ts != TransformStatus.Transforming)
        {
          _moveHS.PrepareTransformCommands(center, _refpoint, pt, ts);
        }
      }
      return pt;
    }

    private Point3 ClipToXY(Point3 pt)
    {
      // For example, (3, 4, 7) becomes (3, 4, 0).
      return new Point3(pt.x, pt.y, 0);
    }

    /// <summary>
    /// Update GS,Grid to use when rotating moved objects
    /// moved only by other angle
    /// </summary>
    public void UpdateGrid()
    {
      if (_basePoint != null && _movedPoint != null)
      {
        ResizeGrid(ClipToXY(_basePoint.Center), ClipToXY(_movedPoint.Center));
      }
    }
    
    private void ResizeGrid(Point3 center, Point3 mousePoint)
    {
      // Returns without rendering if any point is invalid or there is no grid.
      if (!center.IsValid() || !_refpoint.IsValid() || !mousePoint.IsValid() || _grid == null)
      {
        return;
      }

      _grid.UpdateGridAndAlign(center, _refpoint, mousePoint);
      Render();

    }
  }
}
