/*
 * Holds the undo and redo steps for shrinking or unshrinking a channel segment. The constructor
 * snapshots each nearby part's move angle and distance and each nearby path's update flags into
 * lists kept index-aligned with the parts and paths. Undo moves parts back by the negated
 * difference and refreshes paths and fan settings. It then removes the shrink segment and
 * occurrence, or rebuilds the shrink channel between the two point IDs. Redo mirrors these steps,
 * and both finish by replaying any attached multi-command and re-rendering.
 */
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using System.Collections.Generic;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.ProjectCore.Occurrences;


namespace QUADATO.Harness.Actuator.Commands.Nailboard
{
  public class CmdN2DShrinkSegStorage : BaseN2DSegmentStorageCmd
  {
    private Point3 _centerGrip;
    private Vector3 _difference;
    private List<OccNControlPoint> _removedOccs;
    private List<List<bool>> _imoveUpdates;
    private List<float> _imoveAngles;
    private List<float> _imoveDistances;
    private bool _shrink;
    private int _shrinkId;
    private string _ptId1;
    private string _ptId2;
    private OccNShrinkChannel _occShrink;
    private OccNChannel _occMyPath;
    private Dictionary<BaseOccurrence, RelSnapshot> _relSnapshot;
    private Dictionary<string, float> _initialRatios;


    /// <summary>
    /// The removed points and ratios are copied, so later changes to the caller's collections do
    /// not affect this record. _imoveAngles[i] and _imoveDistances[i] belong to _occNearParts[i],
    /// and _imoveUpdates[i] belongs to _occNearPaths[i].
    /// </summary>
    public CmdN2DShrinkSegStorage(FlexNailboard nailboard, Point3 center, Vector3 difference, OccNShrinkChannel occShrink, OccNChannel occMyPath, bool shrink, int shrinkId, string ptId1, string ptId2, List<OccNControlPoint> removedOccs, Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, Dictionary<string, float> initialRatios)
      : base(nailboard)
    {
      _repeatable = false;
      _occShrink = occShrink;
      _centerGrip = center;
      _difference = difference;
      _occNearPaths = new List<OccNControlPath>();
      _occNearParts = new List<OccBaseNailWorkBunch>();
      _shrink = shrink;
      _ptId1 = ptId1;
      _ptId2 = ptId2;
      _occMyPath = occMyPath;
      _shrinkId = shrinkId;
      _removedOccs = new List<OccNControlPoint>(removedOccs);
      _initialRatios = new Dictionary<string, float>(initialRatios);
      _imoveAngles = new List<float>();
      _imoveDistances = new List<float>();
      _imoveUpdates = new List<List<bool>>();

      foreach (OccBaseNailWorkBunch occBP in occParts.Values)
      {
        _occNearParts.Add(occBP);
        _imoveAngles.Add(occBP.IMoveAngle);
        _imoveDistances.Add(occBP.IMoveDistance);
      }
      foreach (OccNControlPath occP in occPaths.Values)
      {
        _occNearPaths.Add(occP);
        _imoveUpdates.Add(occP.IMoveUpdates);
      }
    }


    public override void Undo()
    {
      for (int i = 0; i < _occNearParts.Count; i++)
      {
        _occNearParts[i].ShrinkOnceByAnchor(_centerGrip, -_difference, _imoveDistances[i], _imoveAngles[i]);
      }
      for (int i = 0; i < _occNearPaths.Count; i++)
      {
        _occNearPaths[i].Update2DRenderable(_imoveUpdates[i]);
      }
      foreach (var occ in _occNearParts)
      {
        if (occ is IFanPoint)
        {
          ((IFanPoint)occ).FanSupp.PropageteFanSettings(((IFanPoint)occ).Center);
        }
      }
      // The removal branch needs a shrink segment to exist (ID above zero). Otherwise the undo
      // rebuilds the shrink channel from the two point IDs.
      if (_shrink && _occMyPath != null && _shrinkId > 0)
      {
        _occMyPath.RemoveShrinkSegment(_shrinkId);
        // The relation snapshot is captured just before the occurrence is removed, and Redo
        // restores exactly this snapshot. The shrink branch of Redo therefore expects this Undo
        // branch to have run first.
        _relSnapshot = _nailboard.CreateRelationSnaphotOcc(_occShrink, new Dictionary<BaseOccurrence, RelSnapshot>(), _nailboard);
        _occShrink.DetachGraphics();
        _nailboard.RemoveOccurrence(_occShrink);
        foreach (OccNControlPoint occN in _removedOccs)
        {
          // Control points hidden by the shrink are brought back once the shrink occurrence is
          // gone.
          occN.EnableDuringShrinking();
        }
      }
      else
      {
        _occShrink.RecreateMe(_ptId1, _ptId2);
      }
      if (_multiCmd != null)
      {
        _multiCmd.Undo();
      }
      _nailboard.CurrentView.Render();
    }
    public override void Redo()
    {
      // Redo tests for both point IDs instead of the segment ID, since InsertShrinkSegment works
      // from the point IDs.
      if (_shrink && _occMyPath != null && _ptId1 != null && _ptId2 != null)
      {
        _occMyPath.InsertShrinkSegment(_ptId1, _ptId2);
        _nailboard.RestoreRelationSnapshotOcc(_relSnapshot, _nailboard);
        _nailboard.AddOccurrence(_occShrink);
        _occShrink.AttachGraphics(null);
        foreach (OccNControlPoint occN in _removedOccs)
        {
          occN.DisableDuringShrinking();
        }
      }
      for (int i = 0; i < _occNearParts.Count; i++)
      {
        float imove;
        // A control point with a stored ratio is placed proportionally along the edge between
        // point _ptId1 and the center grip. For example, an edge of length 10 with ratio 0.3 gives
        // a move of 3. Every other part reapplies its stored distance and angle with no extra
        // offset.
        if (_initialRatios.TryGetValue(_occNearParts[i].ID, out imove))
        {
          OccNControlPoint occN = _occNearParts[i] as OccNControlPoint;
          if (occN != null)
          {
            Vector3 hp = (SelfControler<BaseOccurrence>.FindInstance(_ptId1) as OccNControlPoint).Translation;
            Vector2 edge = new Vector2((Point3)hp, _centerGrip);
            float imoveNew = edge.Length * imove;
            occN.ShrinkByAnchor((Point3)hp, edge, imoveNew);
            continue;
          }
        }
        _occNearParts[i].ShrinkOnceByAnchor(_centerGrip, Vector3.Zero, _imoveDistances[i], _imoveAngles[i]);
      }
      for (int i = 0; i < _occNearPaths.Count; i++)
      {
        _occNearPaths[i].Update2DRenderable(_imoveUpdates[i]);
      }
      foreach (var occ in _occNearParts)
      {
        if (occ is IFanPoint)
        {
          ((IFanPoint)occ).FanSupp.PropageteFanSettings(((IFanPoint)occ).Center);
        }
      }
      // In the unshrink case the channel is rebuilt here, after the parts and paths have been
      // moved.
      if (!_shrink && _ptId1 != null && _ptId2 != null)
      {
        _occShrink.RecreateMe(_ptId1, _ptId2);
      }
      // Any attached multi-command is replayed after this record's own changes, in the same order
      // as in Undo.
      if (_multiCmd != null)
      {
        _multiCmd.Redo();
      }
      _nailboard.CurrentView.Render();
    }
  }
}
