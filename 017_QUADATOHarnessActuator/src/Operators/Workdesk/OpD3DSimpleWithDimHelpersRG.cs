/*
 * Ties the visibility of the workdesk grids to the dimension-helper display style: the global
 * style shows the global grid, and any other style shows the radial one. Both grids are fetched
 * lazily from the workdesk data and cached. The visibility each grid had at construction is
 * restored on Detach.
 */
using QUADATO.Harness.Actuator.Operators.Designer;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Workdesk;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

namespace QUADATO.Harness.Actuator.Operators.Workdesk
{
  public class OpD3DSimpleWithDimHelpersRG : OpD3DSimpleWithDimHelpers
  {
    private OccGridGlobal _gGrid;
    private OccGridRadial _rGrid;
    /// <summary>
    /// Captured in the constructor before DisplayStyle is set, so these hold the visibility the
    /// grids had before this operator.
    /// </summary>
    private readonly bool _gVis;
    private readonly bool _rVis;

    public OpD3DSimpleWithDimHelpersRG(FlexWorkdesk wdsk)
      : base(wdsk)
    {
      _gVis = GlobalGrid.Visible;
      _rVis = RadialGrid.Visible;
      // Goes through the override below, so if the global grid was visible, the radial grid is
      // hidden here.
      DisplayStyle = R3DDimensionalHelper.DisplayStyle.Global;
    }

    private OccGridGlobal GlobalGrid
    {
      get
      {
        // Cached after the first successful lookup and retried while workdesk data is missing.
        if (_gGrid == null && Workdesk != null && Workdesk.WorkdeskData != null)
        {
          _gGrid = Workdesk.WorkdeskData.GlobalGrid;
        }
        return _gGrid;
      }
    }
    
    private OccGridRadial RadialGrid
    {
      get
      {
        if (_rGrid == null && Workdesk != null && Workdesk.WorkdeskData != null)
        {
          _rGrid = Workdesk.WorkdeskData.LocalRadialGrid;
        }

        return _rGrid;
      }
    }


    public override void Detach()
    {
      GlobalGrid.Visible = _gVis;
      RadialGrid.Visible = _rVis;
      base.Detach();
    }

    public override R3DDimensionalHelper.DisplayStyle DisplayStyle
    {
      get { return base.DisplayStyle; }
      set
      {
        base.DisplayStyle = value;
        // If the global grid was hidden at construction, style changes leave both grids as they
        // are.
        if (!_gVis)
        {
          return;
        }

        if (value == R3DDimensionalHelper.DisplayStyle.Global)
        {
          GlobalGrid.Visible = true;
          RadialGrid.Visible = false;
        }
        else
        {
          RadialGrid.Visible = true;
          GlobalGrid.Visible = false;
        }
      }
    }
  }
}
