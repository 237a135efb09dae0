/*
 * Places an imported vector symbol by following the mouse. Each move computes a point, translates
 * the symbol's renderable to it and re-renders, and a left click sets the final position and
 * reports stage 1. Positions are ignored until VectorSymbol is set, because only then does a
 * renderable exist.
 */
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.Actuator.Operators.Designer;

namespace QUADATO.Harness.Actuator.Operators.Workdesk
{
  public class OpD3DPlaceImportedSymbol : OpD3DConstructWithHelpers
  {
    private OccVectorSymbol _vSmbl;
    private IRenderable _rnd;

    public OpD3DPlaceImportedSymbol(FlexWorkdesk wdsk)
      : base(wdsk)
    {
      if (wdsk != null)
      {
        // The XY clip plane and its Z normal are set only when a workdesk is given.
        _clipPlane = Plane.PlaneXY;
        _clipNormal = Vector3.UnitZ;
      }
    }

    public OccVectorSymbol VectorSymbol
    {
      get { return _vSmbl; }

      set
      {
        _vSmbl = value;
        // The renderable is fetched at once on assignment, so the value must be non-null.
        _rnd = _vSmbl.GetRenderable();
      }

    }
    public override EventResult On_MouseMove(object sender, FMouseEventArgs E)
    {
      SetPosition(ComputePoint(E));
      _View.Render();
      return EventResult.OK;
    }

    public override EventResult OnLMouseDown(object sender, FMouseEventArgs E)
    {
      SetPosition(ComputePoint(E));

      // only 'X' and 'Y' coords are actual!
      RaiseStageFinished(1);
      return EventResult.OK;
    }

    protected override Point3 ComputePoint(FMouseEventArgs E)
    {
      Point3 pt = base.ComputePoint(E);

      // Set 'Z' = 0.0 for Workdesk.
      if (Designer.IsRuntimeEnvironment(CmdRunEnv.Workdesk))
        pt.z = 0.0f;
      return pt;
    }

    public void SetPosition(Point3 pos)
    {
      // An invalid point or a missing renderable leaves the symbol where it was.
      if (pos.IsValid())
      {
        if (_rnd != null)
          _rnd.Translation = (Vector3)pos;
      }
    }
  }
}
