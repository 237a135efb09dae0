/*
 * Builds a DOT graph that checks the internal consistency of one or more control paths. For each
 * path it links parent channels into the path node, then adds the path's renderable, then each
 * polycylinder, comparing the IDs the renderable holds with those the path's indexer holds and
 * expanding each cylinder into its points. Last it lists slaved control points the indexer does
 * not know and flags those that are neither splices nor devices as superfluous. All steps add to
 * the _graph field, which CreateGraph replaces on each call before walking the paths.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.Graphics.Renderables.Lib3D;
using QUADATO.Harness.MathLib.Graph.Converters.DOT;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

#endregion

namespace QUADATO.Harness.AppCore.FormsDebug.RelationGrapher
{
  internal class GrapherControlPath : GrapherBase
  {
    private readonly OccControlPath[] _cpaths;
    private          DotGraph         _graph;

    public GrapherControlPath( OccControlPath path )
        : this(path.Enumerate())
    {
    }

    public GrapherControlPath( IEnumerable<OccControlPath> paths )
    {
      // The paths are copied into an array once, so every CreateGraph call walks the same set.
      _cpaths = paths.ToArray();
    }

    public override DotGraph CreateGraph()
    {
      _graph = new DotGraph( "UnknownGraph" );

      _cpaths.ForEach( AddPath );
      return _graph;
    }

    private void AddPath( OccControlPath cpath )
    {
      DotNode cpnode = CreateNode( cpath );
      _graph.AddNode( cpnode );

      // Each parent channel gets an edge pointing into this path's node.
      foreach( BaseOccurrence parent in cpath.GetParentChannels().OfType<BaseOccurrence>() ) {
        DotNode prnt = CreateNode( parent );
        _graph.AddNode( prnt );

        AddEdge( prnt, cpnode );
      }

      IRenderable cpRnd = cpath.GetRenderable();
      // Without a renderable the cylinder and control point checks are skipped for this path.
      if( cpRnd == null ) {
        return;
      }

      DotNode cpathRnd = CreateNode( cpRnd );
      _graph.AddNode( cpathRnd );
      AddEdge( cpnode, cpathRnd );

      HashSet<string> renderable = cpath.GetPolycylinders().Select(cyl => cyl.ID).ToHashSet();
      HashSet<string> indexers = cpath.GetPolycylinderIDs().ToHashSet();
      // The union of both ID sets is walked; renderable {a, b} and indexer {b, c} give labels
      // RENDERABLE for a, both for b and INDEXER for c.
      foreach( string id in renderable.Concat( indexers ).Distinct() ) {
        DotNode cyl = ExpandCylinder( cpath.Indexer, id );
        string equalDesc = renderable.Contains( id ) ?  indexers.Contains( id ) ? "both"
                                                                                : "RENDERABLE" : "INDEXER";
        AddEdge( cpathRnd, cyl, equalDesc );
      }

      var cps = cpath.GetNodes()
                     .Select( n => n.GetConnectedCPoint() ).OfType<OccControlPoint>();
      // Splices are the control points reached from this path's nodes that are special components
      // and also a control point of some parent control path.
      HashSet<OccSpecialComponentBase> splices = cps.OfType<OccSpecialComponentBase>()
                                                    .Where( splice => cpath.GetParentChannels()
                                                                           .OfType<OccControlPath>()
                                                                           .Any( ch => ch.HasControlPoint( splice.ID ) ) )
                                                    .ToHashSet();
      // Devices count as expected when their connection pin (the pin's master connection pin) is a control point of this path.
      HashSet<OccControlPoint> devices = cpath.GetNodes()
                                              .Select( n => n.GetConnectedPin( false ) ).OfType<OccControlPoint>()
                                              .Where( p => p.ParentOrganizer.GetMasterOccsFirstIs<OccConnectionPin>( p ) != null
                                                          && cpath.HasControlPoint( p.ParentOrganizer.GetMasterOccsFirstIs<OccConnectionPin>( p ).ID ) ).ToHashSet();
      HashSet<string> cpHash = cpath.Indexer.GetAllPoints().ToHashSet();
      // Only control points slaved to this path but absent from the indexer's points are listed;
      // splices and devices get a blank label, the rest SUPERFLUOUS.
      foreach( OccControlPoint cp in cpath.ParentOrganizer.GetSlavedOccsIs<OccControlPoint>( cpath ).ToArray()
                                          .WhereNot( cp => cpHash.Contains( cp.ID ) ) ) {
        DotNode cpNode = CreateNode( cp );
        string superFluousDesc = splices.Contains<OccControlPoint>( cp ) || devices.Contains( cp ) ? "" : "SUPERFLUOUS";
        _graph.AddNode( cpNode );
        AddEdge( cpnode, cpNode, superFluousDesc );
      }
    }

    private DotNode CreateNode(BaseOccurrence occ)
    {
      return new DotNode( GetNodeName( occ ) ) {Color = GetColorFrom( GetColor( occ ) )};
    }

    private DotNode CreateNode(IRenderable rnd)
    {
      return new DotNode( GetNodeName( rnd ) ) {Color = GetColorFrom( rnd.Color )};
    }

    private void AddEdge( DotNode m, DotNode s, string? desc = null )
    {
      AddEdge( _graph, m, s, desc );
    }

    /// <summary>
    /// Adds a node for the cylinder and one per point it contains, labelling each edge valid or
    /// INVALID from the indexer's flag; a point ID that finds no occurrence gets a plain CP node,
    /// and the cylinder node is returned for the caller to link.
    /// </summary>
    private DotNode ExpandCylinder( ICPIndexer indexer, string cylID )
    {
      DotNode cylNode = new DotNode( "cyl: {0}".FormatMe( cylID ) );
      _graph.AddNode( cylNode );
      foreach( Tuple<string, bool> cylPoint in indexer.GetPointsOfCyl( cylID ) ) {
        BaseOccurrence? cp = SelfControler<BaseOccurrence>.FindInstance( cylPoint.Item1 );
        DotNode cpNode = cp != null ? CreateNode( cp ) : new DotNode( "CP: {0}".FormatMe( cylPoint.Item1 ) );
        _graph.AddNode( cpNode );
        AddEdge( cylNode, cpNode, cylPoint.Item2 ? "valid" : "INVALID" );
      }

      return cylNode;
    }
  }
}
