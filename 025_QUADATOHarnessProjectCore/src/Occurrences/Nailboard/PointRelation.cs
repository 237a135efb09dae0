/*
 * Stores a link from a nailboard point to a neighbouring point along a control path, with its
 * obesity and distance. When a shared point id is set, it takes the place of the point id for
 * rendering. Invalid holds null ids and -1 values so IsValid rejects it. PointRelationList is a
 * serializable list of these links.
 */
using System;
using System.Collections.Generic;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;

using QUADATO.Harness.MathLib.Utils;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  #region PointRelation

  [Serializable]
  [SerializedClass( "ptrel" )]
  public struct PointRelation
  {
    public static readonly PointRelation Invalid = new PointRelation( null, null, -1f, -1f );

    #region Fields

    [Serialized( "id", true )]
    public string PointId;

    [Serialized( "cpid" )]
    public string CPathId;

    [Serialized( "obez" )]
    public float Obesity;

    [Serialized( "len" )]
    public float Distance;

    [Serialized( "sid" )]
    public string ShrPointId;

    #endregion Fields

    #region Properties

    public string RdrPointId
    {
      // Example: ShrPointId "s" and PointId "p" yield "s"; a null ShrPointId yields "p".
      get { return ShrPointId != null ? ShrPointId : PointId; }
    }

    /// <summary>
    /// ShrPointId is optional (RdrPointId falls back to PointId), so it is not required here.
    /// </summary>
    public bool IsValid()
    {
      // Zero obesity and distance pass, while the -1 values used by Invalid fail.
      var res = ( PointId != null && CPathId != null && Obesity >= 0 && Distance >= 0 );
      return res;
    }

    #endregion Properties

    #region Constructors

    public PointRelation( string pointId, string controlPathId, float obesity, float distance )
    {
      PointId = pointId;
      CPathId = controlPathId;
      Obesity = obesity;
      Distance = distance;
      ShrPointId = null;
    }

    #endregion Constructors

    #region Other <public>

    public float GetLength( string fromPointId )
    {
      // The length is measured along the control path from fromPointId to PointId. When the path
      // id does not resolve, the result is NaN rather than zero.
      var path = BaseOccurrence.FindInstance( CPathId ) as OccNControlPath;

      if( path != null )
      {
        return path.GetLengthByIds( fromPointId, PointId );
      }

      return float.NaN;
    }

    #endregion Other
  }
  #endregion

  #region PointRelationList

  [Serializable]
  [SerializedClass( "ptrellist" )]
  public class PointRelationList : List<PointRelation>
  {
  }
  #endregion
}
