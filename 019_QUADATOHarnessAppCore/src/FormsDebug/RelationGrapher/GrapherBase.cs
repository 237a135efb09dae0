/*
 * Supplies the shared helpers that the relation graphers use to turn occurrences into DOT nodes: a
 * label built from name, type and shortened ID, a fill color derived from the occurrence's own
 * color, and edge insertion that ignores repeats. Subclasses implement CreateGraph and read the
 * two public flags through these helpers, so setting them before CreateGraph changes every label.
 */
#region Using Directives

using System;
using System.Drawing;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.Common.Interfaces;
using QUADATO.Harness.Core.Utils;
using QUADATO.Harness.Graphics.Renderables.Common;
using QUADATO.Harness.MathLib.Graph.Converters.DOT;
using QUADATO.Harness.MathLib.Styling;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Occurrences;
using QUADATO.Harness.ProjectCore.Occurrences.Designer;
using QUADATO.Harness.ProjectCore.Occurrences.CableDrawing;
using QUADATO.Harness.ProjectCore.Occurrences.Nailboard;
using QUADATO.Harness.ProjectCore.Occurrences.Workdesk;

#endregion

namespace QUADATO.Harness.AppCore.FormsDebug.RelationGrapher
{
  public abstract class GrapherBase
  {
    /// <summary>
    /// When set, node labels carry only the type, so all occurrences of one type get the same
    /// label.
    /// </summary>
    public bool SummarizeTypes;
    public bool HideOccID;

    public abstract DotGraph CreateGraph();

    /// <summary>
    /// Lifts every channel by 128 and then scales so the largest reaches 255, giving a light tint
    /// of the same hue; channels 0, 0, 128 become 128, 128, 256, f is 255/256, and the result is
    /// 127, 127, 255. An invalid color yields Color.Empty.
    /// </summary>
    protected static Color GetColorFrom( FlexColor fc )
    {
      if( !fc.IsValid() ) {
        return Color.Empty;
      }

      int r = fc.R255() + 128;
      int g = fc.G255() + 128;
      int b = fc.B255() + 128;

      double f = 255.0 / Math.Max( r, Math.Max( g, b ) );

      return Color.FromArgb( ( int )( f * r ), ( int )( f * g ), ( int )( f * b ) );
    }

    protected void AddEdge( DotGraph g, DotNode m, DotNode s, string? desc = null )
    {
      DotEdge edge = new DotEdge( m, s, desc, true );
      // An edge already in the graph is not added again, so a relation reached twice draws one
      // edge.
      if( g.ContainsEdge( edge ) ) {
        return;
      }

      g.AddEdge( edge );
    }

    protected string GetNodeName<T>( T? occ )
      where T : class, INameable, IIDentifiable
    {
      if( occ == null ) {
        return "null";
      }

      if( SummarizeTypes ) {
        return GetObjType( occ );
      }

      string id = occ.ID;
      // IDs longer than seven characters are cut to their first seven, e.g. ABCDEFGHIJ becomes
      // ABCDEFG.
      if( id.Length > 7 ) {
        id = id.Substring( 0, 7 );
      }

      // Pins, virtual pins and nodes keep their ID even with HideOccID set.
      if( HideOccID
          && occ is not OccVirtualPin
          && occ is not OccPin
          && occ is not OccNode ) {
        id = "";
      }

      return GetNodeName( occ, id );
    }

    private string GetNodeName( INameable occ, string id )
    {
      string name = GetName( occ ).EscapeQuotation();

      return $"{name} [{GetObjType( occ )}, {id}]";
    }

    private static string GetName( INameable occ )
    {
      if( occ.ObjectIs<OccActiveDimensionBase>() ) {
        // ActiveDimensions have the same name as the Harness (system generated).
        // -> Hide the name and mark as ActDimension
        return "";
      }

      return occ.Name;
    }

    private string GetObjType( object occ )
    {
      if( occ.ObjectIs<OccActiveDimensionBase>() ) {
        return "ActDimension";
      }

      if( occ.ObjectIs<OccVirtualPin>() ) {
        return "Virtual Pin";
      }

      if( occ is BaseOccurrence b ) {
        return b.GetTypeName();
      }

      return occ.GetType().Name;
    }

    protected FlexColor GetColor( BaseOccurrence occ )
    {
      if( occ.ObjectIs<OccControlPath>() ) {
        return ( ( OccControlPath )occ ).Color.Major;
      }

      if( occ.ObjectIs<IOccPin>() ) {
        return ( ( IOccPin )occ ).Color;
      }

      IRenderable? rnd = ( occ as BaseGraphOcc )?.GetSpecialRenderable();
      if( rnd == null ) {
        return FlexColor.White;
      }

      return rnd.Color;
    }
  }
}
