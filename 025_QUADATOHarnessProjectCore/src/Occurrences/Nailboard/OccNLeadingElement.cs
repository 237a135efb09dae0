/*
 * Places a leading part (a clip or general part) on the nailboard and lays out its leading points
 * around it. The constructor copies library identity from the designer occurrence and records one
 * LPRelation per library point, with that point's 2D offset and rotation. AnalyzeNailOccsBefore
 * then resolves each relation's nail-side ID, and AfterRenumber keeps those IDs current. Arrange,
 * ArrangeBody and ArrangeLeadingPoints set _initTransl, _initRot and _initRefPointId and move the
 * control points. Create2DRenderable later applies that transform to the graphics. _initDState
 * records which arrange step ran, so ArrangeLeadingPoints skips recomputing after Arrange and
 * CorrectPosition shifts the part only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.CodeGenAttributes;
using QUADATO.Harness.Common.Persistence;
using QUADATO.Harness.Common.Uvp;
using QUADATO.Harness.Core;
using QUADATO.Harness.Core.Interfaces;
using QUADATO.Harness.Core.LibEntities;
using QUADATO.Harness.Graphics.NonInclude;
using QUADATO.Harness.Graphics.Operators;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib2D;
using QUADATO.Harness.MathLib;
using QUADATO.Harness.MathLib.Utils;
using QUADATO.Harness.PlatformCore.Interfaces;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;

namespace QUADATO.Harness.ProjectCore.Occurrences.Nailboard
{
    [Serializable]
    [ApiClass( ApiName = "BaseNbLeadingPart", DocumentSelection = ApiAttribute.DocumentSelectionFlags.WithNeighbors )]
    [ApiPropertyRedefine( ApiName = "Selectable", PropertyType = "BooleanProperty", Style = PropertyStyle.Editor,
        DataRequest = ApiDataReaderRequest.Occurrence,
        DocumentationPath = "docs/members[@name='Properties']/Selectable/*", DocumentationFile = "../../Documentation/docsOccProperties.xml", IsReadOnly = false,
        HpdName = "Selectable" )]
    public abstract class OccNLeadingElement : OccBaseNailWorkBunchSymbol,
        IOccRapidPrototypeable,
        IPlatformIdentifiable, IDecorable, IDrawingLibraryPart
    {
        /// <summary>
        /// Relations between this part's library leading points and the nailboard control points.
        /// Each relation holds the library 2D position and rotation, and GUIDNail, the control
        /// point it maps to; every arrange and lookup method walks this list.
        /// </summary>
        [Serialized( "lpts" )] protected LPRelationList _LPoints;

        /// <summary>
        /// Arrange progress, exposed through DerivationState. Arrange and ArrangeBody set
        /// ArangedOnly, ArrangeLeadingPoints sets ArrangedPassed, and CorrectPosition sets
        /// Positioned.
        /// </summary>
        [NonSerialized] private DerLPState _initDState;
        /// <summary>
        /// ID of the control point that the stored translation and rotation are relative to. While
        /// it is null, Create2DRenderable applies no transform.
        /// </summary>
        [NonSerialized] private String _initRefPointId;

        /// <summary>
        /// Leading paths slaved to this element in the parent organizer. HasPathWithBothPoints and
        /// GetControlPathsForLeadingPath search them.
        /// </summary>
        public IEnumerable<OccNLeadingPath> LeadingPaths
        {
            get
            {
                return ParentOrganizer.GetSlavedOccs<OccNLeadingPath>( this ).Cast<OccNLeadingPath>();
            }
        }

        public DerivationState DerivationState
        {
            get
            {
                // ArangedOnly still reports Derived, because the leading points have not yet been
                // propagated by ArrangeLeadingPoints. Only ArrangedPassed counts as Arranged,
                // which is the state CorrectPosition requires.
                switch( _initDState )
                {
                    case DerLPState.Derived:
                    case DerLPState.ArangedOnly:
                        return DerivationState.Derived;
                    case DerLPState.ArrangedPassed:
                        return DerivationState.Arranged;
                    case DerLPState.Positioned:
                        return DerivationState.Positioned;
                }

                return DerivationState.Derived;
            }
        }

        public OccNLeadingElement()
        {
            // class for streaming
        }

        /// <summary>
        /// General Constructor
        /// </summary>
        public OccNLeadingElement( FlexNailboard nailboard, OccLeadingPart occLPart )
            :
            base( nailboard, occLPart.ID, occLPart.Name, occLPart.Properties, occLPart.RapidPrototype )
        {
            // Only the Z component of the designer rotation is kept, since layout on the board is
            // planar.
            _initRot = occLPart.Rotation.Z; // set before symbol initialization
            _initRefPointId = null; // set before symbol initialization
            // A fresh element starts as Derived, so the first ArrangeLeadingPoints call computes
            // the layout itself.
            _initDState = DerLPState.Derived;

            _LPoints = new LPRelationList();

            _libID = occLPart.LibID;
            _libVersion = occLPart.LibVersion;
            _2DChunkID = occLPart.LibPrevId;
            // Copies the option IDs into a new list, so later changes to either list do not affect
            // the other.
            _elOptions = new List<String>( occLPart.ElOptions.ElOptionsIds );

            _supplierID = occLPart.SupplierID;
            LeadingPart libEntity = occLPart.GetLibEntity() as LeadingPart;

            // Without a LeadingPart library entity the element keeps the designer's lib ID and
            // version and gets no leading-point relations. Every arrange method then has nothing
            // to place.
            if( libEntity != null )
            {
                _libID = libEntity.GUID;
                // The library version value is cast to int, so any fractional part is dropped.
                _libVersion = ( int ) libEntity.Version.ValueHolder.NumVal;

                // End points are added with the last flag false and plain points with it true.
                // Each relation stores the designer point's ID and the library 2D GUIDs, position
                // and rotation looked up by that point's original renderable ID.
                foreach( OccEndPointLeadingPart occPt in occLPart.ParentOrganizer.GetSlavedOccs<OccEndPointLeadingPart, OccEndPointLeadingPart>( occLPart ) )
                {
                    LPInfo lpInfo = libEntity.Get2DLPInfo( occPt.OriginalRenderableID );
                    _LPoints.Add( new LPRelation( "unknown", occPt.ID, lpInfo.GUID3D, lpInfo.GUID2D, lpInfo.Position, lpInfo.Rotation, false ) );
                }

                foreach( OccPointLeadingPart occPt in occLPart.ParentOrganizer.GetSlavedOccs<OccPointLeadingPart, OccPointLeadingPart>( occLPart ) )
                {
                    LPInfo lpInfo = libEntity.Get2DLPInfo( occPt.OriginalRenderableID );
                    _LPoints.Add( new LPRelation( "unknown", occPt.ID, lpInfo.GUID3D, lpInfo.GUID2D, lpInfo.Position, lpInfo.Rotation, true ) );
                }
            }
        }

        public override void Create2DRenderable( IRenderable parentRndr, ZOrderManager zorderMan )
        {
            // If the library has a "2D1" view, its ID replaces the chunk ID from the constructor
            // before graphics load.
            View view = GetView( GetLibEntity(), LibraryPool, "2D1" );
            if( view != null )
            {
                _2DChunkID = view.ID;
            }

            // LoadGraphics, AttachGraphics and FinalizeLoadGraphic must run in this order, and the
            // transform below is applied only once the graphics are attached.
            LoadGraphics(); // prepare primitives

            AttachGraphics( parentRndr ); // attach primitives to root 2D renderable
            FinalizeLoadGraphic(); // last action with loaded

            OccNControlPoint rPt = null;
            IRenderable renderable = GetRenderable();
            if( renderable != null )
            {
                // we don't want hyperlinks for leadingParts
                renderable.DisabledActions |= RenderableActionType.HyperLink;
            }

            // The reference point is set only by one of the arrange methods. A part that was never
            // arranged keeps its library placement.
            if( _initRefPointId != null )
            {
                // Transform: if ref point id is initialized
                rPt = ( OccNControlPoint ) SelfControler<BaseOccurrence>.FindInstance( _initRefPointId );
            }

            if( rPt != null )
            {
                // Rotates by _initRot and translates by _initTransl about the reference control
                // point's center, at scale 1.
                TransformBy( rPt.Center, _initTransl, _initRot, 1f );
            }

            AssignLayer( zorderMan );
        }

        public override void AnalyzeNailOccsBefore( Dictionary<string, OccBaseNailWork> vocab )
        {
            // Runs before the other nail analysis, so later arrange calls can find control points
            // through GUIDNail.
            CompleteLPRelsIds( vocab );
        }

        #region elements leading points connections

        public IEnumerable<OccNControlPath> GetControlPathsForLeadingPath( OccNLeadingPath leadingPath )
        {
            // A null path yields an empty sequence. So does a path that is not one of this
            // element's leading paths.
            var leadingPathID = leadingPath?.ID ?? String.Empty;

            if( leadingPath != null && LeadingPaths.Any( lpath => lpath.ID == leadingPathID ) )
            {
                foreach( OccNControlPath cpath in ParentOrganizer.GetSlavedOccsIs<OccNControlPath>( leadingPath ) )
                {
                    yield return cpath;
                }
            }
        }

        /// <summary>
        /// Fills GUIDNail from the vocabulary entry keyed by GUIDWork. Relations with no entry keep
        /// their previous GUIDNail, and FindInstance will not match them as control points later.
        /// </summary>
        private void CompleteLPRelsIds( Dictionary<string, OccBaseNailWork> vocab )
        {
            foreach( LPRelation curRel in _LPoints )
            {
                if( vocab.ContainsKey( curRel.GUIDWork ) )
                {
                    curRel.GUIDNail = vocab[ curRel.GUIDWork ].ID;
                }
            }
        }

        protected override List<IRenderable> PostHandleLoadedGraphics( IRenderable root )
        {
            base.PostHandleLoadedGraphics( root );
            // Connect points are collected first and removed afterwards, because removing them
            // while enumerating root.Children would change the collection being iterated.
            var toDelete = new List<R2DConnectPoint>();

            foreach( IRenderable rndr in root.Children )
            {
                // Only direct children are checked; connect points nested deeper stay in place.
                if( rndr is R2DConnectPoint )
                {
                    toDelete.Add( ( R2DConnectPoint )rndr );
                }
            }

            foreach( R2DConnectPoint pt in toDelete )
            {
                root.Remove( pt );
                pt.Dispose();
            }

            // Returns null rather than a list, whatever the base call returned.
            return null;
        }

        public override void ResetBeforeRotating( Point3 centerAnchor ) => ResetBeforeMovingRotate( centerAnchor );
        public override void RotateByAnchor( Point3 centerAnchor, float angle ) => MoveByAnchorRotate( centerAnchor, angle );
        /// <summary>
        /// Shrinking is mapped to a translation about the anchor, with 0 as the distance argument.
        /// </summary>
        public override void ResetBeforeShrinking( Point3 centerAnchor ) => ResetBeforeMovingTranslate( centerAnchor );
        public override void ShrinkByAnchor( Point3 centerAnchor ) => MoveByAnchorTranslate( centerAnchor, 0f );

        public override bool ShowProperty( String name )
        {
            // Properties that belong to this part's library entity are always shown; the base
            // decides for all others.
            if( IsMyLibraryProperty( name, true, true ) )
            {
                return true;
            }

            return base.ShowProperty( name );
        }

        public override void AfterRenumber( Dictionary<String, String> oldNewIDs )
        {
            foreach( LPRelation curRel in _LPoints )
            {
                // Relations without a resolved nail ID, or whose ID is not in the map, are left
                // unchanged.
                if( curRel.GUIDNail != null )
                {
                    if( oldNewIDs.ContainsKey( curRel.GUIDNail ) )
                    {
                        curRel.GUIDNail = oldNewIDs[ curRel.GUIDNail ];
                    }
                }
            }
        }

        #endregion elements leading points connections

        public override IDrawingLibraryPart GetBOMAnnMasterLibraryOcc() => this; // IDrawingBOMAnnotateable

        protected override void ApplyDisplayConfiguration( DisplayConfiguration style )
        {
            base.ApplyDisplayConfiguration( style );
        }

        public override void AfterFullLoaded( bool graphicsLoaded )
        {
            base.AfterFullLoaded( graphicsLoaded );
            // Disables hyperlinks again after a full load, since that path may not go through
            // Create2DRenderable.
            if( GetRenderable() is IRenderable rndr )
            {
                rndr.DisabledActions |= RenderableActionType.HyperLink;
            }
        }

        #region methods used in arrange (mostly leading), position, etc

        /// <summary>
        /// Fits the part between two already placed control points. The first point sets the
        /// translation, and the direction from the first to the second sets the rotation. Example:
        /// library points p21=(0,0) and p22=(10,0) at placed centers p11=(5,5) and p12=(5,15) give
        /// a translation of (5,5) and a rotation of π/2 − 0 = π/2.
        /// </summary>
        public void Arrange( String occPt1Id, String occPt2Id )
        {
            _initDState = DerLPState.ArangedOnly;

            var p11 = Point3.Zero;
            var p21 = Point3.Zero;
            Point3 p12 = Point3.Zero;
            Point3 p22 = Point3.Zero;

            // If either ID has no relation with a findable control point, its library and board
            // positions stay at Point3.Zero.
            foreach( LPRelation lpRelation in _LPoints )
            {
                OccNControlPoint oPt = SelfControler<BaseOccurrence>.FindInstance( lpRelation.GUIDNail ) as OccNControlPoint;

                if( oPt != null )
                {
                    if( lpRelation.GUIDNail == occPt1Id )
                    {
                        p21 = lpRelation.Position;
                        p11 = oPt.Center;
                    }

                    if( lpRelation.GUIDNail == occPt2Id )
                    {
                        p22 = lpRelation.Position;
                        p12 = oPt.Center;
                    }
                }
            }

            _initTransl = p11 - p21;
            // The rotation is the difference between the board direction and the library direction
            // of the same point pair.
            _initRot = Math2D.GetAngleFromXAxis( p11, p12 ) - Math2D.GetAngleFromXAxis( p21, p22 );
            if( float.IsNaN( _initRot ) )
            {
                // workaround for such situation
                _initRot = 0;
            }

            // Point 1 becomes the reference point, which matches the translation p11 − p21
            // computed above.
            _initRefPointId = occPt1Id;
            foreach( LPRelation lpRelation in _LPoints )
            {
                var oPt = ( OccNControlPoint ) SelfControler<BaseOccurrence>.FindInstance( lpRelation.GUIDNail );
                if( oPt != null )
                {
                    if( lpRelation.GUIDNail == occPt1Id )
                    {
                        oPt.Arrange( p11 );
                    }
                    else if( lpRelation.GUIDNail == occPt2Id )
                    {
                        oPt.Arrange( p12 );
                    }
                    else
                    {
                        // Each other point keeps its library distance from p21. Its bearing is its
                        // library bearing plus _initRot, measured from p11. In the example, a
                        // library point at (20,0) lies 10 from p21 at bearing 0 and is placed 10
                        // from (5,5) at angle π/2.
                        float angle = Math2D.GetAngleFromXAxis( p21, lpRelation.Position );
                        Point3 ptPt = Math2D.GetRelativePoint( p11, ( lpRelation.Position - p21 ).ToVector3().Length, _initRot + angle );

                        if( oPt != null )
                        {
                            oPt.Arrange( ptPt );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places the part body from one sender point. With no next point, or if either point
        /// cannot be found, the translation is the given position and the rotation is 0.
        /// </summary>
        public void ArrangeBody( String senderPointId, Point3 position, String nextPointId )
        {
            _initTransl = position;
            _initRot = 0;
            _initRefPointId = senderPointId;
            _initDState = DerLPState.ArangedOnly;

            if( nextPointId != null )
            {
                var sPt = SelfControler<BaseOccurrence>.FindInstance( senderPointId ) as OccNControlPoint;
                var nPt = SelfControler<BaseOccurrence>.FindInstance( nextPointId ) as OccNControlPoint;

                if( sPt != null && nPt != null )
                {
                    foreach( LPRelation curRel in _LPoints )
                    {
                        if( curRel.GUIDNail == senderPointId )
                        {
                            // Shifts the translation by the sender's library offset. The rotation
                            // turns the sender's library rotation onto the board direction from
                            // the sender to the next point. Only the first relation for the sender
                            // is used.
                            _initTransl -= curRel.Position;
                            _initRot = Math2D.GetAngleFromXAxis( sPt.Center, nPt.Center ) - curRel.Rotation;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lays out every leading point from the sender's position and then propagates the layout
        /// outward through each other point. If Arrange or ArrangeBody ran since the last layout,
        /// only the propagation step runs, using their stored rotation.
        /// </summary>
        public void ArrangeLeadingPoints( String senderPointId, float senderAngle, Point3 myPosition, ArrangeType arrangeType )
        {
            float rot = _initRot;

            // no need to compute if Arranged was already called ...
            if( _initDState != DerLPState.ArangedOnly )
            {
                var senderPosRel = Point3.Zero;
                float senderPointRot = 0;

                foreach( LPRelation curRel in _LPoints )
                {
                    if( curRel.GUIDNail == senderPointId )
                    {
                        senderPosRel = curRel.Position;
                        // The sender rotation is wrapped into the 0 to 2π range before it is
                        // subtracted from the aligned sender angle.
                        senderPointRot = AngleUtils.AngleWrapTo2Pi( curRel.Rotation );
                        break;
                    }
                }

                // Other arrange types keep the previous _initRot unless the element is a loop.
                if( arrangeType == ArrangeType.Retrace )
                {
                    rot = AlignSenderAngle( senderAngle ) - senderPointRot;
                    _initRot = rot;
                }

                // Grommets and loops take the same rotation, from the sender angle minus the
                // sender point's library rotation. For Retrace this repeats the step above with
                // the same result.
                if( ( arrangeType == ArrangeType.Retrace && _type == OCC_TYPE.nLEADING_GROMMET ) || _type == OCC_TYPE.nLOOP )
                {
                    rot = AlignSenderAngle( senderAngle ) - senderPointRot;
                    _initRot = rot;
                }

                // The sender's library offset is removed from its board position, so the sender's
                // library point lands on myPosition.
                _initTransl = myPosition - senderPosRel;
                _initRefPointId = senderPointId;

                foreach( LPRelation curRel in _LPoints )
                {
                    var oPt = SelfControler<BaseOccurrence>.FindInstance( curRel.GUIDNail ) as OccNControlPoint;

                    if( oPt != null )
                    {
                        if( curRel.GUIDNail == senderPointId )
                        {
                            oPt.Arrange( myPosition );
                        }
                        else
                        {
                            float angleP = Math2D.GetAngleFromXAxis( senderPosRel, curRel.Position );
                            if( float.IsNaN( angleP ) )
                            {
                                // workaround for such situation
                                angleP = 0;
                            }

                            // Places this point at its library distance from the sender's library
                            // point, at rot plus its library bearing from that point, measured
                            // from myPosition.
                            Point3 curRelPos = Math2D.GetRelativePoint( myPosition, ( curRel.Position - senderPosRel ).ToVector3().Length, rot + angleP );

                            if( oPt != null )
                            {
                                oPt.Arrange( curRelPos );
                            }
                        }
                    }
                }
            }

            // Always marks the layout as passed, even when the computation above was skipped.
            // CorrectPosition can then apply.
            _initDState = DerLPState.ArrangedPassed;
            foreach( LPRelation curRel in _LPoints )
            {
                if( curRel.GUIDNail != senderPointId )
                {
                    var oPt = ( OccNControlPoint ) SelfControler<BaseOccurrence>.FindInstance( curRel.GUIDNail );

                    if( oPt != null )
                    {
                        // Each point passes on the rotation rot plus its own library rotation
                        // wrapped to 0 to 2π, so the next arranger continues in that point's
                        // direction. The sender is skipped so that control does not return along
                        // the incoming path.
                        float curPtRot = AngleUtils.AngleWrapTo2Pi( curRel.Rotation );

                        oPt.ArrangeRelationPoints( senderPointId, rot + curPtRot,
                                                   PreferedPlane.BothPlanes, oPt.Center, ID,
                                                   arrangeType ); // oPt.Center - recompute rotation for each move
                    }
                }
            }
        }

        /// <summary>
        /// Extends a loop search through this part. It branches to every other leading point that
        /// shares a leading path with the sender, as long as the loop has not visited this part
        /// twice. The first branch of the main loop continues on a clone, and each later branch
        /// starts a new PointLoop keyed by this part's ID.
        /// </summary>
        public void FindLeadingLoops( Dictionary<string, OccNControlPoint.PointLoop> loops, OccNControlPoint.PointLoop loop, bool mainLoop, String senderPointId )
        {
            bool pathAlreadyCheckedIsTrue = true;
            Point3 thisPointPosition = Point3.Zero;

            foreach( LPRelation curRel in _LPoints )
            {
                if( curRel.GUIDNail == senderPointId )
                {
                    thisPointPosition = curRel.Position;
                    break;
                }
            }

            //Check if leading path exists: curRel.GUIDNail - PointId
            //senderPointId - OccNControlPoint ID

            foreach( LPRelation curRel in _LPoints )
            {
                if( curRel.GUIDNail != senderPointId && HasPathWithBothPoints( curRel.GUIDNail, senderPointId ) && !loop.IsLPTwice( _ID ) )
                {
                    OccNControlPoint.PointLoop lpLoop = mainLoop ? loop.Clone() : new OccNControlPoint.PointLoop( loop, _ID ); // new branch?

                    // The recorded length is the library distance between the sender's point and
                    // the next point.
                    var pLRelation = new PointRelation( curRel.GUIDNail, _ID, 0, ( curRel.Position - thisPointPosition ).ToVector3().Length );

                    lpLoop.LoopPath.Add( pLRelation );
                    var next = SelfControler<BaseOccurrence>.FindInstance( curRel.GUIDNail ) as OccNControlPoint;

                    if( next != null )
                    {
                        lpLoop.SetPointsAttributes( next );
                        // The recursive search continues from the next control point.
                        next.FindLoops( loops, lpLoop, out pathAlreadyCheckedIsTrue );
                    }

                    mainLoop = false;
                }
            }
        }

        /// <summary>
        /// Marks this part as visited and asks each slaved leading point and clip point to add its
        /// bunch points to the shared list.
        /// </summary>
        public void PassLeadingPoints( List<OccNControlPoint> occPoints, String senderId, String stopId )
        {
            _passed = true;

            foreach( OccNLeadingPoint occPath in Nailboard.GetSlavedOccsIs<OccNLeadingPoint, OccNLeadingPoint>( this ) )
            {
                occPath.FindAllBunchPoints( occPoints, senderId, stopId );
            }

            foreach( OccNClipPoint occPoint in Nailboard.GetSlavedOccsIs<OccNClipPoint, OccNClipPoint>( this ) )
            {
                occPoint.FindAllBunchPoints( occPoints, senderId, stopId );
            }
        }

        public void PassLeadingSkeletOccs( Dictionary<string, OccNControlPath> occPaths, Dictionary<string, OccBaseNailWorkBunch> occParts, String senderId, String stopId )
        {
            _passed = true;

            // Dictionary.Add throws if this ID is already present, so each part may be passed only
            // once per collection.
            occParts.Add( ID, this );

            foreach( OccNLeadingPoint occPath in Nailboard.GetSlavedOccsIs<OccNLeadingPoint, OccNLeadingPoint>( this ) )
            {
                occPath.FindAllBunchSkeletOccs( occPaths, occParts, senderId, stopId );
            }

            foreach( OccNClipPoint occPoint in Nailboard.GetSlavedOccsIs<OccNClipPoint, OccNClipPoint>( this ) )
            {
                occPoint.FindAllBunchSkeletOccs( occPaths, occParts, senderId, stopId );
            }
        }

        /// <summary>
        /// Applies a correction only once, right after ArrangeLeadingPoints. Afterwards the state
        /// is Positioned and further calls do nothing.
        /// </summary>
        public void CorrectPosition( Point3 correction )
        {
            if( DerivationState == DerivationState.Arranged )
            {
                TranslationP3 += correction;
                _initDState = DerLPState.Positioned;
            }
        }

        /// <summary>
        /// Returns the point's direction on the board, which is its library rotation plus the
        /// part's Z rotation. The inward direction adds π; for example, a library rotation of 0 on
        /// a part turned π/2 gives π/2 outward and 3π/2 inward. An unknown point ID returns 0.
        /// </summary>
        public float GetLeadPointRotation( String ptId, bool outRot )
        {
            foreach( LPRelation curRel in _LPoints )
            {
                if( curRel.GUIDNail == ptId )
                {
                    return ( curRel.Rotation + RotationZ ) + ( ( outRot ) ? 0f : ( float ) Math.PI );
                }
            }

            return 0;
        }

        public void UpdateLPPosition( OccNControlPoint occSenderPt, Dictionary<String, OccBaseNailWorkBunch> oldOccsW )
        {
            _passedUpd = true;

            // The sender counts as updated when the old map holds a control point under its IDW.
            bool senderPtUpdated = oldOccsW.ContainsKey( occSenderPt.IDW ) && oldOccsW[ occSenderPt.IDW ] is OccNControlPoint;

            foreach( OccNLeadingPoint occPath in Nailboard.GetSlavedOccsIs<OccNLeadingPoint, OccNLeadingPoint>( this ) )
            {
                if( occPath.ID != occSenderPt.ID )
                {
                    // Only the first other point that was also a control point in the old map
                    // receives the sender's ID as its second argument. The flag is then cleared,
                    // and it is shared with the clip-point loop below, so at most one point across
                    // both loops receives it.
                    if( senderPtUpdated && oldOccsW.ContainsKey( occPath.IDW ) && oldOccsW[ occPath.IDW ] is OccNControlPoint )
                    {
                        senderPtUpdated = false;
                        occPath.UpdatePosition( occSenderPt.ID, occSenderPt.ID, oldOccsW );
                    }
                    else
                    {
                        occPath.UpdatePosition( occSenderPt.ID, null, oldOccsW );
                    }
                }
            }

            foreach( OccNClipPoint occPoint in Nailboard.GetSlavedOccs<OccNClipPoint, OccNClipPoint>( this ) )
            {
                if( occPoint.ID != occSenderPt.ID )
                {
                    if( senderPtUpdated && oldOccsW.ContainsKey( occPoint.IDW ) && oldOccsW[ occPoint.IDW ] is OccNControlPoint )
                    {
                        senderPtUpdated = false;
                        occPoint.UpdatePosition( occSenderPt.ID, occSenderPt.ID, oldOccsW );
                    }
                    else
                    {
                        occPoint.UpdatePosition( occSenderPt.ID, null, oldOccsW );
                    }
                }
            }
        }

        public override Point3 GetHookUpDefaultPosition()
        {
            // Uses the renderable's own optimal hook-up point when it is a synced 2D transform
            // renderable; otherwise the base position applies.
            if( GetRenderable() is BaseTransform2DVHSyncRenderable rndr )
            {
                return rndr.GetOptimalHookUpPoint();
            }

            return base.GetHookUpDefaultPosition();
        }

        #endregion methods used in arrange (mostly leading), position, etc

        #region "Private methods"

        /// <summary>
        /// This function rotates sender angle for 180 degree to match with the leading part
        /// Except for overloading in leadingClip this function does nothing
        /// </summary>
        /// <param name="senderAngle">angle with a specified direction</param>
        /// <returns></returns>
        protected virtual float AlignSenderAngle( float senderAngle ) => senderAngle + ( float ) Math.PI;

        // taking leadingPaths from loops and taking one with all points can increase complexity and cpu consumption
        private bool HasPathWithBothPoints( String point1GUID, String point2GUID )
        {
            // Each call re-enumerates the slaved leading paths.
            return LeadingPaths.Any( lp => lp.MyPoints.Contains( point1GUID ) && lp.MyPoints.Contains( point2GUID ) );
        }

        public String GetLibKey()
        {
            // The key joins the library ID, version and supplier ID with "#", for example
            // "L1#3#S2".
            return string.Concat( _libID, "#", _libVersion.ToString(), "#", _supplierID );
        }

        #endregion "Private methods"

        #region IDrawingBOMAnnotateable members

        public IEnumerable<IDrawingGraphicalOccurrence> GetBOMAnnParentOccs()
        {
            return new List<IDrawingGraphicalOccurrence>() { this };
        }

        #endregion

        /// <summary>
        /// The misspelled ArangedOnly name is referenced by the arrange methods and by
        /// DerivationState.
        /// </summary>
        enum DerLPState
        {
            Derived,
            ArangedOnly,
            ArrangedPassed,
            Positioned
        }
    }

    [Serializable]
    [SerializedClass( "o2_leadpart" )]
    [UvpClass( "OccNLeadingPart", "OCC_TYPE.nLEADING_PART", "OCC_TYPE.nLEADING_PART", "Studio", UVPEnvironment.Editor )]
    public class OccNLeadingPart : OccNLeadingElement, IUVPNBLeadingPart
    {
        public OccNLeadingPart()
        {
            // Don't put any initialization here. we use this for
            // streaming!
        }

        /// <summary>
        /// General Constructor
        /// </summary>
        public OccNLeadingPart( FlexNailboard nailboard, OccLeadingPart occLPart )
            : base( nailboard, occLPart )
        {
            // The type is set after the base constructor, so it overrides anything the base
            // assigned.
            _type = OCC_TYPE.nLEADING_PART;
        }
    }

    [Serializable]
    [SerializedClass( "o2_grommet" )]
    public class OccNLeadingGrommet : OccNGrommetBase, IUVPNBLeadingPart
    {
        public OccNLeadingGrommet()
        {
            // Don't put any initialization here. we use this for streaming!
        }

        /// <summary>
        /// General Constructor
        /// </summary>
        public OccNLeadingGrommet( FlexNailboard nailboard, OccGrommet OccLoop )
            :
            base( nailboard, OccLoop )
        {
            // The grommet type is what makes ArrangeLeadingPoints re-align rotation on Retrace.
            _type = OCC_TYPE.nLEADING_GROMMET;
        }
    }

    [Serializable]
    [SerializedClass( "o2_clip" )]
    public class OccNLeadingClip : OccNLeadingElement, IUVPNBLeadingPart
    {
        public OccNLeadingClip()
        {
            // Don't put any initialization here. we use this for
            // streaming!
        }

        /// <summary>
        /// General Constructor
        /// </summary>
        public OccNLeadingClip( FlexNailboard nailboard, OccClip occClip )
            : base( nailboard, occClip )
        {
            // The clip type gives this class the AlignSenderAngle override below.
            _type = OCC_TYPE.nLEADING_CLIP;
        }

        /// <summary>
        /// Folds the sender angle into the range −π/2 to π/2, so a clip lines up the same way
        /// whichever way the wire runs. Example: 3π/4 becomes −π/4, and −2π/3 becomes π/3. The base
        /// version adds π instead.
        /// </summary>
        protected override float AlignSenderAngle( float senderAngle )
        {
            senderAngle = AngleUtils.AngleWrapToPi( senderAngle );
            if( senderAngle > ( float ) Math.PI / 2 )
            {
                senderAngle -= ( float ) Math.PI;
            }
            if( senderAngle < -( float ) Math.PI / 2 )
            {
                senderAngle += ( float ) Math.PI;
            }

            return senderAngle;
        }
    }
}
