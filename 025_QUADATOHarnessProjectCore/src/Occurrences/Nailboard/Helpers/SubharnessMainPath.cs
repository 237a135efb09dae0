/*
 * Persists a subharness main path: the IDW of a control path, an optional main point IDW, and the
 * IDWs of selected points on that path. The class and field keys in the attributes name the
 * serialized data.
 */
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Core.Common;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;


namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard.Helpers
{

  [SerializedClass("HrnsMPath")]
  public class SubharnessMainPath
  {
    /// <summary>
    /// The main point defaults to an empty string and the point list to empty; the main path ID
    /// stays null.
    /// </summary>
    public SubharnessMainPath(){
      _mainPointIDW = string.Empty;
      _allPoints = new StringList();
    }

    public SubharnessMainPath(FlexNailboard nailboard, IEnumerable<FlexBaseDesigner> designers, string mainPathIDW, string mainPointIDW)
      : this()
    {
      // An empty path ID is logged and leaves the object in its default state.
      if(mainPathIDW.IsNullOrEmpty())
      {
        Log.Error("Trying to create SubharnessMainPath with main path being null or empty.", Log.VerbosityLevel.Normal);
        return;
      }

      var dsgns = designers.ToList();

      _mainPathIDW = mainPathIDW;
      _mainPointIDW = mainPointIDW?? string.Empty;

      if(dsgns.Count > 0)
      {
        OccNControlPath cp;
        // Points are collected only if at least one designer is given and the nailboard resolves
        // the ID to a control path. The designers are only counted.
        if( (cp =  nailboard?.GetOccurrenceByIDW(mainPathIDW) as OccNControlPath) != null) // Gets can return nil.
        {
          foreach(OccBaseNailWork cpt in cp.GetPathControlPoints().Cast<OccBaseNailWork>())
          {
            // Each path point's IDW is looked up among all occurrences, and the point is kept only
            // if that instance is an oriented control point or a leading-part point.
            OccControlPoint cptd = SelfControler<BaseOccurrence>.FindInstance(cpt.IDW) as OccControlPoint;
            if(ShouldBeInAllPoints(cptd))
            {
              _allPoints.Add(cpt.IDW);
            }
          }
        }
      }
    }

    public void SetAllPoints(IEnumerable<string> points)
    {
      // The list is recreated if null, then its contents are replaced.
      _allPoints = _allPoints ?? new StringList();
      _allPoints.Clear();
      _allPoints.AddRange(points);
    }

    private bool ShouldBeInAllPoints(OccControlPoint controlPoint)
    {
      return controlPoint is OccOrientedControlPoint || controlPoint is OccPointLeadingPart;
    }

    [Serialized("mpidw")]
    protected string _mainPathIDW;
    [Serialized("mp")]
    protected string _mainPointIDW;
    [Serialized("allpts")]
    protected StringList _allPoints;

    public string MainPointIDW => _mainPointIDW;
    public StringList AllPoints =>_allPoints;
    public string MainPathIDW => _mainPathIDW;
    }
}
