/*
 * Shared base for designer commands that build a control path point by point. Subclasses supply
 * indexed point access, point creation and the path being built. This class removes or swaps
 * points in that path, keeps the sorted control-point list and the point constraints in step, and
 * switches a temporary fixed distance for construction dimensions according to how many points the
 * path holds.
 */
using System.Windows.Forms;
using QUADATO.Harness.Actuator.Commands.Designer.BaseCommands;
using QUADATO.Harness.Actuator.Commands.Designer.Support;
using QUADATO.Harness.Common;
using QUADATO.Harness.Core.Commands;
using QUADATO.Harness.Core.Commands.Recordable;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Primitives.Utils;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Organization.Support;
using Node = QUADATO.Harness.Graphics.Geometrics.SceneNode;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.Core.Commands.Recordable.Interfaces;
using Point = QUADATO.Harness.MathLib.Point3;
using static QUADATO.Harness.MathLib.MathLibOperations;
using static System.Math;
using QUADATO.Harness.Primitives;


namespace QUADATO.Harness.Actuator.Commands.Designer
{
  public abstract class CmdD3DPlaceControlPathBase : CmdD3DBaseConstructionAlphaDimension,
                                                      ICmdControlPathConstructorWYSIWYG
  {
    private CPConstraintHelper _cpConstraintHelper;

    protected CmdD3DPlaceControlPathBase(FlexDesigner dsgn, BaseOccurrence occ) : base(dsgn, occ) { }

    #region ICmdControlPathConstructorWYSIWYG
    protected SortedOccsControlPath SortedControlPath { get { return _sortedOccs as SortedOccsControlPath; } }

    protected CPConstraintHelper CpConstraintHelper
    {
      // Created on first access from the organizer and the sorted occurrences held at that moment.
      get { return _cpConstraintHelper ?? (_cpConstraintHelper = new CPConstraintHelper(_organizer, _sortedOccs)); }
    }

    protected abstract OccControlPoint GetPoint(int index);

    public OccControlPoint GetLastControlPoint()
    {
      return GetPoint(-1);
    }

    public abstract OccControlPoint CreateControlPoint(Point coords);
    public virtual void AddControlPointToPath(OccControlPoint pointToAdd)
    {
      UpdateRadialGridHelperMode();
    }

    public virtual void DestroyLastPoint(OccControlPoint pointToReplace = null)
    {
      var pt = GetLastControlPoint();
      DestroyPoint(pt, pointToReplace);
    }

    /// <summary>
    /// Without a replacement, the point and its relations leave the path; with one, the two points
    /// are swapped in the path. In both cases the point is then dropped from the sorted list, and
    /// OnControlPointDestroy runs before the optional Dispose, so constraints are removed while the
    /// point is still intact.
    /// </summary>
    protected virtual void DestroyPoint(OccControlPoint toDestroy, OccControlPoint pointToReplace = null, bool dispose = true)
    {
      if (pointToReplace == null)
      {
        CreatedIPath.RemoveControlPointAndRelations(toDestroy);
      }
      else
      {
        CreatedIPath.SwapControlPoints(toDestroy, pointToReplace);
      }

      SortedControlPath.ControlPoints.RemoveOcc(toDestroy);
      OnControlPointDestroy(toDestroy, pointToReplace);

      if (dispose)
      {
        toDestroy.Dispose();
      }
    }

    protected virtual void OnControlPointDestroy(OccControlPoint cp, OccControlPoint pointToReplace = null)
    {
      CpConstraintHelper.DestroyPointConstraints(cp);
      UpdateRadialGridHelperMode();
    }

    protected virtual bool CanUndoLastPoint()
    {
      return CreatedIPath != null &&
             CreatedIPath.CPCount > 0;
    }

    public abstract IControlPathModifiable CreatedIPath { get; }

    /// <summary>
    /// With UseWYSIWYG, GetPoint is asked for index -2 instead of the -1 that GetLastControlPoint
    /// uses.
    /// </summary>
    protected OccControlPoint GetLastPlacedPoint()
    {
      return GetPoint(UseWYSIWYG ? -2 : -1);
    }

    #endregion

    protected void UpdateRadialGridHelperMode()
    {
      if (!AllowConstructionDimensions)
      {
        return;
      }

      // Fixed distance is on while the path has fewer than three points: with 2 points it is
      // toggled on, and with 3 it is toggled off.
      ToggleTemporaryFixedDistance(CreatedIPath.CPCount < 3);
    }
  }
}
