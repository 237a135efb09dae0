/*
 * Builds a DOT graph of master and slave relations held by an organizer, in one of three modes
 * chosen by CreateGraph: every relation in both holders, a walk outward from the start occurrences
 * to a set depth in each direction, or only relations between occurrences in the start list.
 * SkipOcc filters nodes in every mode, and the public fields are read at CreateGraph time, so
 * SelectedOnly and HideHarness must be set before calling it. The _visited set serves one
 * recursive walk and is cleared before each start occurrence and direction.
 */
#region Using Directives

using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using QUADATO.Harness.Core.Relations;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.MathLib.Graph.Converters.DOT;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;

#endregion

#nullable enable

namespace QUADATO.Harness.AppCore.FormsDebug.RelationGrapher
{
  public class
    GrapherCreator : GrapherBase
  {
    public List<BaseOccurrence>? StartOccs;
    /// <summary>
    /// A negative depth turns that direction off, zero walks without limit, and n walks n relation
    /// steps.
    /// </summary>
    public int DepthMasters;
    public int DepthSlaves;
    public bool HideHarness;
    public bool SelectedOnly;

    private readonly FlexBaseOrganizer _organizer;
    private bool relTypeOnly = true;
    private readonly HashSet<BaseOccurrence> _visited = new HashSet<BaseOccurrence>();

    public
      GrapherCreator([NotNull] FlexBaseOrganizer org, IEnumerable<BaseOccurrence>? startOccs, int depthMasters,
                     int                         depthSlaves, bool summarizeTypes)
    {
      _organizer = org;
      StartOccs  = startOccs != null ? new List<BaseOccurrence>(startOccs) : null;

      DepthMasters  = depthMasters;
      DepthSlaves   = depthSlaves;
      SummarizeTypes = summarizeTypes;
      relTypeOnly   |= summarizeTypes;
    }

    public override DotGraph CreateGraph()
    {
      // With no start occurrences and SelectedOnly set, CreateGraph_FromOcc runs and yields an
      // empty graph, since a null list adds nothing and an empty list makes SkipOcc drop every
      // occurrence.
      if( StartOccs == null || StartOccs.Count == 0 ) {
        if( !SelectedOnly ) {
          return CreateGraph_AllOccs();
        }
      }

      return CreateGraph_FromOcc();
    }

    public DotGraph CreateGraph_AllOccs()
    {
      DotGraph g = new DotGraph( "UnknownGraph" );

      AddRelationsFromHolder( ref g, _organizer.GetOrganizerData().RelOcc_Occ.__masterRel, false );
      // keyIsSlave reverses the edge for the slave holder, so in both passes the arrow runs from
      // the master side to the slave side.
      AddRelationsFromHolder( ref g, _organizer.GetOrganizerData().RelOcc_Occ.__slaveRel,  true );

      return g;
    }


    public DotGraph CreateGraph_FromOcc()
    {
      DotGraph g = new DotGraph( "UnknownGraph" );
      if( StartOccs != null ) {
        if( SelectedOnly ) {
          AddRelationsFromHolder( ref g, _organizer.GetOrganizerData().RelOcc_Occ.__masterRel, false );
          AddRelationsFromHolder( ref g, _organizer.GetOrganizerData().RelOcc_Occ.__slaveRel,  true );
        } else {
          foreach( BaseOccurrence occ in StartOccs ) {
            if( DepthMasters >= 0 ) {
              _visited.Clear();
              AddRelationsRecursive( ref g, occ, _organizer.GetOrganizerData().RelOcc_Occ.__masterRel, DepthMasters, false );
            }

            if( DepthSlaves >= 0 ) {
              _visited.Clear();
              AddRelationsRecursive( ref g, occ, _organizer.GetOrganizerData().RelOcc_Occ.__slaveRel, DepthSlaves, true );
            }
          }
        }
      }

      return g;
    }

    private void AddRelationsFromHolder( ref DotGraph g, [NotNull] RelationHolder rh, bool keyIsSlave )
    {
      foreach( KeyValuePair<string, RelationList> kvp in rh ) {
        BaseOccurrence? key = SelfControler<BaseOccurrence>.FindInstance( kvp.Key );
        if( SkipOcc( key ) ) {
          continue;
        }

        DotNode keyNode = g.AddNode( CreateNodeFromOcc( key ) );
        foreach( IRelation rel in kvp.Value ) {
          AddRelation( ref g, keyNode, rel, keyIsSlave );
        }
      }
    }

    private void AddRelationsRecursive(       ref DotGraph   g,
                                              BaseOccurrence? occ,
                                              RelationHolder         relHolder,
                                              int                    depth,
                                              bool                   keyIsSlave )
    {
      if( occ == null || !relHolder.Contains( occ.ID ) ) {
        return;
      }

      // In an unlimited walk each occurrence is expanded only once.
      if( depth == 0 && !_visited.Add( occ ) ) {
        return;
      }

      // A skipped occurrence gets no node, so its relations draw no edges, but the walk still
      // passes through it to the occurrences beyond.
      DotNode? keyNode = SkipOcc( occ ) ? null : g.AddNode( CreateNodeFromOcc( occ ) );

      foreach( IRelation rel in relHolder[occ.ID] ) {
        BaseOccurrence? occ2 = AddRelation( ref g, keyNode, rel, keyIsSlave );
        // Depth 1 adds only direct relations; depth 2 recurses once with 1, reaching the
        // neighbours' relations; depth 0 stays 0 and relies on _visited to stop.
        if( depth == 0 ) {
          AddRelationsRecursive( ref g, occ2, relHolder, 0, keyIsSlave );
        } else if( depth > 1 ) {
          AddRelationsRecursive( ref g, occ2, relHolder, depth - 1, keyIsSlave );
        }
      }
    }

    [return: MaybeNull]
    private BaseOccurrence AddRelation( ref DotGraph g, DotNode? keyNode, IRelation rel, bool keyIsSlave )
    {
      BaseOccurrence? otherOcc = rel.GetObject() as BaseOccurrence;
      if( SkipOcc( otherOcc ) || keyNode == null ) {
        // The other occurrence is returned even when no edge is drawn, so the recursive walk can
        // continue from it.
        return otherOcc;
      }

      DotNode otherNode = g.AddNode( CreateNodeFromOcc( otherOcc ) );
      if( keyIsSlave ) {
        AddEdge( g, otherNode, keyNode, GetRelDesc( rel ) );
      } else {
        AddEdge( g, keyNode, otherNode, GetRelDesc( rel ) );
      }

      return otherOcc;
    }

    private string GetRelDesc( IRelation rel )
    {
      // Only the part from the last dot on is kept, dot included: a type text A.B.Master becomes
      // .Master.
      string desc = rel.Type.ToString();
      if( desc.Contains( "." ) ) {
        desc = desc.Substring( desc.LastIndexOf( "." ) );
      }

      if( relTypeOnly ) {
        return desc;
      }

      return $"{desc} [{( rel.IsValid ? "Valid" : "Invalid" )}, Order: {rel.Order}]";
    }

    [return: MaybeNull]
    private DotNode CreateNodeFromOcc( BaseOccurrence occ )
    {
      var          node = new DotNode( GetNodeName( occ ) );
      // Summarized nodes stand for a whole type, so they are left uncolored.
      if( !SummarizeTypes ) {
        node.Color = GetColorFrom( GetColor( occ ) );
      }

      return node;
    }

    private bool SkipOcc( BaseOccurrence occ )
    {
      // In selected-only mode anything outside the start list is skipped, which keeps only
      // relations among the selected occurrences; otherwise only harness and cable unit kinds are
      // skipped, and only when HideHarness is set.
      if( SelectedOnly ) {
        return !StartOccs.Contains( occ );
      }

      return ( occ.ObjectIs<OccHarness>()
            || occ.ObjectIs<OccNHarness>()
            || occ.ObjectIs<OccNSubHarness>()
            || occ.ObjectIs<OccCableUnit>()
            || occ.ObjectIs<OccCCableUnit>() )
             && HideHarness;
    }
  }
}
