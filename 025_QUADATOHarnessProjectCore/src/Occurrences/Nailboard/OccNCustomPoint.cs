/*
 * Models a nailboard custom point that draws through its bunch part rather than its own
 * renderable, and gives it an undoable delete. When the point sits between exactly two control
 * points that are not collinear with it, CompleteDelete rotates the smaller side's bunch about
 * this point and removes the point from its channel. The angle, path id, point id and channel
 * index it records stay in memory only. PrepareDeleteUndo reads them to reinsert the point and
 * rotate back, so it is only meaningful after CompleteDelete, and it clears them when done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.LrsSystem;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Attributes;
using QUADATO.Harness.Core.Props;
using QUADATO.Harness.Core.Props.Collections;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Graphics;
using QUADATO.Harness.Graphics.Renderables;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Nailboard;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Organization;


namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
  #region OccNCustomPoint

  [ApiClass( DocumentSelection = ApiAttribute.DocumentSelectionFlags.Project,
            ApiName = "OccNbCustomPoint" )]
  [ApiIgnoreProperties( IgnoredPropertiesHpdNames = new[]
                                                    {
                                                      "Width_VH","Manufacturer","Supplier","AvoidApplyDisplayConfiguration", 
                                                      "Selectable"
                                                    } )]
  [Serializable]
  [SerializedClass( "o2_custpt" )]
  public class OccNCustomPoint : OccNControlPoint
  {
    // Undo state is kept only in memory, written by CompleteDelete and consumed and cleared by
    // PrepareDeleteUndo; it does not survive serialization.
    [NonSerialized]
    private string _delPathId;
    [NonSerialized]
    private string _delPtId;
    [NonSerialized]
    private float _delAngle;
    [NonSerialized]
    private int _delPthIndex;

    /// <summary>The bend radius in force at this point, read only (added for the API, which shows it for custom points).</summary>
    public QUADATO.Harness.Core.Props.ValueHolder BendRadius_RO_VH
    {
      get { return BendRadius_VH; }
    }

    public override OccurrenceActionType DisabledActions
    {
      get
      {
        // One relation carrying a shared point id is enough to add Delete to the disabled actions.
        foreach( var r in _ptRels )
          if( r.ShrPointId != null )
            return base.DisabledActions | OccurrenceActionType.Delete;

        return base.DisabledActions;
      }
    }

    [ApiProperty( ApiName = "UserDefined", DocumentationFile = "../../Documentation/docsOccProperties.xml",
                 DocumentationPath = "docs/members[@name='Properties']/UserDefined/*",
                 DataRequest = ApiDataReaderRequest.Cached,
                 PropertyType = "BooleanProperty" )]
    [Editable( Name = "pgnShowCustomPt", Description = "pgdShowCustomPt", Category = "pgcAdvanced" )]
    public bool ShowCustoms
    {
      get
      {
        // Without an attached R2DCustomPoint renderable this reads false, and the setter silently
        // does nothing.
        var prim = GetRenderable() as R2DCustomPoint;
        return prim != null && prim.CustomPointView;
      }
      set
      {
        var prim = GetRenderable() as R2DCustomPoint;
        if( prim != null )
          prim.CustomPointView = value;
      }
    }

    #region .ctor

    public OccNCustomPoint()
    {
      ResetUndo();
    }

    public OccNCustomPoint( FlexNailboard nailboard )
      : base( nailboard, SelfControler<BaseOccurrence>.GenerateID(), LRS.Instance[ "Studio", "OccNCustomPoint", "OccNCustomPoint" ],
             null, false )
    {
      // Takes the default localized name passed to the base and replaces it with one generated by
      // the organizer's occurrence factory.
      _name = _organizer.OccurrenceFactory.GenerateOccName( this, _name );
      ResetUndo();
    }

    public OccNCustomPoint( FlexNailboard nailboard, OccNCustomPoint occCustomPt )
      : base( nailboard, occCustomPt.IDW, LRS.Instance[ "Studio", "OccNCustomPoint", "OccNCustomPoint" ], null, false )
    {
      _name = _organizer.OccurrenceFactory.GenerateOccName( this, _name );
      ResetUndo();
    }
    #endregion .ctor

    #region Other

    private void ResetUndo()
    {
      // A null path id and an index of -1 make PrepareDeleteUndo skip all of its restore work.
      _delPathId = _delPtId = null;
      _delAngle = 0f;
      _delPthIndex = -1;
    }
    #endregion .Other

    public override void Create2DRenderable( IRenderable parentRndr, ZOrderManager zorderMan )
    {
      //do nothing, because renderble should be associated with bunch part
    }

    public override void UpdateMeByOcc( OccBaseNailWorkBunch occ, UpdateMeByOccData data )
    {
      base.UpdateMeByOcc( occ, data );
      // The cast throws InvalidCastException if occ is not an OccNCustomPoint.
      ShowCustoms = ( ( OccNCustomPoint )occ ).ShowCustoms;
    }

    public override OccurrenceActionType GetDefaultDisabledActions()
    {
      return OccurrenceActionType.Transform;
    }

    public void CompleteDelete( out List<OccBaseNailWorkBunch> bunchParts, out Point3 anchorCenter, out float delAngle )
    {
      // These defaults reach the caller unless the rotation succeeds, meaning either relation
      // count is not two, a neighbour is missing, the three centers are collinear, or the skeleton
      // search fails.
      bunchParts = null;
      anchorCenter = Point3.Invalid;
      delAngle = float.NaN;

      if( _ptRels.Count == 2 )
      {
        var prtId1 = _ptRels[ 0 ].PointId;
        var prtId2 = _ptRels[ 1 ].PointId;

        var prt1 = BaseOccurrence.FindInstance( prtId1 ) as OccNControlPoint;
        var prt2 = BaseOccurrence.FindInstance( prtId2 ) as OccNControlPoint;

        if( prt1 != null && prt2 != null )
        {
          Point3 rotatedSidePt;
          Point3 otherSidePt;
          var cstCenter = Center;

          if( !Math2D.AreCollinear( prt1.Center, cstCenter, prt2.Center ) )
          {
            var ptls1 = new List<OccNControlPoint>();
            prt1.FindAllBunchPoints( ptls1, null, _ID );

            var ptls2 = new List<OccNControlPoint>();
            prt2.FindAllBunchPoints( ptls2, null, _ID );

            OccNControlPoint firsPt;

            // The side with fewer bunch points is rotated, and a tie picks prt1; with 3 points
            // against 5, prt1's side turns and prt2's stays.
            if( ptls1.Count <= ptls2.Count )
            {
              firsPt = prt1;
              rotatedSidePt = prt1.Center;
              otherSidePt = prt2.Center;
            }
            else
            {
              firsPt = prt2;
              rotatedSidePt = prt2.Center;
              otherSidePt = prt1.Center;
            }
            _delPtId = firsPt.ID;

            var windingpaths = new Dictionary<string, OccNControlPath>();
            var skeleParts = new Dictionary<string, OccBaseNailWorkBunch>();

            ( ( FlexNailboard )_organizer ).ResetOccPassed();

            // This search excludes this point's own id, so the collected parts are those on
            // firsPt's side only.
            if( firsPt.FindAllBunchSkeletOccs( windingpaths, skeleParts, firsPt.ID, _ID ) )
            {
              // The rotation is the difference between the angles of the two segments that meet at
              // this point; angles of 50 and 20 give 30.
              _delAngle = Math2D.GetAngleFromXAxis( otherSidePt, cstCenter );
              _delAngle -= Math2D.GetAngleFromXAxis( cstCenter, rotatedSidePt );

              // Every part is reset before any part rotates, so no part is rotated from a partly
              // updated neighbour.
              foreach( var skelePrt in skeleParts.Values )
                skelePrt.ResetBeforeRotating( cstCenter );

              foreach( var skelePrt in skeleParts.Values )
                skelePrt.RotateByAnchor( cstCenter, _delAngle );

              // Path renderables are refreshed only after all parts have moved.
              foreach( var path in windingpaths.Values )
                path.Update2DRenderable();

              // Fan points push their settings again from their new centers.
              foreach( var skelePrt in skeleParts.Values )
                if( skelePrt is IFanPoint )
                  ( ( IFanPoint )skelePrt ).FanSupp.PropageteFanSettings( ( ( IFanPointBase )skelePrt ).Center );

              bunchParts = new List<OccBaseNailWorkBunch>( skeleParts.Values );
              anchorCenter = cstCenter;
              delAngle = _delAngle;
            }
          }
        }
      }

      // remove from path (for REDO)
      var channel = _organizer.GetMasterOccsFirstIs<OccNChannel>( this ) as OccNChannel;
      if( channel != null )
        for( var i = 1; i < channel.MyPoints.Count - 1; i++ ) // NOT for first and last
          if( _ID == channel.MyPoints[ i ] )
          {
            channel.RemoveCustomPoint( i - 1, this );
            _delPthIndex = i - 1;
            _delPathId = channel.ID;
          }
    }

    public void CompleteDeleteRedo()
    {
      // Redo repeats the whole delete and ignores its outputs; it also records fresh undo state
      // for the next undo.
      float delAngle;
      Point3 anchorCtnr;
      List<OccBaseNailWorkBunch> bunchParts;
      CompleteDelete( out bunchParts, out anchorCtnr, out delAngle );
    }

    public void PrepareDeleteUndo()
    {
      // The point goes back into the channel before the bunch is rotated back.
      if( _delPathId != null && _delPthIndex >= 0 )
      {
        var path = BaseOccurrence.FindInstance( _delPathId ) as OccNChannel;
        if( path != null )
        {
          path.InsertCustomPoint( _delPthIndex, this );

          if( _delPtId != null )
          {
            var prt = BaseOccurrence.FindInstance( _delPtId ) as OccNControlPoint;
            if( prt != null )
            {
              var windingpaths = new Dictionary<string, OccNControlPath>();
              var skeleParts = new Dictionary<string, OccBaseNailWorkBunch>();

              // This point's own passed flag is cleared along with the organizer's reset before
              // the search.
              _passed = false;

              ( ( FlexNailboard )_organizer ).ResetOccPassed();

              if( prt.FindAllBunchSkeletOccs( windingpaths, skeleParts, prt.ID, _ID ) )
              {
                var cstCenter = this.Center;

                foreach( var skelePrt in skeleParts.Values )
                  skelePrt.ResetBeforeRotating( cstCenter );

                foreach( var skelePrt in skeleParts.Values )
                  skelePrt.RotateByAnchor( cstCenter, -_delAngle ); // from computed vals in CompleteDelete

                foreach( var windingPath in windingpaths.Values )
                  windingPath.Update2DRenderable();
              }
            }
          }
        }
      }
      // The state is cleared whether or not anything was restored, so a second undo without a new
      // delete does nothing.
      ResetUndo();
    }
  }
  #endregion OccNCustomPoint
}
